using com.eldenix.www.biz;
using com.eldenix.www.tools;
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

        // An .xls of text cells, as the program writes them
        public static string WriteXls(string file, params string[][] rows)
        {
            Assert.True(NpoiOperateExcel.rowCreate(rows.Select(row => row.ToList()).ToList(), file, 1, 1, null));
            return file;
        }

        // Each row of a query, its columns joined with '|' (nulls empty, dates as yyyy-MM-dd HH:mm:ss)
        public static List<string> Rows(string dataBaseName, string sql)
        {
            System.Data.DataSet dataSet = new System.Data.DataSet();
            var conn = AccessOperateTool.getConnection(dataBaseName);
            Assert.True(AccessOperateTool.dataAdappterDataSet(sql, dataSet, "t", conn));
            AccessOperateTool.closeConnection(conn);
            return dataSet.Tables["t"].Rows.Cast<System.Data.DataRow>().Select(row => string.Join("|", row.ItemArray.Select(value =>
                value is DateTime date ? date.ToString("yyyy-MM-dd HH:mm:ss") : value is float f ? f.ToString(System.Globalization.CultureInfo.InvariantCulture) : value.ToString()))).ToList();
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }
    }
}
