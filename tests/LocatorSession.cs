/*
 * Builds Outlook Express identities as registry keys plus store folders under a per-session temp
 * directory, then starts the locator form and drives it through reflection. The constructor checks
 * HOME and clears the Identities key before anything else runs. Record and Recorded work as a
 * pair: a shell script placed first on PATH writes its arguments to a file, which Recorded polls
 * for. Answer pumps messages while a timer answers modal dialogs. Dispose closes the form,
 * restores PATH and removes the registry tree and the temp folder.
 */
namespace DBXLocator.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using Xunit;

    /// <summary>
    /// Test helper: sets up Outlook Express identities in the test run's own registry, starts the
    /// form as Program does, reaches its private members and answers the dialogs it opens.
    /// </summary>
    internal sealed class LocatorSession : IDisposable
    {
        // tests.runsettings gives the test host this HOME, so Mono's registry lives under it.
        private const string TestHome = "/tmp/dbxlocator-tests-home";

        /// <summary>
        /// A GUID in "N" format gives 32 hex digits with no dashes, so each session gets its own
        /// folder.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "dbxlocator-" + Guid.NewGuid().ToString("N"));
        public DBXFileLocator Form;
        /// <summary>
        /// Stays null until the first Record call; once set, it tells Dispose that PATH has to be
        /// restored.
        /// </summary>
        private string savedPath;

        public LocatorSession()
        {
            // The registry deletion on the next line must only touch the registry kept under the
            // test HOME.
            Assert.Equal(TestHome, Environment.GetEnvironmentVariable("HOME"));
            // Passing false means no exception is thrown when the key is absent; this clears
            // identities left over from earlier sessions.
            Registry.CurrentUser.DeleteSubKeyTree("Identities", false);
            Directory.CreateDirectory(Root);
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        }

        /// <summary>Registers an identity whose store folder holds files of the given sizes; returns the folder.</summary>
        public string AddIdentity(string name, string key, params object[] fileAndSize)
        {
            string folder = Path.Combine(Root, name);
            Directory.CreateDirectory(folder);
            // Arguments come in name and size pairs: ("Inbox.dbx", 1024, "Sent.dbx", 0) writes
            // 1024 zero bytes and an empty file.
            for (int i = 0; i < fileAndSize.Length; i += 2)
            {
                File.WriteAllBytes(Path.Combine(folder, (string)fileAndSize[i]), new byte[(int)fileAndSize[i + 1]]);
            }
            // CreateSubKey also opens an existing key, so reusing a key overwrites its Username
            // and Store Root.
            using (RegistryKey identity = Registry.CurrentUser.CreateSubKey(@"Identities\" + key))
            using (RegistryKey store = identity.CreateSubKey(@"Software\Microsoft\Outlook Express\5.0"))
            {
                identity.SetValue("Username", name);
                store.SetValue("Store Root", folder);
            }
            return folder;
        }

        /// <summary>Puts a program of that name first on PATH; it writes the arguments it gets to a file.</summary>
        public void Record(string program)
        {
            string bin = Path.Combine(this.Root, "bin");
            Directory.CreateDirectory(bin);
            // The script writes its arguments to a file named after itself plus ".args", replacing
            // any earlier output.
            File.WriteAllText(Path.Combine(bin, program), "#!/bin/sh\necho \"$@\" > \"$0.args\"\n");
            // Waiting for chmod makes sure the script is executable before anything can launch it.
            Process.Start("chmod", "+x \"" + Path.Combine(bin, program) + "\"").WaitForExit();
            // Only the first call saves PATH and prepends bin; later programs go into the same
            // directory.
            if (this.savedPath == null)
            {
                this.savedPath = Environment.GetEnvironmentVariable("PATH");
                Environment.SetEnvironmentVariable("PATH", bin + ":" + this.savedPath);
            }
        }

        /// <summary>Waits for the arguments the recorded program got, and takes them.</summary>
        public string Recorded(string program)
        {
            string args = Path.Combine(this.Root, "bin", program + ".args");
            DateTime end = DateTime.Now.AddSeconds(10);
            // Polls every 50 ms for up to 10 s; if the file never appears, ReadAllText throws
            // FileNotFoundException.
            while (!File.Exists(args) && DateTime.Now < end)
            {
                Thread.Sleep(50);
            }
            // The file can exist before the shell has finished writing it.
            Thread.Sleep(100);
            string text = File.ReadAllText(args).TrimEnd('\n');
            // Deleting the file makes the next call wait for a fresh run.
            File.Delete(args);
            return text;
        }

        public void Start()
        {
            this.Form = new DBXFileLocator();
            this.Form.Show();
            // Processes the messages that Show queued, such as Load.
            Application.DoEvents();
        }

        public T Get<T>(string field)
        {
            // A misspelled name gives a null FieldInfo and a NullReferenceException.
            return (T)typeof(DBXFileLocator).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this.Form);
        }

        public void Set(string field, object value)
        {
            typeof(DBXFileLocator).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(this.Form, value);
        }

        public void Call(string method, params object[] args)
        {
            typeof(DBXFileLocator).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this.Form, args);
        }

        public DataGridView Grid
        {
            get { return this.Get<DataGridView>("dataGridViewOSTFiles"); }
        }

        /// <summary>
        /// Runs the action, then pumps messages until the condition holds; every dialog opened
        /// meanwhile, on any thread, is answered. Returns the texts of those dialogs.
        /// </summary>
        public List<string> Answer(DialogResult answer, Action action, Func<bool> until = null)
        {
            List<string> texts = new List<string>();
            HashSet<Form> answered = new HashSet<Form>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // Add returns false for dialogs that were already handled, so each dialog is
                // recorded once while it is still closing. ToList takes a snapshot, because
                // OpenForms changes as dialogs close.
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && answered.Add(f)).ToList())
                {
                    // Uses the message text when the form has this field; otherwise falls back to
                    // the window caption.
                    FieldInfo message = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    texts.Add(message != null ? (string)message.GetValue(dialog) : dialog.Text);
                    // Posting to the dialog's own thread lets dialogs shown on other threads be
                    // answered. Setting DialogResult ends their modal loop.
                    dialog.BeginInvoke(new MethodInvoker(delegate { dialog.DialogResult = answer; }));
                }
            };
            timer.Start();
            try
            {
                action();
                DateTime end = DateTime.Now.AddSeconds(20);
                // When until is null, the loop does not run. Timing out after 20 s returns without
                // error.
                while (until != null && !until() && DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
            }
            finally
            {
                timer.Dispose();
            }
            return texts;
        }

        public void Dispose()
        {
            if (this.Form != null && !this.Form.IsDisposed)
            {
                // Any confirmation shown while the form closes is answered Yes.
                this.Answer(DialogResult.Yes, this.Form.Close);
            }
            if (this.savedPath != null)
            {
                Environment.SetEnvironmentVariable("PATH", this.savedPath);
            }
            Registry.CurrentUser.DeleteSubKeyTree("Identities", false);
            // The recursive delete also removes the identity folders and bin.
            Directory.Delete(this.Root, true);
        }
    }
}
