/*
 * Answers the modal windows a test action opens, the way a user would. A WinForms timer ticks
 * every 30 ms on the UI thread, and that thread keeps pumping messages while a modal box is up, so
 * each tick can find newly shown modal forms. Message boxes get the given answer and their text is
 * recorded; other dialogs go to the callback, or are closed when there is none. The assembly
 * attribute turns off parallel test runs, since tests share Application.OpenForms and the
 * process's current directory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CIMS.Tests
{
    /// <summary>Answers the modal boxes and dialogs an action opens, the way a user would.</summary>
    static class Dialogs
    {
        const string MessageBoxType = "System.Windows.Forms.MessageBox+MessageBoxForm";

        /// <summary>Runs the action, answering each message box with the answer; gives their texts.</summary>
        public static List<string> Answer(Action action, DialogResult answer = DialogResult.OK, Action<Form> dialog = null)
        {
            var texts = new List<string>();
            var handled = new HashSet<Form>();
            var timer = new Timer { Interval = 30 };
            timer.Tick += (s, e) =>
            {
                // Copied first, since closing a form changes Application.OpenForms during the
                // loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Visible || !f.Modal || handled.Contains(f))
                        continue;
                    handled.Add(f);
                    if (f.GetType().FullName == MessageBoxType)
                    {
                        texts.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                        f.DialogResult = answer;
                        f.Close();
                    }
                    else if (dialog != null)
                    {
                        dialog(f);
                    }
                    else
                    {
                        f.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // Stopped in finally, so a failing action leaves no timer answering the boxes of
                // later tests.
                timer.Stop();
                timer.Dispose();
            }
            return texts;
        }
    }
}
