using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace WorldClock.Tests
{
    // What the tests of the program's windows share
    internal static class FormHelpers
    {
        /// <summary>
        /// A private field of an object, such as a control of a window.
        /// </summary>
        internal static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// The Preferences, shown, over a main window.
        /// </summary>
        internal static WCPrefs OpenPrefs()
        {
            if (WCMain.wcMain == null)
                new WCMain();
            WCPrefs prefs = new WCPrefs();
            prefs.Show();
            Application.DoEvents();
            return prefs;
        }

        /// <summary>
        /// Runs a job and closes each message box it shows; returns their texts.
        /// </summary>
        internal static List<string> ClosingMessageBoxes(Action job)
        {
            List<string> texts = new List<string>();
            using (Timer t = new Timer { Interval = 100 })
            {
                t.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        texts.Add(Field<string>(f, "msgbox_text"));
                        f.Close();
                    }
                };
                t.Start();
                job();
            }
            return texts;
        }
    }
}
