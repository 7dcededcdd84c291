using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NorroRo.GUI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace NorroRo.Tests
{
    /// <summary>
    /// Runs the real DlgMain on one UI thread; jobs are started as a user starts them, and queued
    /// handlers answer the modal dialogs (DlgEdit, message boxes) that the job opens.
    /// </summary>
    public sealed class Gui : IDisposable
    {
        private static Control marshal;
        private static readonly Queue<Func<Form, bool>> answers = new Queue<Func<Form, bool>>();
        public static readonly List<string> Messages = new List<string>();
        public readonly DlgMain Main;

        private static void Start()
        {
            if (marshal != null)
                return;
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                marshal = new Control();
                IntPtr handle = marshal.Handle;
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) => AnswerOpenDialog();
                timer.Start();
                ready.Set();
                Application.Run();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
        }

        public Gui()
        {
            Start();
            answers.Clear();
            Messages.Clear();
            Main = OnUi(() => { DlgMain main = new DlgMain(); main.Show(); return main; });
        }

        public static T OnUi<T>(Func<T> f)
        {
            return (T)marshal.Invoke(f);
        }

        public static void OnUi(Action a)
        {
            marshal.Invoke(a);
        }

        /// <summary>queues a handler for the next modal dialog; it returns true once it has closed the dialog</summary>
        public static void Answer(Func<Form, bool> handler)
        {
            lock (answers)
                answers.Enqueue(handler);
        }

        /// <summary>answers the next message box with OK (Yes for a question) and records its text</summary>
        public static void AnswerMessage()
        {
            Answer(f =>
            {
                Messages.Add(MessageText(f));
                FieldInfo buttons = f.GetType().GetField("msgbox_buttons", BindingFlags.NonPublic | BindingFlags.Instance);
                string kind = buttons != null ? buttons.GetValue(f).ToString() : "";
                f.DialogResult = kind.StartsWith("YesNo") ? DialogResult.Yes : DialogResult.OK;
                return true;
            });
        }

        /// <summary>answers the next DlgEdit: edit its content (the user control's group box), then OK</summary>
        public static void Edit(Action<Control> edit)
        {
            Answer(f =>
            {
                if (!(f is DlgEdit))
                {
                    // a message in its place is recorded and closed
                    Messages.Add(MessageText(f));
                    f.DialogResult = DialogResult.Cancel;
                    return false;
                }
                edit(f.Controls[2].Controls[0].Controls[0]);
                f.DialogResult = DialogResult.OK;
                return true;
            });
        }

        /// <summary>answers the next open or save dialog with this file, as a user types its name and presses the button</summary>
        public static void ChooseFile(string path)
        {
            Answer(f =>
            {
                Control[] all = Descendants(f).ToArray();
                all.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown && c.GetType() == typeof(ComboBox)).Text = path;
                all.OfType<Button>().First(b => b.DialogResult == DialogResult.None && b.Enabled && (b.Text.Contains("Open") || b.Text.Contains("Save"))).PerformClick();
                return true;
            });
        }

        private static IEnumerable<Control> Descendants(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Descendants(x)));
        }

        public static string MessageText(Form f)
        {
            FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return text != null ? (string)text.GetValue(f) : f.Text;
        }

        private static void AnswerOpenDialog()
        {
            Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
            if (dialog == null || dialog is DlgProgress)
                return;
            Func<Form, bool> handler;
            lock (answers)
            {
                if (answers.Count == 0)
                {
                    // an unexpected dialog is recorded and closed, so the test fails instead of hanging
                    Messages.Add(MessageText(dialog));
                    dialog.DialogResult = DialogResult.Cancel;
                    return;
                }
                handler = answers.Peek();
            }
            bool done;
            try
            {
                done = handler(dialog);
            }
            catch (Exception ex)
            {
                // a failing handler is recorded, and the dialog closed, so the test fails instead of hanging
                Messages.Add(ex.ToString());
                dialog.DialogResult = DialogResult.Cancel;
                done = true;
            }
            if (done)
                lock (answers)
                    answers.Dequeue();
        }

        /// <summary>clicks the menu item with this field name, as a user does</summary>
        public void Click(string menuItem)
        {
            OnUi(() => Field<ToolStripMenuItem>(menuItem).PerformClick());
        }

        public T Field<T>(string name)
        {
            return (T)typeof(DlgMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Main);
        }

        /// <summary>double-clicks the tree node with this name, as a user does</summary>
        public void DoubleClickNode(string name)
        {
            OnUi(() =>
            {
                TreeView tree = Field<TreeView>("treeViewConfiguration");
                TreeNode node = tree.Nodes.Find(name, true).Single();
                typeof(DlgMain).GetMethod("treeViewConfiguration_NodeMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(Main, new object[] { tree, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 2, 0, 0) });
            });
        }

        /// <summary>the content of the right panel</summary>
        public Control Panel
        {
            get { return OnUi(() => Field<SplitContainer>("splitContainerConfiguration").Panel2); }
        }

        /// <summary>the text of the single value (or grid, or radio) that a read job shows</summary>
        public Control Shown
        {
            get { return OnUi(() => Panel.Controls[0].Controls[0].Controls[0]); }
        }

        /// <summary>the table that a job shows in the right panel</summary>
        public DataGridView Grid
        {
            get { return OnUi(() => (DataGridView)Panel.Controls.OfType<UserControl>().First().Controls[0].Controls[0]); }
        }

        /// <summary>the shown table's cells as text, a row each</summary>
        public string[][] Cells
        {
            get { return OnUi(() => Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value == null ? "" : c.Value.ToString()).ToArray()).ToArray()); }
        }

        /// <summary>the shown table's rows, their cells joined by "|"</summary>
        public string[] Rows
        {
            get { return Cells.Select(r => string.Join("|", r)).ToArray(); }
        }

        public void Dispose()
        {
            OnUi(() => { Main.Close(); Main.Dispose(); });
            answers.Clear();
        }
    }
}
