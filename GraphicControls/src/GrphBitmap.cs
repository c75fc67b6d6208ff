/*
 * Reads an image file once, when the object is built, and keeps the file name, pixel size, pixel
 * format and resolutions as read-only properties, grouped by Category for a property grid.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace GraphicControls
{
    /// <summary>
    /// The properties of an image file that the image-list editor shows in its read-only grid.
    /// </summary>
    public class GrphBitmap
    {
        public GrphBitmap(string path)
        {
            FileName = Path.GetFileName(path);
            // The bitmap from Worker.IFF is disposed as soon as its values are copied, so the
            // object keeps no image open.
            using (Bitmap bmp = Worker.IFF(path))
            {
                Size = bmp.Size;
                PixelFormat = bmp.PixelFormat;
                HorizontalResolution = bmp.HorizontalResolution;
                VerticalResolution = bmp.VerticalResolution;
            }
        }

        [Category("File")]
        public string FileName { get; private set; }
        [Category("Image")]
        public Size Size { get; private set; }
        [Category("Image")]
        public PixelFormat PixelFormat { get; private set; }
        [Category("Image")]
        public float HorizontalResolution { get; private set; }
        [Category("Image")]
        public float VerticalResolution { get; private set; }
    }
}
