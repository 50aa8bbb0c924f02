/*
 * Shared by every test in the desktop collection. The constructor finds the nearest parent folder
 * that holds dovecot, starts the server in a fresh temporary folder, puts the fake xdg-open first
 * on PATH, and waits until the UI thread is ready. Tests run code on that thread through Ui, poll
 * it with WaitFor, and reach controls by name and private fields by reflection. Start resets the
 * dialog settings for each test. Dispose stops the server and deletes the whole folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ObriTia.Tests
{
    /// <summary>
    /// xUnit creates one Desktop for all tests in this collection and runs those tests one at a
    /// time, so they never share the UI thread at once.
    /// </summary>
    [CollectionDefinition("desktop")]
    public class DesktopCollection : ICollectionFixture<Desktop>
    {
    }

    /// <summary>
    /// One UI thread for the whole run, the tests' dovecot on 127.0.0.1, and an xdg-open that only
    /// writes down what it was asked to open. Dialogs are answered from a timer on the UI thread.
    /// </summary>
    public sealed class Desktop : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "obritia-tests-" + Guid.NewGuid().ToString("N"));
        readonly string imapDir;
        /// <summary>
        /// Each dialog is handled once, even though the timer sees it again on every 50 ms tick
        /// while it stays open.
        /// </summary>
        readonly HashSet<Form> answered = new HashSet<Form>();
        /// <summary>
        /// A hidden control created on the UI thread, whose handle lets Invoke run delegates on
        /// that thread.
        /// </summary>
        Control invoker;

        /// <summary>What each dialog showed, in order: a message box's text, or the dialog's type name.</summary>
        public readonly List<string> Dialogs = new List<string>();

        /// <summary>How message boxes are answered.</summary>
        public DialogResult Answer = DialogResult.OK;

        /// <summary>The folder picked in a folder browser.</summary>
        public string FolderToPick;

        /// <summary>Handles a dialog of the program's own; return false to leave it to the default.</summary>
        public Func<Form, bool> OnDialog = form => false;

        public Desktop()
        {
            string tests = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(tests, "dovecot")))
            {
                // Climbs one parent at a time from the test binaries until a folder holding
                // dovecot is found. The trailing slash is trimmed first, because GetDirectoryName
                // of a path that ends in / only drops that slash.
                tests = Path.GetDirectoryName(tests.TrimEnd('/'));
            }
            imapDir = Path.Combine(Dir, "imap");
            Run("bash", Path.Combine(tests, "dovecot", "start.sh") + " " + imapDir);
            string bin = Path.Combine(Dir, "bin");
            Directory.CreateDirectory(bin);
            // The script appends its first argument and a newline to the file opened, so Opened
            // holds one line per call.
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" >> " + Path.Combine(Dir, "opened") + "\n");
            Run("chmod", "+x " + Path.Combine(bin, "xdg-open"));
            // Prepending bin means this process and every child started afterwards find this
            // xdg-open before any other.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));

            // The constructor blocks until invoker exists, so a Ui call from a test never finds it
            // null.
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                invoker = new Control();
                invoker.CreateControl();
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += delegate { AnswerDialogs(); };
                timer.Start();
                ready.Set();
                // File > Exit ends the message loop: the next test gets a new one.
                while (true)
                {
                    Application.Run();
                }
            });
            // WinForms dialogs need an STA thread, and a background thread does not keep the
            // process alive after the run.
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
        }

        public void Dispose()
        {
            Run("doveadm", "-c " + Path.Combine(imapDir, "dovecot.conf") + " stop");
            Directory.Delete(Dir, true);
        }

        static void Run(string file, string arguments)
        {
            using (Process process = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false }))
            {
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }
        }

        /// <summary>What the program asked xdg-open to open so far.</summary>
        public string Opened
        {
            get
            {
                string path = Path.Combine(Dir, "opened");
                return File.Exists(path) ? File.ReadAllText(path) : "";
            }
        }

        public T Ui<T>(Func<T> action)
        {
            // Invoke blocks until the delegate has run on the UI thread and rethrows any exception
            // it raised, so a failing Assert inside Ui fails the calling test.
            return (T)invoker.Invoke(action);
        }

        public void Ui(Action action)
        {
            invoker.Invoke(action);
        }

        public void WaitFor(Func<bool> condition, int seconds = 20)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // The condition runs on the UI thread each time, so it may read controls. Between
            // polls, 50 ms apart, that thread is left free, and the test fails once the limit, 20
            // seconds by default, has passed.
            while (!Ui(condition))
            {
                Assert.True(watch.Elapsed.TotalSeconds < seconds, "timed out waiting");
                Thread.Sleep(50);
            }
        }

        /// <summary>Starts the program's form as Program does, with the dialogs answered afresh.</summary>
        public Form1 Start(Func<Form, bool> onDialog = null)
        {
            // Per-test settings return to their defaults, and the process-wide certificate
            // callback is cleared, so a callback set earlier does not carry over.
            Dialogs.Clear();
            Answer = DialogResult.OK;
            OnDialog = onDialog ?? (form => false);
            ServicePointManager.ServerCertificateValidationCallback = null;
            return Ui(() =>
            {
                // The form is created and shown on the UI thread. Show is used instead of
                // ShowDialog, so Invoke returns the form at once.
                Form1 form = new Form1();
                form.Show();
                return form;
            });
        }

        /// <summary>Fills the sign-in page for the tests' user and presses Connect.</summary>
        public void SignIn(Form1 form, string password = "secret", string port = "1143", int security = 1)
        {
            Ui(() =>
            {
                Control<TextBox>(form, "textBoxServer").Text = "127.0.0.1";
                Control<TextBox>(form, "textBoxEmail").Text = "tester@example.com";
                Control<TextBox>(form, "textBoxPassword").Text = password;
                Control<ComboBox>(form, "comboBoxSecurity").SelectedIndex = security;
                Control<TextBox>(form, "textBoxPort").Text = port;
                Click(form, "buttonConnect");
            });
        }

        public static string Page(Form1 form)
        {
            AdvancedWizardControl.AdvancedWizard wizard = Control<AdvancedWizardControl.AdvancedWizard>(form, "wizard");
            return wizard.WizardPages[wizard.CurrentPageIndex].Name;
        }

        public void Close(Form1 form)
        {
            Ui(() => form.Dispose());
        }

        void AnswerDialogs()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                // Skips the main form, forms not yet visible and forms already handled. A form
                // first seen while hidden is tried again on a later tick.
                if (form is Form1 || !form.Visible || !answered.Add(form))
                {
                    continue;
                }
                form.BeginInvoke(new MethodInvoker(() => AnswerDialog(form)));
            }
        }

        void AnswerDialog(Form form)
        {
            if (OnDialog(form))
            {
                return;
            }
            // Field gives null when no class of the form declares owner, so a form without that
            // field that is not a message box falls to the last branch.
            object owner = Field(form, "owner");
            if (form.GetType().Name == "MessageBoxForm")
            {
                Dialogs.Add((string)Field(form, "msgbox_text"));
                // Setting DialogResult on a modal form closes it, and ShowDialog then returns
                // Answer.
                form.DialogResult = Answer;
            }
            else if (owner is FolderBrowserDialog)
            {
                Dialogs.Add("FolderBrowserDialog");
                // Start does not reset FolderToPick, so a folder set by an earlier test is still
                // picked here. With none set, the browser is cancelled.
                if (FolderToPick == null)
                {
                    ((Button)Field(owner, "cancelButton")).PerformClick();
                    return;
                }
                TreeView tree = (TreeView)Field(owner, "folderBrowserTreeView");
                tree.SelectedNode = FindFolder(tree.Nodes[0].Nodes, FolderToPick);
                ((Button)Field(owner, "okButton")).PerformClick();
            }
            else
            {
                Dialogs.Add(form.GetType().Name);
                Click(form, form is Paravit.EvaluationsDlg ? "buttonContinue" : "buttonOK");
            }
        }

        // Opens the browser's nodes down to the folder, as a user would, through "My Computer".
        static TreeNode FindFolder(TreeNodeCollection nodes, string path)
        {
            foreach (TreeNode node in nodes)
            {
                string real = (string)Field(node, "realPath");
                if (real == path)
                {
                    return node;
                }
                // A node is expanded when it is the MyComputer entry or a parent of the path. For
                // /tmp/x/backup, /tmp qualifies because /tmp/ is a prefix, but /tmpx does not. The
                // root / trims to an empty string, so its test becomes /, which any absolute path
                // starts with.
                if (real.StartsWith("MyComputer") || path.StartsWith(real.TrimEnd('/') + "/"))
                {
                    node.Expand();
                    TreeNode found = FindFolder(node.Nodes, path);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }

        public static object Field(object target, string name)
        {
            // GetField with NonPublic does not return private fields declared by base classes, so
            // each base type is asked in turn. The method gives null if no type declares the
            // field.
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                {
                    return field.GetValue(target);
                }
            }
            return null;
        }

        public static T Control<T>(Form form, string name) where T : Control
        {
            // The search descends into nested containers, and Single throws when the name matches
            // no control or several.
            return (T)form.Controls.Find(name, true).Single();
        }

        public static void Click(Form form, string name)
        {
            Control<Button>(form, name).PerformClick();
        }
    }
}
