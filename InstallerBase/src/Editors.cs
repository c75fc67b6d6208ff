using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace InstallerBase
{
    /// <summary>
    /// Property editor for the screen texts: edits the string in a small modal dialog with a
    /// multi-line text box.
    /// </summary>
    public class GetText : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            Form f = new Form();
            TextBox txt = new TextBox();
            Button btnOK = new Button();
            txt.Multiline = true;
            txt.ScrollBars = ScrollBars.Vertical;
            txt.Dock = DockStyle.Fill;
            txt.Text = value as string;
            btnOK.Text = "OK";
            btnOK.Dock = DockStyle.Bottom;
            btnOK.DialogResult = DialogResult.OK;
            f.Text = context != null && context.PropertyDescriptor != null ? context.PropertyDescriptor.Name : "Text";
            f.Size = new System.Drawing.Size(400, 250);
            f.StartPosition = FormStartPosition.CenterParent;
            f.Controls.Add(txt);
            f.Controls.Add(btnOK);
            if (f.ShowDialog() == DialogResult.OK)
                value = txt.Text;
            f.Dispose();
            return value;
        }
    }

    /// <summary>
    /// Property editor for file paths: the path chosen in an OpenFileDialog; the value stays when
    /// the user cancels.
    /// </summary>
    public class GetFilePath : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "All files (*.*)|*.*";
            if (ofd.ShowDialog() == DialogResult.OK)
                value = ofd.FileName;
            return value;
        }
    }
}
