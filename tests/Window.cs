/*
 * Drives the main window for tests: Window builds mainForm as Program does, shows it, and reaches
 * its private fields and methods by reflection. NewDatabase makes a fresh database file from
 * sample.sql, and Answering runs an action while a timer records and answers each dialog it opens.
 * The message loop must be pumped for the form's background work and dialogs to progress. Tests
 * run one at a time, as they share Application.OpenForms.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Data.Sqlite;
using SqlCeViewer2;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SqlCeEditor.Tests
{
    /// <summary>
    /// The main window as Program creates it, with its private parts reached by name.
    /// </summary>
    sealed class Window : IDisposable
    {
        public readonly mainForm Form;

        public Window(string database)
        {
            Form = new mainForm(database);
            Form.Show();
            WaitForRecentFiles();
        }

        public T Get<T>(string name)
        {
            return (T)Field(Form, name);
        }

        public object Call(string method, params object[] args)
        {
            // Parameter types come from each argument's GetType(), so a null argument cannot be
            // passed.
            return Form.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(Form, args);
        }

        public DataGridView Grid { get { return Get<DataGridView>("dataGrid"); } }

        public TreeNode Node(params string[] path)
        {
            // Starts at the root node; Single throws unless exactly one child bears each text in
            // the path.
            TreeNode node = Get<TreeView>("treeDb").Nodes[0];
            foreach (string text in path)
            {
                node = node.Nodes.Cast<TreeNode>().Single(n => n.Text == text);
            }
            return node;
        }

        public void Select(params string[] path)
        {
            Get<TreeView>("treeDb").SelectedNode = Node(path);
        }

        // the recent-files worker hands its menu items on through the message loop
        public void WaitForRecentFiles()
        {
            // At most 100 rounds of 20 ms, about two seconds, after which it goes on even if the
            // worker is still busy.
            for (int i = 0; i < 100 && Get<System.ComponentModel.BackgroundWorker>("backgroundWorker1").IsBusy; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            // Delivers what the worker posted as it finished.
            Application.DoEvents();
        }

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
        }

        public static object Field(object owner, string name)
        {
            // Finds only non-public instance fields; an unknown name makes GetField return null
            // and GetValue throw.
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// A new copy of stubs/sample.sql's database.
        /// </summary>
        public static string NewDatabase()
        {
            // A new name each time, so no test sees another's data; the file is not deleted here.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".sdf");
            // Without pooling the file is no longer held once the connection is disposed.
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + file + ";Pooling=False"))
            {
                connection.Open();
                new SqliteCommand(File.ReadAllText("sample.sql"), connection).ExecuteNonQuery();
            }
            return file;
        }

        /// <summary>
        /// Runs action; the dialogs that it opens are handed, in order, to answers, and those
        /// beyond them are closed. Returns each dialog's title and text.
        /// </summary>
        public static List<string> Answering(Action action, params Action<Form>[] answers)
        {
            List<string> shown = new List<string>();
            // Forms open before the action are never recorded or answered.
            HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // seen.Add is true only the first time, so each dialog is handled once; ToList
                // copies because answers change OpenForms.
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Visible && seen.Add(f)).ToList())
                {
                    FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    shown.Add(dialog.Text + ": " + (text != null ? text.GetValue(dialog) : String.Join(" ", dialog.Controls.Cast<Control>().Select(c => c.Text))));
                    // The first dialog gets answers[0]; with two answers, a third dialog is simply
                    // closed.
                    Action<Form> answer = shown.Count <= answers.Length ? answers[shown.Count - 1] : f => f.Close();
                    // outside the tick, so that a dialog opened by the answer is seen too
                    dialog.BeginInvoke(answer, dialog);
                }
            };
            timer.Start();
            try
            {
                // Ticks come through the message loop, so dialogs are answered only while the
                // action pumps messages, as a modal dialog does.
                action();
            }
            finally
            {
                timer.Stop();
            }
            return shown;
        }
    }
}
