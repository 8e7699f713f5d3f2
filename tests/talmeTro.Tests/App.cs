using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace talmeTro.Tests
{
    /// <summary>Drives the program's windows as a user would, through their pages and controls.</summary>
    static class App
    {
        public static T Find<T>(Control root) where T : Control
        {
            return All(root).OfType<T>().FirstOrDefault();
        }

        public static IEnumerable<Control> All(Control root)
        {
            foreach (Control c in root.Controls)
            {
                yield return c;
                foreach (Control d in All(c)) yield return d;
            }
        }

        public static Control Control(Control f, string name)
        {
            return f.Controls.Find(name, true).Single();
        }

        public static HtmlElement Named(WebBrowser wb, string name)
        {
            return wb.Document.All.Cast<HtmlElement>().FirstOrDefault(h => h.Name == name || h.Id == name);
        }

        /// <summary>Answers the next modal window of type T with the given action, from a timer.</summary>
        public static void OnOpen<T>(Func<T, bool> act) where T : Form
        {
            Timer t = new Timer { Interval = 50 };
            t.Tick += delegate
            {
                T f = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (f != null && act(f)) t.Dispose();
            };
            t.Start();
        }

        /// <summary>Signs in through the Login page that MainForm_Load opens, and waits for the main page.</summary>
        public static MainForm Start(string user, string password)
        {
            Login signedIn = null;
            OnOpen<Login>(login =>
            {
                signedIn = login;
                WebBrowser wb = Find<WebBrowser>(login);
                if (wb.Document == null || Named(wb, "username") == null) return false;
                Named(wb, "username").SetAttribute("value", user);
                Named(wb, "password").SetAttribute("value", password);
                Named(wb, "btnLogin").RaiseEvent("click");
                return true;
            });
            MainForm main = new MainForm();
            main.Show();
            Assert.True(EngineTests.Wait(() => main.Visible && Handles.MainForm.webBrowser != null && Handles.MainForm.webBrowser.Document != null && Named(Handles.MainForm.webBrowser, "myName").InnerText != ""));
            // under Mono the closed dialog's poll timer outlives it and would sign in again later
            signedIn.Dispose();
            return main;
        }

        public static void Close(MainForm main)
        {
            Task.TM.IsStop = true;
            main.Dispose();
        }
    }
}

namespace talmeTro.Tests
{
    /// <summary>Answers the program's message boxes and keeps their texts.</summary>
    sealed class Boxes : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        private readonly Timer timer = new Timer { Interval = 30 };

        public Boxes(DialogResult reply = DialogResult.OK)
        {
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible && f.Tag == null).ToList())
                {
                    Texts.Add((string)f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(f));
                    // a box may belong to a worker thread's message loop
                    f.Tag = reply;
                    f.BeginInvoke((MethodInvoker)delegate { f.DialogResult = reply; });
                }
            };
            timer.Start();
        }

        /// <summary>Clicks a control the way a mouse click reaches it: through OnClick.</summary>
        public static void Click(Control c)
        {
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
            Application.DoEvents();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
