/*
 * A fixed-size dialog that lets the user pick a file as the target of a shortcut. The constructor
 * copies the caller's folder tree into the left view. Selecting a folder lists the Files entries
 * of its filist in the right view. Selecting a file stores it in FI, FileID and TargetFileName and
 * closes with DialogResult.OK. Cancel clears the ID and name and closes with DialogResult.Cancel,
 * so callers read those properties after ShowDialog returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace InstallerBase
{
    public class ShortCutSelect : Form
    {
        private SplitContainer splitContainer1;
        private TreeView FolderView;
        private Panel panel2;
        private Label lblfolder;
        private TreeView FilesView;
        private Panel panel1;
        private Button btnCancel;
        private Label label1;
        public string FileID
        {
            get { return TargetAreafileID; }
            set { TargetAreafileID = value; }
    }
        public string TargetFileName
        {
            get { return TargetAreafilename; }
            set { TargetAreafilename = value; }
        }

        string TargetAreafileID;
        string TargetAreafilename;

        private IContainer components = null;

        public Files FI { get => fi; set => fi = value; }

        Files fi;

        /// <summary>
        /// Clones each top-level node, children included, so the caller's TreeView keeps its own
        /// nodes while this dialog shows the same folders.
        /// </summary>
        public ShortCutSelect(TreeView folderView, ImageList FilesImagelist, string formtext)
        {
            InitializeComponent();
            Text = formtext;
            foreach (TreeNode node in folderView.Nodes)
                FolderView.Nodes.Add((TreeNode)node.Clone());
            // Wired after the nodes are copied; both closing paths detach it again.
            FolderView.AfterSelect += new TreeViewEventHandler(FolderView_AfterSelect);
            FolderView.ImageList = folderView.ImageList;
            FilesView.ImageList = FilesImagelist;
            FolderView.Invalidate();
        }

        private void FolderView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (FolderView.SelectedNode != null)
            {
                // Every node in the folder tree must carry a Folder in Tag, otherwise this cast
                // throws.
                Folder fl = (Folder)FolderView.SelectedNode.Tag;
                FilesView.Nodes.Clear();
                // The right view is cleared first, so a folder whose filist is empty just shows an
                // empty list.
                if (fl.filist.Count > 0)
                {
                    foreach (KeyValuePair<string, Files> kvp in fl.filist)
                    {
                        // Each entry shows its Filename with one image for both normal and
                        // selected state, and keeps the Files object in Tag for
                        // FilesView_AfterSelect.
                        TreeNode node = FilesView.Nodes.Add(kvp.Value.Filename);
                        node.ImageIndex = kvp.Value.ImageIndex;
                        node.SelectedImageIndex = kvp.Value.ImageIndex;
                        node.Tag = kvp.Value;
                    }
                }
            }
        }
        private void FilesView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (FilesView.SelectedNode != null)
            {
                Files f = (Files)FilesView.SelectedNode.Tag;
                // A shortcut is rejected with a message and the dialog stays open, so a shortcut
                // never becomes a target.
                if (f is FilesShortcut)
                {
                    MessageBox.Show("It is not possible to create a shortcut for a shortcut!", "Shortcut");
                }
                else
                {
                    // The results are set before DialogResult, so they are in place when
                    // ShowDialog returns OK.
                    FI = f;
                    FileID = f.ID;
                    TargetFileName = f.Filename;
                    FolderView.AfterSelect -= FolderView_AfterSelect;
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Empty strings, not null, mark a cancelled selection; FI keeps whatever value it had.
            FileID = "";
            TargetFileName = "";
            FolderView.AfterSelect -= FolderView_AfterSelect;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout puts the folder tree under an Area header on the left, and the file tree
        /// under a Files header with the Cancel button on the right. ControlBox is off, so the
        /// title bar has no close button.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.FolderView = new System.Windows.Forms.TreeView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblfolder = new System.Windows.Forms.Label();
            this.FilesView = new System.Windows.Forms.TreeView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.FolderView);
            this.splitContainer1.Panel1.Controls.Add(this.panel2);
            this.splitContainer1.Panel1.Controls.Add(this.lblfolder);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.FilesView);
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            this.splitContainer1.Panel2.Controls.Add(this.label1);
            this.splitContainer1.Size = new System.Drawing.Size(707, 455);
            this.splitContainer1.SplitterDistance = 337;
            this.splitContainer1.TabIndex = 0;
            // 
            // FolderView
            // 
            this.FolderView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FolderView.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FolderView.Location = new System.Drawing.Point(0, 45);
            this.FolderView.Name = "FolderView";
            this.FolderView.Size = new System.Drawing.Size(337, 366);
            this.FolderView.TabIndex = 4;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 411);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(337, 44);
            this.panel2.TabIndex = 3;
            // 
            // lblfolder
            // 
            this.lblfolder.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblfolder.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblfolder.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblfolder.Location = new System.Drawing.Point(0, 0);
            this.lblfolder.Name = "lblfolder";
            this.lblfolder.Size = new System.Drawing.Size(337, 45);
            this.lblfolder.TabIndex = 1;
            this.lblfolder.Text = "Area";
            this.lblfolder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FilesView
            // 
            this.FilesView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FilesView.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FilesView.Location = new System.Drawing.Point(0, 45);
            this.FilesView.Name = "FilesView";
            this.FilesView.Size = new System.Drawing.Size(366, 366);
            this.FilesView.TabIndex = 3;
            this.FilesView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.FilesView_AfterSelect);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 411);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(366, 44);
            this.panel1.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(269, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(366, 45);
            this.label1.TabIndex = 1;
            this.label1.Text = "Files";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ShortCutSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(707, 455);
            this.ControlBox = false;
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ShortCutSelect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Shortcut";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
