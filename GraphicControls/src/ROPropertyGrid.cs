using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System;

namespace GraphicControls
{
    [ToolboxBitmap(typeof(PropertyGrid))]
    class ROPropertyGrid : PropertyGrid
    {
        private bool _readOnly;

        public bool ReadOnly
        {
            get { return _readOnly; }
            set { _readOnly = value; SetObjectAsReadOnly(SelectedObject, _readOnly); this.Refresh(); }
        }

        protected override void OnSelectedObjectsChanged(EventArgs e)
        {
            // Applied before the base call so the grid builds its rows with the attribute already
            // in place.
            SetObjectAsReadOnly(SelectedObject, _readOnly);
            base.OnSelectedObjectsChanged(e);
        }

      

        private void SetObjectAsReadOnly(object selectedObject, bool isReadOnly)
        {
            if (SelectedObject != null)
            {
                // Uses SelectedObject and _readOnly rather than the parameters.
                // No Refresh here: Mono's Refresh selects the objects again, which would come
                // back to this method without end; the ReadOnly setter refreshes instead.
                TypeDescriptor.AddAttributes(SelectedObject, new Attribute[] { new ReadOnlyAttribute(_readOnly) });
            }
        }
    }
}
