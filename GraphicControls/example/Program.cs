/*
 * Opens one window whose docked flow panel holds one instance of each GraphicControls control and
 * runs the message loop until the window is closed. Several controls are switched on or given a
 * text or a value so that they show something.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GraphicControls;

namespace ControlsExample
{
    /// <summary>
    /// Shows one of each control, set to a visible value. The images are read from
    /// CommonProgramFiles\GrphImages, and the trial licence file there is checked.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Windows Forms runs on a single-threaded apartment thread, and OLE features such as the
        /// clipboard and drag and drop need it.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Visual styles apply only to controls created after this call, so it comes before the
            // form is built.
            Application.EnableVisualStyles();
            Form form = new Form();
            form.Text = "GraphicControls example";
            form.ClientSize = new Size(1000, 720);
            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.Dock = DockStyle.Fill;
            form.Controls.Add(panel);

            panel.Controls.Add(new LedRed { Light = light.on });
            panel.Controls.Add(new LedBlue { Light = light.on });
            panel.Controls.Add(new LedGreen());
            panel.Controls.Add(new LedYellow { Light = light.on });
            panel.Controls.Add(new LedSquareBlue());
            panel.Controls.Add(new LedSquareGreen { Light = light.on });
            panel.Controls.Add(new LedSquareYellow());
            panel.Controls.Add(new Frame { Size = new Size(150, 100) });
            panel.Controls.Add(new MetallPanel());
            panel.Controls.Add(new MettallPanelSmall());
            panel.Controls.Add(new Scales());
            panel.Controls.Add(new Screw());
            panel.Controls.Add(new Monitor { MonitorText = "Monitor: 42 units" });
            panel.Controls.Add(new DigitalDisplay { Maintext = "12:30", Subtext = "ALARM" });
            BigGaugeCrtl gauge = new BigGaugeCrtl();
            panel.Controls.Add(gauge);
            gauge.Value = 120;
            Modulator modulator = new Modulator();
            panel.Controls.Add(modulator);
            modulator.Value = 45;
            panel.Controls.Add(new Modulatorsmall());
            panel.Controls.Add(new MultiButton { ButtonText = "Start" });
            panel.Controls.Add(new SliderH());
            // Shows the form and blocks here until the form closes; the process then ends.
            Application.Run(form);
        }
    }
}
