using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Jallavex.Tests
{
    /// <summary>
    /// Answers the modal dialogs and message boxes the code under test opens: each new modal form
    /// is recorded (name and caption) and handed to the action given for its name or caption, or
    /// else closed.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        public readonly List<string> Shown = new List<string>();
        private readonly Dictionary<string, Action<Form>> actions = new Dictionary<string, Action<Form>>();
        private readonly HashSet<Form> seen = new HashSet<Form>();
        private readonly Timer timer = new Timer { Interval = 150 };

        public Dialogs()
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!form.Modal || !form.Visible || !seen.Add(form)) continue;
                    Shown.Add((form.Name == "" ? form.GetType().Name : form.Name) + ": " + form.Text);
                    Action<Form> action;
                    if (actions.TryGetValue(form.Name, out action) || actions.TryGetValue(form.Text, out action)) action(form);
                    else form.Close();
                }
            };
            timer.Start();
        }

        /// <summary>What to do with the dialog of this name or caption.</summary>
        public Dialogs On(string nameOrCaption, Action<Form> action)
        {
            actions[nameOrCaption] = action;
            return this;
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        public static void Press(Form form, string buttonText)
        {
            All(form).OfType<Button>().First(b => b.Text.Replace("&", "") == buttonText || b.Name == buttonText).PerformClick();
        }

        private static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control inner in All(child)) yield return inner;
            }
        }

        /// <summary>Ticks every row of a path list dialog and presses OK.</summary>
        public static void PickAll(Form form)
        {
            foreach (DataGridViewRow row in Find<DataGridView>(form, "dgvList").Rows) row.Cells["Pick"].Value = true;
            Find<Button>(form, "cmdOK").PerformClick();
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
