/*
 * A design-time dialog that edits a GImageList's list of file names. The names are shown with
 * thumbnails in a list view, and details of the selected image appear in a read-only property
 * grid. The list passed in is the same instance the control holds, and Add, Remove and Replace
 * change it in place; Add and Replace also copy or write image files into the shared folder. Three
 * collections must stay aligned by position: images, the thumbnails in imageList1 and the list
 * view items' image indexes, because a selection is mapped back to a name through that index. OK
 * notifies the designer only when something changed, while Cancel closes without that notification
 * and does not undo edits already made to the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Resources;

namespace GraphicControls
{
    public class ImageListForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ListView listView1;
        private ROPropertyGrid propertyGrid1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ColumnHeader Bitmaps;
        private ImageList imageList1;
        private List<string> images;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Supplies the edited GImageList as Instance and the change notification used by OK.
        /// </summary>
        private ITypeDescriptorContext context;
        private System.Windows.Forms.Button btnReplace;
        /// <summary>
        /// Set by any add, remove or replace; it decides whether OK reports a component change.
        /// </summary>
        private bool dirty = false;
        /// <summary>
        /// Thumbnail size, replaced on load from the control's ImagePreView; every thumbnail added
        /// to imageList1 is scaled to it.
        /// </summary>
        private Size si = new Size(32, 32);
        /// <summary>
        /// The position of the last selected item in all three aligned collections. It is -1 until
        /// something is selected and keeps its old value when the selection is cleared.
        /// </summary>
        private int selectedIndex = -1;
        /// <summary>
        /// Must match the folder GImageList.GetImage reads, or names added here will not resolve
        /// when the control runs.
        /// </summary>
        private string imagepath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFiles)
                                        +"\\GrphImages\\";
        /// <summary>
        /// Empty until the first successful file pick; after that, both file dialogs start in the
        /// folder of the last picked file.
        /// </summary>
        private string lastDir = "";

        public ImageListForm( List<string> pimages,ITypeDescriptorContext Context ,IServiceProvider provider)
		{
            InitializeComponent();
            images=pimages;
            context=Context;
            
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.Bitmaps = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnReplace = new System.Windows.Forms.Button();
            this.propertyGrid1 = new ROPropertyGrid();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(425, 423);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Enabled = false;
            this.btnRemove.Location = new System.Drawing.Point(91, 423);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(58, 23);
            this.btnRemove.TabIndex = 1;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(27, 423);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(58, 23);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Bitmaps});
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(12, 13);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(228, 389);
            this.listView1.SmallImageList = this.imageList1;
            this.listView1.TabIndex = 3;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.SmallIcon;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // Bitmaps
            // 
            this.Bitmaps.Width = 200;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(32, 32);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(344, 423);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnReplace
            // 
            this.btnReplace.Enabled = false;
            this.btnReplace.Location = new System.Drawing.Point(155, 423);
            this.btnReplace.Name = "btnReplace";
            this.btnReplace.Size = new System.Drawing.Size(58, 23);
            this.btnReplace.TabIndex = 6;
            this.btnReplace.Text = "Replace";
            this.btnReplace.UseVisualStyleBackColor = true;
            this.btnReplace.Click += new System.EventHandler(this.btnReplace_Click);
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.CommandsVisibleIfAvailable = false;
            this.propertyGrid1.Location = new System.Drawing.Point(246, 13);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.ReadOnly = true;
            this.propertyGrid1.Size = new System.Drawing.Size(254, 389);
            this.propertyGrid1.TabIndex = 4;
            // 
            // ImageListForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(512, 458);
            this.Controls.Add(this.btnReplace);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.propertyGrid1);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ImageListForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ImageListForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ImageListForm_FormClosing);
            this.Load += new System.EventHandler(this.ImageListForm_Load);
            this.ResumeLayout(false);

        }
        private void ImageListForm_Load(object sender, EventArgs e)
        {
            try
            {
                // If Instance is not a GImageList, the cast throws and the catch below shows the
                // error, so nothing is loaded.
                switch (((GImageList)context.Instance).ImagePreView)
                {
                    case GImageList.Previewsize.size16x16: si = new Size(16, 16); break;
                    case GImageList.Previewsize.size32x32: si = new Size(32, 32); break;
                }
                // Set before GetImages adds any thumbnails, because the list view draws every item
                // at this one size.
                imageList1.ImageSize = si;
                // Creating the folder here lets Add copy into it without a further check.
                if (!Directory.Exists(imagepath)) Directory.CreateDirectory(imagepath);
                this.Text = "Image-Source: " + imagepath;
                GetImages();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + ex.StackTrace);
            }
        }
        public List<string> Images
        {
            get { return images; }
        }
        private void ImageListForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            
            
        }
        /// <summary>
        /// Fills imageList1 and the list view in the order of images, so item k shows thumbnail k
        /// and names images[k]. A missing file still gets a blank placeholder thumbnail and an
        /// item, which keeps the positions aligned, plus a message box. An exception stops the loop
        /// and leaves only the entries added so far.
        /// </summary>
        private void GetImages()
        {
            try
            {
                foreach (string image in images)
                {
                    if (File.Exists(imagepath + image))
                    {
                        Bitmap bm = Worker.IFF(imagepath + image);
                        imageList1.Images.Add(bm.GetThumbnailImage(si.Width, si.Height,
                                                    null, IntPtr.Zero));
                        // Item text is "[position] name" padded to 50 characters, for example "[0]
                        // gauge.png" followed by spaces, where the number is the position of the
                        // thumbnail just added.
                        string itemText = "[" + (imageList1.Images.Count - 1).ToString() + "] " + image;
                        itemText = itemText.PadRight(50, ' ');
                        listView1.Items.Add(itemText, imageList1.Images.Count - 1);
                        // The full bitmap is disposed once its thumbnail, which is a separate
                        // image, has been stored.
                        bm.Dispose();
                    }
                    else
                    {
                        Bitmap bm = new Bitmap(16, 16);
                        imageList1.Images.Add(bm.GetThumbnailImage(si.Width, si.Height,
                                                    null, IntPtr.Zero));
                        string itemText = "[" + (imageList1.Images.Count - 1).ToString() + "] " + image;
                        itemText = itemText.PadRight(50, ' ');
                        listView1.Items.Add(itemText, imageList1.Images.Count - 1);
                        MessageBox.Show("Bitmap [" + imagepath + image + "] does not exist.");
                        bm.Dispose();
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message + ex.StackTrace);
            }
        }
        /// <summary>
        /// Adds each picked file whose name is not yet listed. The file is loaded through
        /// Worker.IFF and copied into the image folder under its bare name. It is then appended to
        /// imageList1, the list view and images, so the positions stay aligned.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog ofd = new OpenFileDialog();
            Bitmap bmp = null;
            if (lastDir == "") ofd.InitialDirectory = "c:\\"; else ofd.InitialDirectory = lastDir;
            ofd.Filter = "All files (*.*)|*.*";
            ofd.FilterIndex = 2;
            ofd.RestoreDirectory = true;
            ofd.Multiselect=true;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Taken from the first picked file; all files picked in one multiselect dialog
                    // come from the same folder.
                    lastDir=Path.GetDirectoryName(ofd.FileName) ?? ofd.InitialDirectory;
                    for (int i = 0; i < ofd.FileNames.Length; i++)
                    {
                        string filename = Path.GetFileName(ofd.FileNames[i]);
                        // Names are compared without their folder, so a file from another folder
                        // with a listed name counts as a duplicate. The throw below jumps to the
                        // outer catch and ends the loop: with picks a.png (already listed) and
                        // b.png, b.png is not added.
                        if (!images.Contains(filename))
                        {
                            bool ok = true;
                            // A load or copy failure is reported for that file alone, and the loop
                            // moves on to the next pick.
                            try
                            {
                                bmp = Worker.IFF(ofd.FileNames[i]);
                                // a file that already sits in the image folder is not copied onto itself
                                if (string.Compare(Path.GetFullPath(ofd.FileNames[i]), Path.GetFullPath(imagepath + filename), true) != 0)
                                    File.Copy(ofd.FileNames[i], imagepath+filename,true);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message + " ["+ofd.FileNames[i]+"]");
                                ok=false;
                            }
                        
                            if(ok)
                            { 
                                // After a batch, the grid shows the last file added.
                                SetPropertyGrid(bmp);
                                imageList1.Images.Add(bmp.GetThumbnailImage(si.Width, si.Height,
                                                    null, IntPtr.Zero));
                                string itemText = "[" + (imageList1.Images.Count - 1).ToString() + "] " + filename;
                                itemText = itemText.PadRight(50, ' ');
                                listView1.Items.Add(itemText, imageList1.Images.Count - 1);
                                // The name is appended only after its thumbnail and list item
                                // exist, so the three collections grow together.
                                images.Add(filename);
                                dirty = true;
                            }
                        }
                        else throw new Exception("This control already contains [" + filename + "]");
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + ex.StackTrace);
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Tells the design host the control changed, so the edited list is marked as modified
            // and serialized again.
            if (dirty) context.OnComponentChanged();
            Close();
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // MultiSelect is off, so SelectedItems holds at most one item.
                if (listView1.SelectedItems.Count > 0)
                {
                    // The item's ImageIndex equals its position in images as long as the alignment
                    // kept by GetImages, btnAdd_Click and Reorganize holds.
                    selectedIndex = listView1.SelectedItems[0].ImageIndex;
                    GrphBitmap grphbitmap=new GrphBitmap(imagepath+images[selectedIndex]);
                    SetPropertyGrid(grphbitmap);
                    propertyGrid1.ReadOnly = true;
                    btnRemove.Enabled = true;
                    btnReplace.Enabled=true;
                }
                else
                {
                    // Clearing the selection disables Remove and Replace but leaves selectedIndex
                    // unchanged.
                    btnRemove.Enabled = false;
                    btnReplace.Enabled = false;
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message + ex.StackTrace);
            }
        }
        /// <summary>
        /// The two overloads let the grid show either a GrphBitmap for a listed file or a Bitmap
        /// just picked. Any exception from the grid is swallowed, so a display problem never
        /// interrupts an edit.
        /// </summary>
        private void SetPropertyGrid(GrphBitmap bmp)
        {
            try
            {
                propertyGrid1.SelectedObject = bmp; 
            }
            catch { }
        }
        private void SetPropertyGrid(Bitmap bmp)
        {
            try
            {
                propertyGrid1.SelectedObject = bmp;
            }
            catch { }
        }
        /// <summary>
        /// Removes the selected entry from imageList1 and images at the same position, then
        /// rebuilds the list view to renumber it and reselects an item. If the first item was
        /// removed, the new first item is selected; otherwise the last item is. With three entries,
        /// removing position 0 selects the old second entry, and removing position 1 selects the
        /// last one. The file in the image folder is left in place.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            bool first = false;
            // Both checks are needed because selectedIndex survives a cleared selection.
            if (selectedIndex != -1 && listView1.SelectedItems.Count > 0)
            {
                dirty = true;
                if (selectedIndex == 0) first = true;
                imageList1.Images.RemoveAt(selectedIndex);
                images.RemoveAt(selectedIndex);
                // Must come after both RemoveAt calls: Reorganize numbers items from images and
                // gives item j thumbnail j, which now matches the shifted imageList1.
                Reorganize(selectedIndex);
                // Selecting an item raises SelectedIndexChanged, which sets selectedIndex and
                // enables the buttons for the new selection.
                if(first && listView1.Items.Count>0)listView1.Items[0].Selected=true;
                if (!first && listView1.Items.Count > 0) listView1.Items[listView1.Items.Count - 1].Selected = true; 
            }
        }

        /// <summary>
        /// Rebuilds only the list view items from images, numbering them from 0 and pointing item j
        /// at thumbnail j. imageList1 is not touched, so callers must bring it into line first. A
        /// name whose file is missing still gets an item, plus a message box.
        /// </summary>
        private void Reorganize(int index)
        {
            listView1.Items.Clear();
            int j = 0;
            foreach (string image in images)
            {
                if (File.Exists(imagepath + image))
                {
                    Bitmap bm = Worker.IFF(imagepath + image);
                    string itemText = "[" + j.ToString() + "] " + image;
                    itemText = itemText.PadRight(50, ' ');
                    listView1.Items.Add(itemText, j);
                    j++;
                    bm.Dispose();
                }
                else
                {
                    Bitmap bm = new Bitmap(si.Width, si.Height);
                    string itemText = "[" + j.ToString() + "] " + image;
                    itemText = itemText.PadRight(50, ' ');
                    listView1.Items.Add(itemText, j);
                    MessageBox.Show("Bitmap [" + imagepath + image + "] does not exist.");
                    bm.Dispose();
                    j++;
                }
            }
     
        }

        /// <summary>
        /// Swaps the selected entry for one picked file. The thumbnail and name at selectedIndex
        /// are replaced, the bitmap is written into the image folder under the picked name, and the
        /// list view is rebuilt. The old file stays in the folder, and the content is always
        /// written in PNG format, whatever the extension of the picked name.
        /// </summary>
        private void btnReplace_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            if (lastDir == "") ofd.InitialDirectory = "c:\\"; else ofd.InitialDirectory = lastDir;
            ofd.Filter = "All files (*.*)|*.*";
            ofd.FilterIndex = 2;
            ofd.RestoreDirectory = true;
            ofd.Multiselect = false;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                lastDir = Path.GetDirectoryName(ofd.FileName) ?? ofd.InitialDirectory;
                // Multiselect is off, so this loop runs once.
                for (int i = 0; i < ofd.FileNames.Length; i++)
                {
                    string filename = Path.GetFileName(ofd.FileNames[i]);
                    // A name already listed, including the selected entry's own name, is refused,
                    // so no name can appear twice.
                    if (!images.Contains(filename))
                    {
                        try
                        {
                            Bitmap bmp = Worker.IFF(ofd.FileNames[i]);
                            SetPropertyGrid(bmp);
                            imageList1.Images[selectedIndex]=bmp.GetThumbnailImage(si.Width, si.Height,
                                               null, IntPtr.Zero);
                            images[selectedIndex]=filename; 
                            // The load handler created the folder, so this check fails only if the
                            // folder is removed while the dialog is open.
                            if (Directory.Exists(imagepath))
                            {
                                // through a managed stream: under Mono, Bitmap.Save(path) is native and ignores MONO_IOMAP
                                using (FileStream fs = File.Create(imagepath + filename))
                                    bmp.Save(fs, System.Drawing.Imaging.ImageFormat.Png);
                            }
                            dirty = true;

                            // Refreshes the item texts to show the new name; the thumbnail at the
                            // same position was already replaced.
                            Reorganize(selectedIndex);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message + ex.StackTrace);
                        }
                    }
                    else MessageBox.Show("This control already contains [" + filename + "]");
                }
            }
        }
	}
}
