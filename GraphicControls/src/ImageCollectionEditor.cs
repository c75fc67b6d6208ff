/*
 * A UI type editor that edits a list of image strings in a modal ImageListForm shown through the
 * designer's editor service. It hands back the same list object it was given.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Security.Permissions;
using System;
using System.Collections.Generic;
using System.Windows.Forms.Design;

namespace GraphicControls
{
    [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust"),
    PermissionSet(SecurityAction.InheritanceDemand, Name = "FullTrust")]
    public class ImageCollectionEditor : UITypeEditor
    {
        public ImageCollectionEditor() { }

        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            //This editor is completely modal.
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context,
            IServiceProvider provider, object value)
        {
            // The cast requires value to be a List<string>; the form also receives the context and
            // the provider.
            ImageListForm collform = new ImageListForm((List<string>)value, context, provider);
            IWindowsFormsEditorService svc = (IWindowsFormsEditorService)
                provider.GetService(typeof(IWindowsFormsEditorService));
            if (svc != null)
            {
                // Without the editor service no dialog appears, but the form is still created and
                // then disposed.
                svc.ShowDialog(collform);
            }
            collform.Dispose();
            return value;
        }

    }
}
