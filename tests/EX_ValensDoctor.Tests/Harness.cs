using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ValensUnit;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EX_ValensDoctor.Tests
{
    /// <summary>
    /// The main window as Program.Main makes it, in a working folder of its own, with a stand-in
    /// unit on the serial line; it answers the dialogs that the program shows.
    /// </summary>
    public class Harness : IDisposable
    {
        /// <summary>
        /// One fixed path means only one unit can be on the line at a time.
        /// </summary>
        public const string PortLink = "/dev/ttyUSB0";
        /// <summary>
        /// Public is included, so the same flags find public and private fields and methods alike.
        /// </summary>
        const BindingFlags Hidden = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public ValensDoctor Form;
        public Unit Unit;
        public string Dir;
        public List<string> Messages = new List<string>();
        public List<string> DialogTexts = new List<string>();
        private FileDialog m_FileDialog;
        private string m_FileAnswer;

        /// <summary>
        /// A form is answered only once, and it stays in this set for the life of the harness.
        /// </summary>
        private readonly HashSet<Form> m_Answered = new HashSet<Form>();
        private readonly Thread m_Watcher;
        /// <summary>
        /// Set by Dispose on the test thread and read by the watcher.
        /// </summary>
        private volatile bool m_Done;

        static Harness()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }

        public Harness()
        {
            // The "N" format gives 32 hex digits with no dashes, so each harness gets a folder of
            // its own.
            Dir = Path.Combine(Path.GetTempPath(), "valens-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            // Relative paths the program writes to, such as Rollback_TX.bin, then land in Dir.
            Environment.CurrentDirectory = Dir;
            Unit = new Unit(true, PortLink, Path.Combine(Dir, "unit.flash"));
            // The unit starts before the window is built, so its link already exists.
            Unit.Start();
            Form = new ValensDoctor();
            Form.Show();
            // Lets the newly shown window handle its queued messages before the port is chosen.
            Application.DoEvents();
            Get<ToolStripComboBox>("ComSel").SelectedItem = PortLink;
            m_Watcher = new Thread(Watch);
            m_Watcher.IsBackground = true;
            m_Watcher.Start();
        }

        public T Get<T>(string Name)
        {
            // GetField gives null for a name that does not exist, so a misspelt name ends in a
            // NullReferenceException.
            return (T)typeof(ValensDoctor).GetField(Name, Hidden).GetValue(Form);
        }

        public string Text(string Name)
        {
            return Get<Control>(Name).Text;
        }

        /// <summary>
        /// Clicks a button, then lets through what the program's threads posted to the window.
        /// </summary>
        public void Click(string Name)
        {
            Get<Button>(Name).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Raises a control's event through its protected On... method, as a user's action would.
        /// </summary>
        public static void Raise(object Target, string Method, EventArgs Args)
        {
            // The method is looked up by the exact runtime type of Args; protected methods
            // inherited from base classes are found too.
            Target.GetType().GetMethod(Method, Hidden, null, new Type[] { Args.GetType() }, null).Invoke(Target, new object[] { Args });
        }

        public object Call(string Method, params object[] Args)
        {
            // Found by name only, so an overloaded method throws AmbiguousMatchException.
            return typeof(ValensDoctor).GetMethod(Method, Hidden).Invoke(Form, Args);
        }

        public bool WaitFor(Func<bool> Condition, int Seconds = 10)
        {
            DateTime End = DateTime.Now.AddSeconds(Seconds);
            // The condition is checked before any pumping, so a condition that already holds
            // returns true at once; otherwise the queue is pumped every 10 ms until the deadline.
            while (!Condition())
            {
                if (DateTime.Now > End)
                    return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        public string Message(int Index)
        {
            // Message boxes are kept in the order they appeared; if none has reached Index within
            // 30 seconds, the result is null.
            WaitFor(() => Messages.Count > Index, 30);
            lock (Messages)
                return Messages.Count > Index ? Messages[Index] : null;
        }

        /// <summary>
        /// Answers each dialog once on its own thread: a message box with OK, a file dialog
        /// as ChooseFile says; any other window has its labels read and its button pressed.
        /// </summary>
        private void Watch()
        {
            while (!m_Done)
            {
                Thread.Sleep(50);
                Form[] Open;
                try
                {
                    // Copying the list on this thread can fail while forms open or close; that
                    // round is skipped and the next one tries again.
                    Open = Application.OpenForms.Cast<Form>().ToArray();
                }
                catch (InvalidOperationException)
                {
                    continue;
                }
                // m_FileDialog is never cleared, so a chosen dialog is checked on every round.
                if (m_FileDialog != null)
                    AnswerFile();
                foreach (Form f in Open)
                {
                    // A form not yet visible or without a handle is not marked, so a later round
                    // catches it once it shows.
                    if (f == Form || !f.Visible || !f.IsHandleCreated || m_Answered.Contains(f))
                        continue;
                    m_Answered.Add(f);
                    // A form is taken as the program's message box when it has a msgbox_text
                    // field; setting DialogResult on the form's own thread closes it as a modal
                    // dialog.
                    FieldInfo Text = f.GetType().GetField("msgbox_text", Hidden);
                    if (Text != null)
                    {
                        lock (Messages)
                            Messages.Add((string)Text.GetValue(f));
                        f.BeginInvoke((MethodInvoker)delegate { f.DialogResult = DialogResult.OK; });
                    }
                    else if (f.GetType().DeclaringType != typeof(CommonDialog))
                    {
                        f.BeginInvoke((MethodInvoker)delegate
                        {
                            lock (DialogTexts)
                                foreach (Control c in All(f))
                                    if (c is Label)
                                        DialogTexts.Add(c.Text);
                            // All walks depth-first, so the first button in control order is
                            // pressed, on the dialog's thread.
                            All(f).OfType<Button>().First().PerformClick();
                        });
                    }
                }
            }
        }

        /// <summary>
        /// The next time Dialog shows, File is typed into it and its Save or Open button pressed,
        /// again every half second until it has closed.
        /// </summary>
        public void ChooseFile(FileDialog Dialog, string File)
        {
            Dialog.InitialDirectory = Path.GetDirectoryName(File);
            m_FileAnswer = File;
            // Set last, because the watcher starts answering as soon as this field is not null.
            m_FileDialog = Dialog;
        }

        private void AnswerFile()
        {
            FileDialog d = m_FileDialog;
            // Reads the window the file dialog shows through CommonDialog's private form field.
            Form f = (Form)typeof(CommonDialog).GetField("form", Hidden).GetValue(d);
            if (!f.Visible || !f.IsHandleCreated)
                return;
            Thread.Sleep(500);
            f.BeginInvoke((MethodInvoker)delegate
            {
                // Checked again on the dialog's own thread, since the dialog may have closed
                // during the wait.
                if (!f.Visible)
                    return;
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Hidden).GetValue(d)).Text = m_FileAnswer;
                ((Button)typeof(FileDialog).GetField("openSaveButton", Hidden).GetValue(d)).PerformClick();
            });
        }

        private static IEnumerable<Control> All(Control Parent)
        {
            // Depth-first: each control comes before its children.
            foreach (Control c in Parent.Controls)
            {
                yield return c;
                foreach (Control Child in All(c))
                    yield return Child;
            }
        }

        public void Dispose()
        {
            m_Done = true;
            // The watcher is joined first, so it cannot touch the window while it is being closed
            // and disposed.
            m_Watcher.Join();
            Form.Close();
            Form.Dispose();
            Unit.Stop();
            // Moves the working directory out of Dir so that the folder is not in use when it is
            // deleted.
            Environment.CurrentDirectory = Path.GetTempPath();
            Directory.Delete(Dir, true);
        }
    }
}
