/*
 * Tests for the graphic controls: they put the control images and a dated trial licence file in a
 * shared folder, then check what each control draws and what its mouse handling, events and
 * licence check do. Controls are shown on a throwaway form, and messages are pumped so that they
 * get handles and paint. Drags move the real cursor and call the protected mouse handlers through
 * reflection. Private fields and methods are also reached through reflection. Most tests call
 * Images first, and Dispose deletes the licence file after each test.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GraphicControls;
using Xunit;

namespace Tests
{
    /// <summary>
    /// xUnit makes a new instance for every test and disposes it after that test, so Dispose runs
    /// once per test.
    /// </summary>
    public class ControlsTests : IDisposable
    {
        /// <summary>
        /// No trial file is left behind by a test.
        /// </summary>
        public void Dispose()
        {
            // Removes the licence file that Images writes; the image files stay in the folder for
            // later tests.
            File.Delete(ImageDir + "thumb.dat");
        }

        /// <summary>
        /// The folder sits under the common program files folder with backslash separators, so file
        /// names are joined to it by plain string concatenation.
        /// </summary>
        static readonly string ImageDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles) + "\\GrphImages\\";

        /// <summary>
        /// Puts the placeholder images in place and a trial licence file written the way the setup
        /// writes it, dated as given.
        /// </summary>
        static void Images(DateTime licensed)
        {
            // CreateDirectory does nothing when the folder already exists, so Images can be called
            // many times.
            Directory.CreateDirectory(ImageDir);
            // The images are copied from the GrphImages folder next to the test binaries, and the
            // true argument overwrites copies left by earlier runs.
            foreach (string f in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GrphImages")))
                File.Copy(f, ImageDir + Path.GetFileName(f), true);
            // The licence line is the fixed text, a bar and the date, formatted with the current
            // culture's default format, encrypted and ended with a newline; later Images calls
            // overwrite it.
            File.WriteAllText(ImageDir + "thumb.dat", JSDSec.Security.Encrypt("XXXXXXXX|" + licensed.ToString(), "ENCRYPTION_KEY_PLACEHOLDER") + Environment.NewLine);
        }

        /// <summary>
        /// Reads a private instance field by name; if no such field exists, GetField returns null
        /// and the call throws.
        /// </summary>
        static T Private<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// The caller owns the returned form and disposes it, which also disposes the hosted
        /// controls.
        /// </summary>
        static Form Host(params Control[] controls)
        {
            Form form = new Form();
            form.Controls.AddRange(controls);
            form.Show();
            // Pumping messages once after Show lets the controls create their handles and lay out
            // before a test reads or draws them.
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// The image must be a Bitmap or the cast throws; for an image of width 100 the pixel read
        /// is column 50.
        /// </summary>
        static Color Center(Image image)
        {
            return ((Bitmap)image).GetPixel(image.Width / 2, image.Height / 2);
        }

        [Fact]
        public void LedsDrawTheImageOfTheirLight()
        {
            Images(DateTime.Now);
            foreach (Type t in new[] { typeof(LedRed), typeof(LedBlue), typeof(LedGreen), typeof(LedYellow), typeof(LedSquareBlue), typeof(LedSquareGreen), typeof(LedSquareYellow) })
            {
                // The seven LED classes are handled through reflection, so the property and event
                // are looked up by name on each type.
                var led = (Control)Activator.CreateInstance(t);
                Color off = Center(led.BackgroundImage);
                // Starting from null lets the assertion below tell a raised event carrying on
                // apart from no event at all.
                light? told = null;
                t.GetEvent("ledOnOff").AddEventHandler(led, new LedOnOff((s, l) => told = l));
                t.GetProperty("Light").SetValue(led, light.on);
                // Switching on must swap in a different image, which the centre pixel shows;
                // switching off must bring back the first colour.
                Assert.NotEqual(off, Center(led.BackgroundImage));
                Assert.Equal(light.on, told);
                t.GetProperty("Light").SetValue(led, light.off);
                Assert.Equal(off, Center(led.BackgroundImage));
            }
        }

        [Fact]
        public void PanelsAndFramesDrawTheirSkins()
        {
            Images(DateTime.Now);
            var controls = new Control[] { new Frame(), new MetallPanel(), new MettallPanelSmall(), new Scales(), new Screw(), new GraphicControls.Monitor() };
            using (Form form = Host(controls))
                foreach (Control c in controls)
                {
                    Assert.NotNull(c.BackgroundImage);
                    using (var shot = new Bitmap(c.Width, c.Height))
                    {
                        c.DrawToBitmap(shot, new Rectangle(0, 0, c.Width, c.Height));
                        // The rendered control is sampled in the middle column, 4 pixels above its
                        // bottom edge, and must match the centre colour of its background image.
                        Assert.Equal(Center(c.BackgroundImage).ToArgb(), shot.GetPixel(c.Width / 2, c.Height - 4).ToArgb());
                    }
                }
        }

        [Fact]
        public void DigitalDisplayUsesTheEmbeddedDigitalFonts()
        {
            Images(DateTime.Now);
            var display = new DigitalDisplay { Maintext = "12:30" };
            using (Form form = Host(display))
            {
                // The display is expected to start on the DSEG14 Classic family from its own font
                // collection.
                Assert.Equal("DSEG14 Classic", Private<System.Drawing.Text.PrivateFontCollection>(display, "acFont").Families[0].Name);
                display.DigitalFont = DigitalDisplay.fonttype.italic;
                // Choosing italic makes the active collection the very object held in pfontI, not
                // a copy.
                Assert.Same(Private<object>(display, "pfontI"), Private<object>(display, "acFont"));
                // Drawing to a bitmap asserts nothing and only has to finish without throwing
                // after the font switch.
                using (var shot = new Bitmap(display.Width, display.Height))
                    display.DrawToBitmap(shot, new Rectangle(0, 0, display.Width, display.Height));
            }
        }

        [Fact]
        public void GaugeTurnsItsNeedleToTheValue()
        {
            Images(DateTime.Now);
            var gauge = new BigGaugeCrtl();
            // At 0 the needle stands at 218 degrees, pointing down to the left; 90 turns it to 308,
            // up to the left. The placeholder needle is a red line from the centre upwards.
            Assert.Equal(0, gauge.Value);
            // With 0 at 218 degrees, each unit is one degree, so 90 lands at 218 + 90 = 308.
            Assert.Equal(Color.Red.ToArgb(), gauge.NeedleImage.GetPixel(59, 129).ToArgb());
            gauge.Value = 90;
            Assert.Equal(90, gauge.Value);
            Assert.Equal(Color.Red.ToArgb(), gauge.NeedleImage.GetPixel(51, 59).ToArgb());
            Assert.NotEqual(Color.Red.ToArgb(), gauge.NeedleImage.GetPixel(59, 129).ToArgb());
            // 400 is out of range, so the value stays at 90; 142 is accepted even though 218 + 142
            // = 360 crosses the wrap.
            gauge.Value = 400;
            Assert.Equal(90, gauge.Value);
            // values from 142 up lie past the wrap of the scale at 360 degrees
            gauge.Value = 142;
            Assert.Equal(142, gauge.Value);
        }

        /// <summary>
        /// Raises a left-button press or release on the control as the mouse would.
        /// </summary>
        static void Press(Control target, string handler)
        {
            // The protected handler is found by name on Control and given one left click at client
            // point (5, 5).
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
        }

        /// <summary>
        /// Presses at the target's centre, moves the cursor by the offset, waits until done is true
        /// or 40 ticks of 50 ms have passed (2 seconds), then releases.
        /// </summary>
        static void Drag(Control target, Point by, Func<bool> done)
        {
            // Cursor.Position uses screen coordinates, so the centre is converted with
            // PointToScreen.
            Point start = target.PointToScreen(new Point(target.Width / 2, target.Height / 2));
            Cursor.Position = start;
            Press(target, "OnMouseDown");
            Cursor.Position = new Point(start.X + by.X, start.Y + by.Y);
            // The cursor is moved before any message is pumped, so the controls' timers read the
            // moved position on their first tick.
            for (int i = 0; i < 40 && !done(); i++) { Thread.Sleep(50); Application.DoEvents(); }
            // the mouse is held still for three more ticks of the controls' 200 ms timers
            for (int i = 0; i < 12; i++) { Thread.Sleep(50); Application.DoEvents(); }
            Press(target, "OnMouseUp");
        }

        [Fact]
        public void SliderAndModulatorTakeTheirValueFromTheMouse()
        {
            Images(DateTime.Now);
            var slider = new SliderH();
            var modulator = new Modulator { Location = new Point(0, 100) };
            using (Form form = Host(slider, modulator))
            {
                form.Location = new Point(50, 50);
                Application.DoEvents();
                int reported = 0;
                slider.SliderHValueChange += (s, v) => reported = v;
                // The drag goes to the slider's first child control, which takes the mouse; a move
                // of 20 pixels to the right gives the value 20.
                Drag(slider.Controls[0], new Point(20, 0), () => slider.Value() != 0);
                Assert.Equal(20, slider.Value());
                // The event handler must report the same 20 that Value() returns.
                Assert.Equal(20, reported);

                Bitmap before = modulator.ModulatorImage;
                // The modulator only has to turn forward, so the test checks for a positive value,
                // not an exact angle.
                Drag(modulator.Controls[0], new Point(5, 5), () => modulator.Value != 0);
                Assert.True(modulator.Value > 0);
                // A turn replaces the knob image with a new Bitmap object instead of drawing over
                // the old one.
                Assert.NotSame(before, modulator.ModulatorImage);
            }
        }

        /// <summary>
        /// A drag turns a knob or the gauge's needle once, however long the mouse is held, and
        /// tells the listeners; a drag that does not turn forward in the last quarter leaves it.
        /// </summary>
        [Fact]
        public void KnobsAndGaugeTurnOncePerDragAndTellTheirListeners()
        {
            Images(DateTime.Now);
            var knobs = new Control[] { new Modulator(), new Modulatorsmall { Location = new Point(0, 150) }, new BigGaugeCrtl { Location = new Point(150, 0) } };
            using (Form form = Host(knobs))
            {
                form.Location = new Point(50, 50);
                form.ClientSize = new Size(400, 300);
                Application.DoEvents();
                foreach (Control knob in knobs)
                {
                    // The gauge differs in its event name and in where its scale starts, so its
                    // expected numbers shift by 218 degrees.
                    bool gauge = knob is BigGaugeCrtl;
                    PropertyInfo value = knob.GetType().GetProperty("Value");
                    EventInfo changed = knob.GetType().GetEvent(gauge ? "BigGaugeValueChanged" : "ModulatorValueChanged");
                    int told = -1;
                    Action<object, int> listener = (s, degree) => told = degree;
                    // The lambda is rebuilt as a delegate of the event's own handler type, because
                    // the knob and gauge events use different delegate types.
                    changed.AddEventHandler(knob, Delegate.CreateDelegate(changed.EventHandlerType, listener.Target, listener.Method));
                    // forward in the first quarter is down to the right; the gauge starts at 218
                    // degrees, where forward is up to the left
                    Drag(knob.Controls[0], gauge ? new Point(-5, -5) : new Point(5, 5), () => told != -1);
                    // However long the mouse is held, one drag moves the value by exactly 10.
                    Assert.Equal(10, value.GetValue(knob));
                    // The gauge reports its needle angle, so 218 + 10 = 228; the knobs report
                    // their value of 10.
                    Assert.Equal(gauge ? 228 : 10, told);

                    // at 300 degrees up to the left is neither forward nor back
                    value.SetValue(knob, gauge ? 82 : 300);
                    // The done check is always true, so only the fixed hold of 600 ms runs; for
                    // the gauge, 82 is 218 + 82 = 300 degrees.
                    Drag(knob.Controls[0], new Point(-5, -5), () => true);
                    // The value must stay where it was set, 82 for the gauge and 300 for the
                    // knobs.
                    Assert.Equal(gauge ? 82 : 300, value.GetValue(knob));
                }
            }
        }

        [Fact]
        public void MultiButtonShowsThePressAndRaisesItsEvent()
        {
            Images(DateTime.Now);
            var button = new MultiButton { Location = new Point(10, 10) };
            using (Form form = Host(button))
            {
                bool pressed = false;
                button.MultiButtonDown += s => pressed = true;
                // The top-left pixel of the skin is recorded so that it can be compared after the
                // release.
                Color top = ((Bitmap)button.BackgroundImage).GetPixel(0, 0);
                Press(button, "OnMouseDown");
                Assert.True(pressed);
                // While pressed, the button moves 1 pixel right and 1 pixel down; the release
                // moves it back.
                Assert.Equal(new Point(11, 11), button.Location);
                Press(button, "OnMouseUp");
                Assert.Equal(new Point(10, 10), button.Location);
                Assert.Equal(top, ((Bitmap)button.BackgroundImage).GetPixel(0, 0));
            }
        }

        static bool CheckLicence()
        {
            // Calls the private instance method on a new GImageList, which reads the licence file
            // that Images wrote.
            return (bool)typeof(GImageList).GetMethod("CheckLicence", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new GImageList(), null);
        }

        [Fact]
        public void LicenceCheckPassesAFreshTrialAndFailsAnExpiredOrMissingOne()
        {
            // A trial dated 29 days back passes and one 31 days back fails; the test does not
            // check where in between the limit falls.
            Images(DateTime.Now.AddDays(-29));
            Assert.True(CheckLicence());
            Images(DateTime.Now.AddDays(-31));
            Assert.False(CheckLicence());
            // With no licence file at all, the check must also fail.
            File.Delete(ImageDir + "thumb.dat");
            Assert.False(CheckLicence());
        }

        /// <summary>
        /// A minimal design-time context: Instance is a fresh GImageList, the other members return
        /// null, and OnComponentChanged sets Changed.
        /// </summary>
        class EditorContext : ITypeDescriptorContext
        {
            public bool Changed;
            public GImageList List = new GImageList();
            public IContainer Container { get { return null; } }
            public object Instance { get { return List; } }
            public PropertyDescriptor PropertyDescriptor { get { return null; } }
            public void OnComponentChanged() { Changed = true; }
            public bool OnComponentChanging() { return true; }
            public object GetService(Type serviceType) { return null; }
        }

        [Fact]
        public void ImageListEditorListsPreviewsAndRemovesImages()
        {
            Images(DateTime.Now);
            var names = new List<string> { "Frame.png", "Screw.png", "Scales.png" };
            var context = new EditorContext();
            // The editor is given the caller's own list, and the assertions below show it edits
            // that list in place.
            var editor = new ImageListForm(names, context, null);
            editor.Show();
            Application.DoEvents();
            var list = (ListView)editor.Controls.Find("listView1", true)[0];
            Assert.Equal(3, list.Items.Count);
            // Selecting the second item must show the matching GrphBitmap in the property grid.
            list.Items[1].Selected = true;
            Application.DoEvents();
            var grid = (PropertyGrid)editor.Controls.Find("propertyGrid1", true)[0];
            var shown = (GrphBitmap)grid.SelectedObject;
            Assert.Equal("Screw.png", shown.FileName);
            // The 96 by 96 size is read from the image file copied by Images.
            Assert.Equal(new Size(96, 96), shown.Size);
            ((Button)editor.Controls.Find("btnRemove", true)[0]).PerformClick();
            ((Button)editor.Controls.Find("btnOK", true)[0]).PerformClick();
            // Remove drops the selected Screw.png, and OK writes the change back, keeping the
            // other names in order.
            Assert.Equal(new[] { "Frame.png", "Scales.png" }, names);
            // OK also tells the design-time context that the component changed.
            Assert.True(context.Changed);
        }

        [Fact]
        public void SerializerRoundTripsAnObject()
        {
            var value = new List<string> { "a", "b" };
            // Serialize turns the object into a string, and Deserialize must give back an equal
            // list.
            Assert.Equal(value, (List<string>)Serializer.Deserialize(Serializer.Serialize(value)));
            // Text that is not valid base64 makes Deserialize throw FormatException.
            Assert.Throws<FormatException>(() => Serializer.Deserialize("not base64!"));
        }
    }
}
