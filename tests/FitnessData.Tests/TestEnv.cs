using com.eldenix.www.biz;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// The program keeps its state in statics and in the database files beside it: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FitnessData.Tests
{
    /// <summary>
    /// Shared set-up: fresh databases from the shipped scripts, logged in to the shipped batch, and a
    /// way to answer the modal windows a job opens.
    /// </summary>
    static class TestEnv
    {
        public static readonly string AccessDbFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "resources", "accessDb");

        // Drops the database files, so the next connection builds each one again from its .sql
        public static void FreshDatabases()
        {
            foreach (string file in Directory.GetFiles(AccessDbFolder, "*.mdb*"))
            {
                File.Delete(file);
            }
            GlobalData.LoginDataBaseName = "batch1";
            GlobalData.LoginDataBaseLabel = "默认批次";
        }

        public static string TempFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "fitness-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Runs action on this thread. Every form that opens meanwhile is handed once to onShown
        /// (from a timer, inside the modal loop that shows it); onShown closes it where needed.
        /// </summary>
        public static void OnShown(Action action, Action<Form> onShown)
        {
            HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(form => form.Visible && seen.Add(form)).ToList())
                {
                    onShown(form);
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
        }

        /// <summary>
        /// Runs action and returns the messages of the Alerts it showed, each closed with its OK.
        /// </summary>
        public static List<string> Alerts(Action action)
        {
            List<string> messages = new List<string>();
            OnShown(action, form =>
            {
                if (form is com.eldenix.www.forms.dialog.Alert)
                {
                    messages.Add(form.Controls.Find("messageLabel", true)[0].Text);
                    form.Close();
                }
            });
            return messages;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }
    }
}
