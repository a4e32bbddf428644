/*
 * Drives the DBX locator's main form through xUnit facts, each in a LocatorSession that the using
 * block disposes. A fact adds identities with their store files, calls Start, works controls
 * fetched by field name and compares the message texts Answer returns. Copying is reached by
 * running workerThread directly, because the trial build's Save button and menu item stop at the
 * trial alert.
 */
namespace DBXLocator.Tests
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using PrinoVex.Gadgets;
    using Xunit;

    public class DBXFileLocatorTests
    {
        /// <summary>
        /// Finds the row whose Identity cell (index 3) and File Name cell (index 2) match; Single
        /// throws when none or several match, so a fact cannot give two identities the same name.
        /// </summary>
        private static DataGridViewRow Row(LocatorSession s, string identity, string file)
        {
            return s.Grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[3].Value == identity && (string)r.Cells[2].Value == file);
        }

        [Fact]
        public void Start_TitleCarriesVersionAndTrialWording_AndBuyIsShown()
        {
            using (LocatorSession s = new LocatorSession())
            {
                s.Start();
                // The expected title is the configured title, version and DEMOVERSION joined by
                // spaces; IsFullVersion answers false, so the trial suffix and the Buy item are
                // expected.
                Assert.Equal("PrinoVex DBX Locator 1.0 " + Messages.DEMOVERSION, s.Form.Text);
                Assert.True(s.Get<ToolStripMenuItem>("buyToolStripMenuItem").Visible);
            }
        }

        [Fact]
        public void Close_NoKeepsTheWindow_YesClosesIt()
        {
            using (LocatorSession s = new LocatorSession())
            {
                s.Start();
                // Closing the form asks once; answering No must leave it visible, and answering
                // Yes to the same question from Exit must close it.
                Assert.Equal(new[] { "Are you sure you want to close PrinoVex DBX Locator?" }, s.Answer(DialogResult.No, s.Form.Close));
                Assert.True(s.Form.Visible);
                s.Answer(DialogResult.Yes, s.Get<ToolStripMenuItem>("exitToolStripMenuItem").PerformClick);
                Assert.False(s.Form.Visible);
            }
        }

        [Fact]
        public void List_ShowsEachIdentitysFiles_AndSkipsAMissingFolder()
        {
            using (LocatorSession s = new LocatorSession())
            {
                // AddIdentity takes a name, a key, then file names paired with byte sizes, and
                // returns the identity's store folder.
                string main = s.AddIdentity("Main Identity", "{A1}", "Inbox.dbx", 3145728, "Folders.dbx", 1024);
                // The Lost identity's store folder is removed before Start, so listing must pass
                // over it and still show the other identities' three files.
                Directory.Delete(s.AddIdentity("Lost", "{B2}"));
                s.AddIdentity("Work", "{C3}", "Inbox.dbx", 10);
                s.Start();

                Assert.Equal(3, s.Grid.Rows.Count);
                Assert.Equal("Total Files found : 3", s.Get<Label>("labelMsg").Text);
                DataGridViewRow inbox = Row(s, "Main Identity", "Inbox.dbx");
                // Size is bytes over 1048576 with two decimals: 3145728 gives 3.00, and Work's 10
                // bytes give 0.00.
                Assert.Equal("3.00", inbox.Cells[4].Value);
                Assert.Equal("Open", inbox.Cells[7].Value);
                TagValue tag = (TagValue)inbox.Tag;
                Assert.Equal(main + "\\", tag.m_strPath);
                Assert.Equal("{A1}", tag.m_strIdKey, ignoreCase: true);
                Assert.Equal("0.00", Row(s, "Work", "Inbox.dbx").Cells[4].Value);
            }
        }

        [Fact]
        public void List_WithNoIdentities_SaysNoFilesFound_AndDisablesSaving()
        {
            using (LocatorSession s = new LocatorSession())
            {
                s.Start();
                Assert.Equal("No Files found", s.Get<Label>("labelMsg").Text);
                Assert.False(s.Get<Button>("btnPSTSave").Enabled);
                Assert.False(s.Get<Button>("btnSave").Enabled);
                Assert.False(s.Get<ToolStripMenuItem>("saveToolStripMenuItem").Enabled);
            }
        }

        [Fact]
        public void Save_InTheTrialBuild_ShowsTheTrialAlertAndStops()
        {
            using (LocatorSession s = new LocatorSession())
            {
                s.AddIdentity("Main Identity", "{A1}", "Inbox.dbx", 10);
                s.Start();
                // The Save button and the Save menu item each raise one DEMO_ALERT, answered OK,
                // and neither starts the worker.
                Assert.Equal(new[] { Messages.DEMO_ALERT, Messages.DEMO_ALERT }, s.Answer(DialogResult.OK, delegate
                {
                    s.Get<Button>("btnPSTSave").PerformClick();
                    s.Get<ToolStripMenuItem>("saveToolStripMenuItem").PerformClick();
                }));
                Assert.False(s.Get<BackgroundWorker>("workerThread").IsBusy);
            }
        }

        /// <summary>
        /// Gets past the trial check by setting m_DestinationPath and starting workerThread with
        /// the destination, answering alerts OK until done turns true, and returns their texts.
        /// </summary>
        private static string[] SaveThroughWorker(LocatorSession s, string destination)
        {
            BackgroundWorker worker = s.Get<BackgroundWorker>("workerThread");
            bool done = false;
            worker.RunWorkerCompleted += delegate { done = true; };
            s.Set("m_DestinationPath", destination);
            return s.Answer(DialogResult.OK, () => worker.RunWorkerAsync(destination), () => done).ToArray();
        }

        [Fact]
        public void Save_BehindTheCheck_CopiesEachCheckedFile_AndCountsFailedCopies()
        {
            using (LocatorSession s = new LocatorSession())
            {
                string main = s.AddIdentity("Main Identity", "{A1}", "Inbox.dbx", 100, "Folders.dbx", 200, "Sent.dbx", 50);
                s.AddIdentity("Work", "{C3}", "Inbox.dbx", 300);
                s.Start();
                // Rows start checked, so unchecking Folders.dbx leaves Main's Inbox and Sent and
                // Work's Inbox to save.
                Row(s, "Main Identity", "Folders.dbx").Cells[0].Value = false;
                // Sent.dbx is deleted after listing, so its copy fails and is the one error the
                // alert counts.
                File.Delete(Path.Combine(main, "Sent.dbx"));
                string destination = Path.Combine(s.Root, "dest");

                // The worker must leave the form's controls, the shown Save Path panel's among them, to
                // the UI thread, as .NET checks under a debugger.
                s.Get<Button>("btnSave").PerformClick();
                // Enabled only around the worker run, so any control touched off the UI thread
                // throws there; the finally resets the static switch for the other facts.
                Control.CheckForIllegalCrossThreadCalls = true;
                try
                {
                    Assert.Equal(new[] { "File(s) save to destination successfully with errors(1)" }, SaveThroughWorker(s, destination));
                }
                finally
                {
                    Control.CheckForIllegalCrossThreadCalls = false;
                }
                // The run makes one folder under the destination, named with the title and a dash;
                // each identity gets a subfolder and each copy is named identity, underscore, file
                // name.
                string saved = Directory.GetDirectories(destination).Single();
                Assert.StartsWith("PrinoVex DBX Locator-", Path.GetFileName(saved));
                Assert.Equal(100, new FileInfo(Path.Combine(saved, "Main Identity", "Main Identity_Inbox.dbx")).Length);
                Assert.Equal(300, new FileInfo(Path.Combine(saved, "Work", "Work_Inbox.dbx")).Length);
                Assert.Equal(2, Directory.GetFiles(saved, "*", SearchOption.AllDirectories).Length);
            }
        }

        [Fact]
        public void Save_BehindTheCheck_WithNothingChecked_AsksForFilesAndCopiesNothing()
        {
            using (LocatorSession s = new LocatorSession())
            {
                s.AddIdentity("Main Identity", "{A1}", "Inbox.dbx", 100);
                s.Start();
                Row(s, "Main Identity", "Inbox.dbx").Cells[0].Value = false;
                string destination = Path.Combine(s.Root, "dest");

                // With every row unchecked the worker only asks for files; GetFiles throws on an
                // absent folder, so the destination must exist and stay empty.
                Assert.Equal(new[] { "Please select the files to save." }, SaveThroughWorker(s, destination));
                Assert.Empty(Directory.GetFiles(destination, "*", SearchOption.AllDirectories));
            }
        }

        [Fact]
        public void Save_BehindTheCheck_WhenTheSaveFolderCannotBeMade_SaysWhyAndNotSuccess()
        {
            using (LocatorSession s = new LocatorSession())
            {
                s.AddIdentity("Main Identity", "{A1}", "Inbox.dbx", 100);
                s.Start();
                string destination = Path.Combine(s.Root, "not-a-folder");
                // A plain file at the destination path makes the save folder impossible to create;
                // the alert must name that path and not report success.
                File.WriteAllText(destination, "");

                string alert = SaveThroughWorker(s, destination).Single();
                Assert.DoesNotContain("successfully", alert);
                Assert.Contains(destination, alert);
            }
        }

        [Fact]
        public void DestinationPanel_SaveShowsIt_OkAndCancelHideIt()
        {
            using (LocatorSession s = new LocatorSession())
            {
                s.AddIdentity("Main Identity", "{A1}", "Inbox.dbx", 10);
                s.Start();
                GroupBox panel = s.Get<GroupBox>("groupBoxSavePath");
                Assert.False(panel.Visible);
                s.Get<Button>("btnSave").PerformClick();
                Assert.True(panel.Visible);
                // OK and the panel's own Cancel both hide it; Save is clicked again first so
                // Cancel is checked from the shown state.
                s.Get<Button>("btnOk").PerformClick();
                Assert.False(panel.Visible);
                s.Get<Button>("btnSave").PerformClick();
                s.Get<Button>("btnGropubxCancel").PerformClick();
                Assert.False(panel.Visible);
            }
        }

        [Fact]
        public void OpenFolder_FromTheLinkAndTheMenu_HandsTheRowsFileToExplorer()
        {
            using (LocatorSession s = new LocatorSession())
            {
                string main = s.AddIdentity("Main Identity", "{A1}", "Inbox.dbx", 10);
                string work = s.AddIdentity("Work", "{C3}", "Inbox.dbx", 10);
                // Explorer launches are recorded from here; Recorded gives the arguments of the
                // latest one.
                s.Record("explorer.exe");
                s.Start();
                DataGridView grid = s.Grid;

                int row = Row(s, "Work", "Inbox.dbx").Index;
                // CellMouseEnter is raised before each open because the menu item gets no row of
                // its own and works from the one last entered.
                s.Call("dataGridViewOSTFiles_CellMouseEnter", grid, new DataGridViewCellEventArgs(7, row));
                s.Call("dataGridViewOSTFiles_CellMouseClick", grid, new DataGridViewCellMouseEventArgs(7, row, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                // Explorer is given /select, with the store folder, backslash and file name, so it
                // opens the folder with that file selected.
                Assert.Equal("/select, " + work + "\\Inbox.dbx", s.Recorded("explorer.exe"));

                row = Row(s, "Main Identity", "Inbox.dbx").Index;
                s.Call("dataGridViewOSTFiles_CellMouseEnter", grid, new DataGridViewCellEventArgs(2, row));
                s.Get<ToolStripMenuItem>("openFolderToolStripMenuItem").PerformClick();
                Assert.Equal("/select, " + main + "\\Inbox.dbx", s.Recorded("explorer.exe"));
            }
        }

        [Fact]
        public void Buy_OpensTheBuyLinkInTheBrowser()
        {
            using (LocatorSession s = new LocatorSession())
            {
                s.Record("IEXPLORE.EXE");
                s.Start();
                s.Get<ToolStripMenuItem>("buyToolStripMenuItem").PerformClick();
                Assert.Equal("http://localhost/buy", s.Recorded("IEXPLORE.EXE"));
            }
        }

        [Fact]
        public void HelpContents_NamesTheHelpFileShippedBesideTheExe()
        {
            using (LocatorSession s = new LocatorSession())
            {
                s.Start();
                // CodeBase is turned into a local path to find the folder of the built form's
                // assembly, where the configured HelpFile must exist.
                string folder = Path.GetDirectoryName(new Uri(typeof(DBXFileLocator).Assembly.CodeBase).LocalPath);
                Assert.True(File.Exists(Path.Combine(folder, ConfigurationManager.HelpFile)));
            }
        }

        [Fact]
        public void AboutUs_ShowsTitleVersionAndWebsite()
        {
            using (LocatorSession s = new LocatorSession())
            {
                s.Start();
                string text = s.Answer(DialogResult.OK, s.Get<ToolStripMenuItem>("aboutUsToolStripMenuItem").PerformClick).Single();
                Assert.Contains("PrinoVex DBX Locator", text);
                Assert.Contains("1.0", text);
                Assert.Contains("http://localhost/", text);
            }
        }
    }
}
