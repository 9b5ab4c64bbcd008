using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests {
    // Drives the modal windows a user would answer: message boxes, the save dialog and Dialog1.
    internal static class Ui {
        private static readonly FieldInfo MsgText = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic)
            .GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);

        static Ui() {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        }

        internal static T Show<T>(T form) where T : Form {
            form.Show();
            return form;
        }

        // Runs act; each modal window it opens is answered with the next of answers (OK when
        // they run out), the save dialog with Save. Returns what each window said.
        internal static List<string> Answer(Action act, params DialogResult[] answers) {
            var said = new List<string>();
            var done = new HashSet<Form>();
            int n = 0;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) => {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) {
                    if (!f.Modal || !done.Add(f)) continue;
                    if (f.Text == "Save As") {
                        said.Add(f.Text);
                        Find(f, "Save").PerformClick();
                        continue;
                    }
                    said.Add(f.GetType() == MsgText.DeclaringType ? (string)MsgText.GetValue(f) : f.GetType().Name);
                    f.DialogResult = n < answers.Length ? answers[n++] : DialogResult.OK;
                }
            };
            timer.Start();
            try {
                act();
            } finally {
                timer.Stop();
            }
            return said;
        }

        // Saves the table through the button and the save dialog; returns the file's lines.
        internal static string[] Save(SaveFileDialog dialog, Button button) {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".csv");
            dialog.FileName = path;
            Answer(button.PerformClick);
            string[] lines = File.ReadAllLines(path, System.Text.Encoding.Default);
            File.Delete(path);
            return lines;
        }

        private static Button Find(Control parent, string text) {
            foreach (Control c in parent.Controls) {
                var found = c is Button && c.Text == text ? (Button)c : Find(c, text);
                if (found != null) return found;
            }
            return null;
        }

        internal static string Digits(string text) {
            return new string(text.Where(char.IsDigit).ToArray());
        }

        internal static string[] Items(ComboBox box) {
            return box.Items.Cast<object>().Select(Convert.ToString).ToArray();
        }
    }
}
