/*
 * Shared contracts for skinned controls: image-list access, the LED interface, its event delegates
 * and the on/off state.
 */
using System.Windows.Forms;

namespace GraphicControls
{
    #region Skinning Stuff
    public interface IGImageList
    {
        GImageList GImageList { get;  set; }
        int GImageIndex { get; set; }
    }


    interface ILed
    {
        GImageList Imagelist { get; set; }
        event LedOnOff ledOnOff;
        light Light { get; set; }

        event CrtlPaintEvent CrtlPaint;
    }

    public delegate void LedOnOff(object sender, light status);
    public delegate void CrtlPaintEvent(object sender, System.Drawing.Graphics e);

    /// <summary>
    /// The numeric values serve as image indices, with off as 0 and on as 1.
    /// </summary>
    public enum light
    {
        off,
        on
    }

    #endregion
}
