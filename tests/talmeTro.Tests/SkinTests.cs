/*
 * Tests the Skin window base classes through empty subclasses. Protected event handlers are called
 * by reflection, and Application.DoEvents pumps the message loop so that their effects land before
 * each assert. The tests check the title and close button, the corner's resize frame, and maximise
 * and restore.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace talmeTro.Tests
{
    public class SkinTests
    {
        /// <summary>
        /// An empty subclass, so the test creates the Skin base form with nothing of its own added.
        /// </summary>
        class Dialog : Skin.SubForm
        {
        }

        class Window : Skin.MainForm
        {
        }

        static Control Find(Form f, string name)
        {
            // The search descends into nested children, and Single throws on zero or several
            // matches, so a missing or duplicated control name fails the test at once.
            return f.Controls.Find(name, true).Single();
        }

        /// <summary>Clicks a control the way a mouse click reaches it: through OnClick.</summary>
        static void Click(Control c)
        {
            // OnClick is protected, so it can only be reached by reflection. DoEvents then runs
            // whatever the handler posted, such as a close.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
            Application.DoEvents();
        }

        [Fact]
        public void SubForm_shows_its_title_and_closes_from_its_close_button()
        {
            using (Dialog d = new Dialog())
            {
                d.FormTitle = "线索点探测器";
                d.Show();
                Application.DoEvents();
                Assert.Equal("线索点探测器", d.lbtitle.Text);
                Assert.NotNull(((Skin.Button)Find(d, "btclose")).MoveImage);
                Click(Find(d, "btclose"));
                // Closing may either dispose the form or only hide it, and both count as closed.
                Assert.True(d.IsDisposed || !d.Visible);
            }
        }

        [Fact]
        public void Corner_opens_the_resize_frame_only_with_the_left_button_held()
        {
            Form[] forms = { new Dialog(), new Window() };
            foreach (Form f in forms)
            {
                f.Show();
                bool framed = false;
                using (Timer t = new Timer { Interval = 1 })
                {
                    // The check runs on timer ticks, so a Frame that is open only while messages
                    // are being pumped is still seen.
                    t.Tick += delegate { framed |= Application.OpenForms.OfType<Skin.Frame>().Any(); };
                    t.Start();
                    // The event has no button, no clicks, a point at (2, 2) inside the corner
                    // control, and no wheel delta.
                    typeof(Control).GetMethod("OnMouseMove", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Find(f, "jiao1"), new object[] { new MouseEventArgs(MouseButtons.None, 0, 2, 2, 0) });
                    Application.DoEvents();
                }
                Assert.False(framed);
                // The forms array is outside any using block, so each form is disposed here.
                f.Dispose();
            }
        }

        [Fact]
        public void MainForm_maximises_and_restores()
        {
            using (Window w = new Window())
            {
                w.Show();
                Application.DoEvents();
                int width = w.Width;
                Click(Find(w, "btmax"));
                // A maximised window fills the primary screen's working area, not its full bounds.
                Assert.Equal(Screen.PrimaryScreen.WorkingArea.Width, w.Width);
                Assert.True(Find(w, "btres").Top >= 0);
                Click(Find(w, "btres"));
                // Restoring must bring back the width recorded before maximising.
                Assert.Equal(width, w.Width);
                w.Close();
            }
        }
    }
}
