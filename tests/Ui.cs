using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Answers the dialogs that a call opens, as a user would, while the call runs.</summary>
    public static class Ui
    {
        /// <summary>
        /// Runs the call; each dialog it opens is handed once to answer, and each message box is
        /// closed with its default button, or the button numbered messageButton, after its text
        /// is kept. A failure while answering closes the dialog and is thrown once the call returns.
        /// Returns the message box texts.
        /// </summary>
        public static List<string> Drive(Action<Form> answer, Action call, int messageButton = -1)
        {
            List<string> messages = new List<string>();
            Exception failure = null;
            HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            Dictionary<Form, DateTime> answered = new Dictionary<Form, DateTime>();
            using (Timer timer = new Timer())
            {
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        DateTime at;
                        if (form.Visible && answered.TryGetValue(form, out at) && DateTime.Now - at > TimeSpan.FromSeconds(30))
                        {
                            // A dialog that its answer left open would hold the call for ever.
                            answered.Remove(form);
                            failure = new TimeoutException(form.Text + " stayed open after its answer; messages: " + string.Join(" | ", messages));
                            form.DialogResult = DialogResult.Cancel;
                        }
                        if (!form.Visible || !seen.Add(form))
                            continue;
                        if (form.GetType().Name == "MessageBoxForm")
                        {
                            messages.Add((string)Field(form, "msgbox_text"));
                            Button[] buttons = (Button[])Field(form, "buttons");
                            form.BeginInvoke((Action)buttons[messageButton >= 0 ? messageButton : (int)Field(form, "msgbox_default") >> 8].PerformClick);
                        }
                        else
                        {
                            answered[form] = DateTime.Now;
                            form.BeginInvoke((Action)delegate
                            {
                                try { answer(form); }
                                catch (Exception e) { failure = e; form.Close(); }
                            });
                        }
                    }
                };
                timer.Start();
                call();
            }
            if (failure != null)
                throw new InvalidOperationException("answering a dialog failed: " + failure.Message, failure);
            return messages;
        }

        private static object Field(Form form, string name)
        {
            return form.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }
    }
}
