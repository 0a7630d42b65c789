using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests.Helpers
{
    /// <summary>
    /// Answers the modal windows (message boxes, dialogs) that the code under test opens, as a user
    /// would: a timer on the test's thread runs while the dialog's own message loop pumps.
    /// </summary>
    public static class Dialogs
    {
        /// <summary>Runs action; each form it opens is handed to answer (once) while it is shown.</summary>
        public static void Run(Action action, Action<Form> answer)
        {
            var before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            var seen = new HashSet<Form>();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (!before.Contains(f) && f.Visible && seen.Add(f))
                        {
                            answer(f);
                        }
                    }
                };
                timer.Start();
                action();
                timer.Stop();
            }
        }

        /// <summary>Runs action, closing each message box it shows; returns their texts.</summary>
        public static List<string> CaptureMessageBoxes(Action action)
        {
            var texts = new List<string>();
            Run(action, f =>
            {
                if (IsMessageBox(f))
                {
                    texts.Add(MessageText(f));
                    f.Close();
                }
            });
            return texts;
        }

        public static bool IsMessageBox(Form f)
        {
            return f.GetType().Name == "MessageBoxForm";
        }

        /// <summary>The text of a message box (Mono draws it itself, so it is read from its field).</summary>
        public static string MessageText(Form messageBox)
        {
            var field = messageBox.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return field != null ? (string)field.GetValue(messageBox) : messageBox.Text;
        }
    }
}
