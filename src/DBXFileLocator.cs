/*
 * Lists, in a grid, the files that each identity reported by OEFileEngine keeps in its store
 * folder, and copies the checked ones into a new time-stamped folder. On load, PopulateGrid asks
 * the engine for the identities, and addToDataGrid adds one row per file. Each row is tagged with
 * a TagValue that holds the folder and the identity key, and the file's full path is recorded in
 * m_objFileList. A save starts in btnPSTSave_Click, which asks for a folder and hands it to
 * workerThread. DoWork then calls SaveToDestination, which reads the checked rows back and copies
 * them, and RunWorkerCompleted reports how many were not copied. The grid's mouse handlers record
 * the hovered cell, so the Open link and the context menu can show a file in Explorer through
 * OpenFileLocationEvent.
 */
namespace DBXLocator
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;
    using TORTEZA.PrinoVex.Recovery.OutlookExpress;
    using log4net;
    using log4net.Config;
   
    using Microsoft.VisualBasic;
    using PrinoVex.Gadgets;
    
    /// <summary>
    /// Class containing the functions to Load and save the Identities.
    /// </summary>
    public partial class DBXFileLocator : Form
    {
        /// <summary>
        /// Variable declared for logging
        /// </summary>
        private ILog m_CLogFile;

        private String m_strDestinationPath;

        /// <summary>
        /// Variable to show list of pst files
        /// </summary>
        private ArrayList m_objFileList;

        /// <summary>
        /// Collection of file identities to show list of identities of users.
        /// </summary>
        private ArrayList m_objFileIdentityList;

        /// <summary>
        /// Stores associated table ID Key for each identity.
        /// </summary>
        private ArrayList m_objFileIDList;

        /// <summary>
        /// Folder chosen in the Browser dialog for the current save. It is set by btnPSTSave_Click
        /// before the worker starts and checked by workerThread_RunWorkerCompleted, which shows no
        /// message when it is null or empty.
        /// </summary>
        private String m_DestinationPath = "";

        /// <summary>
        /// True when the last save copied nothing, because no row was checked or an exception ended
        /// SaveToDestination. btnPSTSave_Click resets it to false before each run, and
        /// workerThread_RunWorkerCompleted skips its message while it is true.
        /// </summary>
        private Boolean m_EmptyList = false;

        /// <summary>
        /// Result of the last save run: the number of checked files that SaveToDestination did not
        /// copy. workerThread_DoWork writes it after the copy, and it is shown as the error count
        /// when the worker completes.
        /// </summary>
        private int FileCount = 0;

        /// <summary>
        /// Total mouse over row
        /// </summary>
        private int m_intCurrentMouseOverRow = -1;

        /// <summary>
        /// Total mouse over column
        /// </summary>
        private int m_intCurrentMouseOverClmn = -1;

        /// <summary>
        /// Holds the designer components that Dispose releases.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.MenuStrip menuStripOSTLocator;
        private System.Windows.Forms.ToolStripMenuItem actionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutUsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        /// <summary>
        /// Grid of found files. Rows from addToDataGrid carry a TagValue in Tag, and the rows are
        /// the source of the selection for a save.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridViewOSTFiles;
        private System.Windows.Forms.GroupBox groupBoxSavePath;
        private System.Windows.Forms.TextBox tbxDestinationPath;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.ToolStripMenuItem helpContentsToolStripMenuItem;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel pnlGropupbx;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnPSTSave;
        private System.Windows.Forms.Button btnPSTCancel;
        private System.Windows.Forms.Button btnGropubxCancel;
        private System.Windows.Forms.Label labelMsg;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Runs the save off the UI thread. btnPSTSave_Click starts it with the destination folder
        /// as its argument.
        /// </summary>
        private System.ComponentModel.BackgroundWorker workerThread;
        private System.Windows.Forms.ToolStripMenuItem buyToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem openFolderToolStripMenuItem;
        /// <summary>
        /// addToDataGrid fills cells in this order: checkbox, image, file name, user name, size,
        /// creation date, last access date and the text "Open". getListOfSelectedFiles reads cells
        /// 0, 2 and 3, and dataGridViewOSTFiles_CellMouseClick treats column 7 as the open link.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn CheckBoxClmn;
        private System.Windows.Forms.DataGridViewImageColumn img;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnProfileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileSize;
        private System.Windows.Forms.DataGridViewTextBoxColumn CreationTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn LastAccessTime;
        private System.Windows.Forms.DataGridViewLinkColumn OpenFolder;

        /// <summary>
        /// Feature To Show file location in Shell Dialogue
        /// </summary>
        public delegate void OpenFileLocation();

        /// <summary>
        /// Signature that SetEnableStatus uses to call itself back on the UI thread when it is
        /// reached from the worker thread.
        /// </summary>
        public delegate void setControlStatusDel(bool p_objStatus);

        /// <summary>
        /// Feature To Show file location in Shell Dialogue
        /// </summary>
        public event OpenFileLocation OpenFileLocationEvent;

        /// <summary>
        /// Shows the splash form for two seconds and then closes it. Thread.Sleep blocks the
        /// calling thread, so when this runs from the constructor the main form is not finished
        /// until the pause ends. Any failure is only logged, so startup goes on without the splash.
        /// </summary>
        private void doSplash()
        {
            try
            {
                splash sp = new splash();
                sp.Show();
                sp.Opacity = 1;
                sp.Update();
                System.Threading.Thread.Sleep(2000);
                sp.Close();
            }
            catch (Exception e)
            {
                m_CLogFile.Error(e.Message);
                m_CLogFile.Error(e.Source);
                m_CLogFile.Error(e.StackTrace);
            }
        }

        /// <summary>
        /// Method will initialize the variables with default value.
        /// </summary>
        public DBXFileLocator()
        {
            this.InitializeComponent();
            // The logger has to be assigned before doSplash below, because its catch block writes
            // to it.
            this.m_CLogFile = LogManager.GetLogger(" ");
            XmlConfigurator.Configure();
           
            // Routes the grid's Open link and the context-menu item to openFileLocation; the
            // handlers that raise the event still check it for null.
            OpenFileLocationEvent += new OpenFileLocation(openFileLocation);

            ConfigurationManager.ReadConfigFile();
            this.doSplash();
            // The lists are created here, before the Load event runs PopulateGrid, which adds to
            // them.
            this.m_objFileList = new ArrayList();
            this.m_objFileIdentityList = new ArrayList();
            this.m_objFileIDList = new ArrayList();
        }

        /// <summary>
        /// Method is call on the load event of form.
        /// All the default customization are applie on this method.
        /// </summary>
        /// <param name="sender">Object of the Class DBXFileLocator.</param>
        /// <param name="e">Event argument.</param>
        private void PSTFileLocator_Load(object sender, EventArgs e)
        {

            try
            {
                // The version check decides both the title suffix and whether the buy menu item
                // shows. The same check in btnPSTSave_Click stops saving in the demo version.
                if (Util.IsFullVersion())
                {
                    Text = ConfigurationManager.Title + " " + ConfigurationManager.AppVersion + " " + Messages.FULLVERSION;
                    this.buyToolStripMenuItem.Visible = false;
                }
                else
                {
                    Text = ConfigurationManager.Title + " " + ConfigurationManager.AppVersion + " " + Messages.DEMOVERSION;
                    this.buyToolStripMenuItem.Visible = true;
                }

                // Any exception while filling the grid is logged and the form still opens,
                // possibly with a partial list.
                this.PopulateGrid();
            }
            catch (Exception ex)
            {
                m_CLogFile.Error(ex.Message);
                m_CLogFile.Error(ex.Source);
                m_CLogFile.Error(ex.StackTrace);
            }
        }

        /// <summary>
        /// Method will fill the grid with the store files of each identity of the current user.
        /// </summary>
        private void PopulateGrid()
        {
            // Each identity adds one row per file in its store folder. An identity whose folder
            // cannot be read adds nothing, because addToDataGrid logs and swallows the error.
            OEFileEngine engine = new OEFileEngine();
            foreach (OEFileEngine.Identities identity in engine.GetIdentities())
            {
                this.addToDataGrid(identity);
            }

            // With no rows, the Save button, the Save panel button and the Save menu item are
            // disabled, so no save can be started from those controls.
            if (this.dataGridViewOSTFiles.Rows.Count == 0)
            {
                this.labelMsg.Text = "No Files found";
                this.btnPSTSave.Enabled = false;
                this.btnSave.Enabled = false;
                this.saveToolStripMenuItem.Enabled = false;
            }
            else
            {
                this.labelMsg.Text = "Total Files found : " + this.dataGridViewOSTFiles.Rows.Count;
            }
        }

        /// <summary>
        /// Adds a grid row for every file directly inside the identity's store folder, with no
        /// filter on extension and no subfolders. Each row gets a TagValue holding the folder and
        /// identity key, which getListOfSelectedFiles and openFileLocation read back later. The
        /// file's full path goes to m_objFileList and the identity object to m_objFileIDList, one
        /// entry per file.
        /// </summary>
        private void addToDataGrid(OEFileEngine.Identities f_objIdentity)
        {
            m_CLogFile.Debug("IN : Fun addToDataGrid()");
            string[] values = null;
            try
            {
                 // Throws if the folder is missing or cannot be read; the outer catch then logs it
                 // and this identity adds no rows.
                 values=Directory.GetFiles(f_objIdentity.m_strStoredRootPath);
                
                // A failure partway through the files is logged here, and the rows already added
                // stay in the grid.
                try
                {
                    foreach (string strFile in values)
                    {
                        FileInfo fi = new FileInfo(strFile);
                        // Size in megabytes: a 3,145,728 byte file gives 3145728 / 1048576 = 3,
                        // which the F2 format shows as "3.00".
                        float size = fi.Length / (1024f * 1024f);
                        // Values follow the column order. The checkbox starts as the string
                        // "True", the image is empty, then come the name, the identity's user name
                        // and the size. The dates are written as day/month/year without zero
                        // padding, and the row ends with the link text "Open".
                        string[] row = { true.ToString(), null, fi.Name, f_objIdentity.m_strUserName, size.ToString("F2"), (fi.CreationTime.Day + "/" + fi.CreationTime.Month + "/" + fi.CreationTime.Year), (fi.LastAccessTime.Day + "/" + fi.LastAccessTime.Month + "/" + fi.LastAccessTime.Year), "Open" };
                        int nIndex = dataGridViewOSTFiles.Rows.Add(row);

                        // Only a valid index gets a Tag, but the path and the identity are added
                        // to the lists either way.
                        if (nIndex != -1)
                        {
                            TagValue t = new TagValue();
                            DataGridViewRow r = dataGridViewOSTFiles.Rows[nIndex];

                            t.m_strPath = f_objIdentity.m_strStoredRootPath;
                            t.m_strIdKey = f_objIdentity.m_strIDKey;
                            r.Tag = t;
                        }
                        // Full paths are kept so that SaveToDestination and openFileLocation can
                        // match a grid row to its file by name.
                        this.m_objFileList.Add(fi.FullName);
                        this.m_objFileIDList.Add(f_objIdentity);
                    }

                }
                catch (Exception exc)
                {
                    m_CLogFile.Error(exc.Message);
                    m_CLogFile.Error(exc.Source);
                    m_CLogFile.Error(exc.StackTrace);
                }
            }
            catch (Exception ex)
            {
                m_CLogFile.Error(ex.Message);
                m_CLogFile.Error(ex.Source);
                m_CLogFile.Error(ex.StackTrace);
            }
            m_CLogFile.Debug("OUT : Fun addToDataGrid()");
        }

        /// <summary>
        /// Another way to list files: it collects .PST files through GetPstFiles, stores them as
        /// m_objFileList and redraws the grid with DisplayFiles. The list is replaced, not appended
        /// to, so entries added earlier by addToDataGrid are dropped.
        /// </summary>
        private void locatePSTFiles()
        {
            ArrayList ostFiles = null;
            try
            {
                ostFiles = new ArrayList();
                this.GetPstFiles (ref ostFiles);
               
                this.m_objFileList = ostFiles;
                this.DisplayFiles(ref ostFiles);
            }
            catch (Exception e)
            {
                this.m_CLogFile.Error(e.Message);
                this.m_CLogFile.Error(e.Source);
                this.m_CLogFile.Error(e.StackTrace);
            }
        }

        /// <summary>
        /// Method will Populate the file identities list on the grid.
        /// </summary>
        /// <param name="f_objOSTFileList">Out PST file list.</param>
        private void DisplayFiles(ref ArrayList f_objOSTFileList)
        {
            FileInfo currentFile = null;
            
            try
            {
                // Clears the grid first, so rows from earlier calls never stay beside the new
                // list.
                this.dataGridViewOSTFiles.Rows.Clear();
                // An empty list disables the same save controls that PopulateGrid disables.
                if (f_objOSTFileList.Count == 0)
                {
                    this.labelMsg.Text = "No Files found"; 
                    this.btnPSTSave.Enabled =false; 
                    this.btnSave.Enabled = false;
                    this.saveToolStripMenuItem.Enabled = false;
                }
                else
                {
                    this.labelMsg.Text = "Total Files found : " + f_objOSTFileList.Count;

                    foreach (String strFile in f_objOSTFileList)
                    {
                        currentFile = new FileInfo(strFile);                    
                        // Size in gigabytes with default formatting: 1,073,741,824 bytes gives
                        // "1", and smaller files show a fraction with no fixed number of decimals.
                        float size = (currentFile.Length/(1024f*1024f*1024f));

                        // Rows made here carry five values and no TagValue in Tag.
                        string[] row = { true.ToString(), currentFile.Name, size.ToString(), (currentFile.CreationTime.Day + "/" + currentFile.CreationTime.Month + "/" + currentFile.CreationTime.Year), (currentFile.LastAccessTime.Day + "/" + currentFile.LastAccessTime.Month + "/" + currentFile.LastAccessTime.Year) };
                        this.dataGridViewOSTFiles.Rows.Add(row);
                    }
                }
            }
            catch (Exception ex)
            {
                this.m_CLogFile.Error(ex.Message);
                this.m_CLogFile.Error(ex.Source);
                this.m_CLogFile.Error(ex.StackTrace);
            }
        }

        /// <summary>
        /// Mehtod Will get the PST files Path.
        /// </summary>
        /// <param name="p_objOSTFileList">Out PST File List.</param>
        private void GetPstFiles(ref ArrayList p_objOSTFileList)
        {
            string strAppPath = null;
            DirectoryInfo parentDir = null;
            FileInfo[] arrFilesList=null;
           
            try
            {
                // Collects the full path of each file in the parent folder of strAppPath whose
                // extension is .pst in any letter case. Errors are logged, and the list keeps
                // whatever was added before the error.
                parentDir = Directory.GetParent(strAppPath);
                arrFilesList = parentDir.GetFiles();

                foreach (FileInfo currentFile in arrFilesList)
                {
                    // ToUpper makes the match case-insensitive, so .pst, .Pst and .PST all pass.
                    if (currentFile.Extension.ToUpper().Equals(".PST"))
                    {
                        p_objOSTFileList.Add(currentFile.FullName);
                    }
                }
            }
            catch (Exception e)
            {
                this.m_CLogFile.Error(e.Message);
                this.m_CLogFile.Error(e.Source);
                this.m_CLogFile.Error(e.StackTrace);
            }
        }

        /// <summary>
        /// Asks the user to confirm before the form closes; answering No sets Cancel and keeps the
        /// form open.
        /// </summary>
        private void OSTFileLocator_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (DialogResult.No == Util.ShowAlert(ConfigurationManager.Title + ConfigurationManager.AppVersion, 
                    "Are you sure you want to close PrinoVex DBX Locator?", Choice.YESNO))
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                this.m_CLogFile.Error(ex.Message);
                this.m_CLogFile.Error(ex.Source);
                this.m_CLogFile.Error(ex.StackTrace);
            }
        }

        /// <summary>
        /// Close raises FormClosing, so the confirmation handled there still applies.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                this.m_CLogFile.Error(ex.Message);
                this.m_CLogFile.Error(ex.Source);
                this.m_CLogFile.Error(ex.StackTrace);
            }
        }

        private void aboutUsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Util.ShowAboutUs(ConfigurationManager.Title, ConfigurationManager.AppVersion, ConfigurationManager.Website);
            }
            catch (Exception ex)
            {
                this.m_CLogFile.Error(ex.Message);
                this.m_CLogFile.Error(ex.Source);
                this.m_CLogFile.Error(ex.StackTrace);
            }
        }

        /// <summary>
        /// Method to save the selected files to selected location.
        /// </summary>
        /// <param name="sender">Object of class OSTFileLocator.</param>
        /// <param name="e">Event Argument</param>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shares btnPSTSave_Click, so the demo check and the folder dialog apply to the menu
            // item too.
            this.btnPSTSave_Click(sender, e);
        }

        /// <summary>
        /// Lets the user pick a folder into tbxDestinationPath; a cancelled dialog leaves the text
        /// as it was.
        /// </summary>
        private void FolderPathBrowser()
        {
            try
            {
                FolderBrowserDialog fb = new FolderBrowserDialog();
                DialogResult result = fb.ShowDialog();
                if (result == DialogResult.OK)
                {
                    this.tbxDestinationPath.Text = fb.SelectedPath;
                }
            }
            catch (Exception ex)
            {
                this.m_CLogFile.Error(ex.Message);
                this.m_CLogFile.Error(ex.Source);
                this.m_CLogFile.Error(ex.StackTrace);
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            this.FolderPathBrowser();
        }

        /// <summary>
        /// Only reveals the panel with the path box and the Browse button; this handler starts no
        /// copy.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                
                this.groupBoxSavePath.Visible = true;
            }
            catch (Exception ex)
            {
                m_CLogFile.Error(ex.Message);
                m_CLogFile.Error(ex.Source);
                m_CLogFile.Error(ex.StackTrace);
            }
        }

        /// <summary>
        /// Runs on the worker thread. It builds a new folder under destinationPath, named after the
        /// title and the current time, and copies each checked file into a subfolder named after
        /// its identity. On return, p_intCpyCount holds the number of checked files that were not
        /// copied. It starts at the selection count and drops by one for each successful copy, so 3
        /// checked with 2 copied leaves 1. The result is true once the copy loop ends, whatever the
        /// count. It is false for an empty path, an empty selection, or an exception before the
        /// loop finishes.
        /// </summary>
        private bool SaveToDestination( ref int p_intCpyCount,String destinationPath)
        {
            ArrayList selectedFiles = null;
            string destInfo = null;
            bool blSaveStatus = false;
           
          
            try
            {
                DateTime time = DateTime.Now;
                destInfo = destinationPath;

                // This clears a text box on the form. SaveToDestination runs from
                // workerThread_DoWork, so the text box is cleared on the UI thread that created it.
                this.Invoke(new MethodInvoker(delegate { tbxDestinationPath.Text = null; }));

                // An empty path ends the run without creating anything or showing an alert.
                // workerThread_RunWorkerCompleted then stays silent too, because m_DestinationPath
                // holds the same empty text.
                if (!string.IsNullOrEmpty(destInfo))
                {
                    // The separator is added only when it is missing, so "D:\Out" and "D:\Out\"
                    // give the same parent folder.
                    if (!destInfo.EndsWith("\\"))
                    {
                        destInfo += "\\";
                    }

                    // Time parts are not zero padded, so a time of 9:05:07 ends the folder name
                    // with _9_5_7.
                    destInfo += ConfigurationManager.Title+ "-" +time.Year+"_"+ time.Month +"_"+ time.Day +"_"+time.Hour+"_"+time.Minute+"_"+time.Second;
                    // Create the new salvage directory
                    Directory.CreateDirectory(destInfo);
                    selectedFiles = new ArrayList();
                   
                    // The selection is read after the folder is made, so an empty selection still
                    // leaves an empty time-stamped folder behind.
                    this.getListOfSelectedFiles(ref selectedFiles);
                    
                    try
                    {
                        // Setting m_EmptyList here makes RunWorkerCompleted skip its message,
                        // since this alert has already told the user.
                        if (selectedFiles.Count == 0)
                        {
                            Util.ShowAlert(ConfigurationManager.Title + ConfigurationManager.AppVersion, "Please select the files to save.");
                            blSaveStatus = false;
                            m_EmptyList = true;                      
                        }
                        else
                        {
                            // Counts down from here. Whatever is left is the number of selected
                            // files that found no matching path or failed to copy.
                            p_intCpyCount = selectedFiles.Count; 

                            foreach (File_Identity f_objFileID in selectedFiles)
                            {
                                try
                                {
                                    // Matches the selection to m_objFileList by bare file name
                                    // only. The source path is rebuilt from the row's stored
                                    // folder, so two identities with a file of the same name each
                                    // copy from their own folder.
                                    foreach (String strFile in this.m_objFileList)
                                    {
                                        FileInfo fileInfo = new FileInfo(strFile);
                                        if (fileInfo.Name.Equals(f_objFileID.m_strFileName))
                                        {
                                            try
                                            {

                                                // Each identity gets its own subfolder, created on
                                                // first use and reused for its later files.
                                                String filePath = destInfo + "\\" + f_objFileID.m_strIdentity;
                                                m_CLogFile.Debug("Path :" + filePath);
                                                if (!Directory.Exists(filePath))
                                                {
                                                    Directory.CreateDirectory(filePath);
                                                }


                                                // The source is the stored folder joined directly to
                                                // the name, so m_strPath must end with a separator
                                                // for the path to resolve. The copy is prefixed with
                                                // the identity name, so file F of identity U becomes
                                                // U_F. File.Copy does not overwrite, so an existing
                                                // target throws.
                                                File.Copy(f_objFileID.m_strPath + fileInfo.Name, filePath + "//" + f_objFileID.m_strIdentity + "_" + fileInfo.Name);
                                                m_CLogFile.Debug(f_objFileID.m_strPath + fileInfo.Name);
                                                p_intCpyCount = p_intCpyCount - 1; 
                                                // break stops the scan after the first successful
                                                // copy. A failed copy is logged, and the scan goes
                                                // on to later entries with the same name.
                                                break;
                                            }
                                            catch (Exception exc)
                                            {
                                                m_CLogFile.Error(exc.Message);
                                                m_CLogFile.Error(exc.Source);
                                                m_CLogFile.Error(exc.StackTrace);
                                            }
                                        }
                                    }
                                }
                                catch (Exception exc)
                                {
                                    m_CLogFile.Error(exc.Message);
                                    m_CLogFile.Error(exc.Source);
                                    m_CLogFile.Error(exc.StackTrace);
                                }
                            }

                            blSaveStatus = true;

                        }
                    }
                    catch (Exception ex)
                    {
                        m_CLogFile.Error(ex.Message);
                        m_CLogFile.Error(ex.Source);
                        m_CLogFile.Error(ex.StackTrace);
                    }

                }
                else
                {
                    blSaveStatus = false;
                }
            }
            catch (Exception ex)
            {
                this.m_CLogFile.Error(ex.Message);
                this.m_CLogFile.Error(ex.Source);
                this.m_CLogFile.Error(ex.StackTrace);
                // Nothing was copied, e.g. the save folder could not be made: the user is told why,
                // so RunWorkerCompleted skips the completion message as for an empty list.
                Util.ShowAlert(ConfigurationManager.Title + ConfigurationManager.AppVersion, ex.Message);
                m_EmptyList = true;
            }

            return blSaveStatus;
        }

        /// <summary>
        /// Builds one File_Identity for each row whose first cell reads "true" in any letter case.
        /// The name and identity come from cells 2 and 3, and the folder and key from the row's
        /// TagValue. A row with a null cell or no Tag throws, and the catch ends the scan, keeping
        /// the rows gathered so far. Each match also appends its identity name to m_objFileList.
        /// </summary>
        private void getListOfSelectedFiles(ref ArrayList p_selectedFilesList)
        {
            File_Identity fileIdentity = null;
            try
            {
                foreach (DataGridViewRow r in this.dataGridViewOSTFiles.Rows)
                {
                    string strcheckBoxValue = r.Cells[0].Value.ToString();

                    if (strcheckBoxValue.ToUpper().Equals("TRUE"))
                    {
                        fileIdentity = new File_Identity();
                        TagValue value = (TagValue)r.Tag;
                        fileIdentity.m_strFileName = r.Cells[2].Value.ToString();
                        fileIdentity.m_strIdentity = r.Cells[3].Value.ToString();
                        fileIdentity.m_strPath = value.m_strPath;
                        fileIdentity.m_strIDKey = value.m_strIdKey;  

                        p_selectedFilesList.Add(fileIdentity);
                        m_objFileList.Add(fileIdentity.m_strIdentity);
                    }
                }
            }
            catch (Exception e)
            {
                m_CLogFile.Error(e.Message);
                m_CLogFile.Error(e.Source);
                m_CLogFile.Error(e.StackTrace);
            }
        }

        private void actionsToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Closes the save-path panel and re-enables the exit item and the Cancel button; it starts
        /// no copy.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            Boolean blSaveStatus = false;
            int cpyCount = 0;
            try
            {
                
                this.groupBoxSavePath.Visible = false;
                this.exitToolStripMenuItem.Enabled = true;
                this.btnPSTCancel.Enabled = true;

                // blSaveStatus is never set to true here, so this message is not shown from this
                // handler. The post-save message comes from RunWorkerCompleted instead.
                if (blSaveStatus == true)
                {
                    Util.ShowAlert(ConfigurationManager.Title + ConfigurationManager.AppVersion, "File(s) save to destination successfully with errors(" + cpyCount + ").");
                }
            }
            catch (Exception ex)
            {
                m_CLogFile.Error(ex.Message);
                m_CLogFile.Error(ex.Source);
                m_CLogFile.Error(ex.StackTrace);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                this.m_CLogFile.Error(ex.Message);
                this.m_CLogFile.Error(ex.Source);
                this.m_CLogFile.Error(ex.StackTrace);
            }
        }

        /// <summary>
        /// Hides the save-path panel and restores the exit item and the Cancel button, as
        /// btnOk_Click does.
        /// </summary>
        private void btnGropubxCancel_Click(object sender, EventArgs e)
        {
            this.groupBoxSavePath.Visible = false;
            this.exitToolStripMenuItem.Enabled = true;
            this.btnPSTCancel.Enabled = true; 
        }

        /// <summary>
        /// Enables or disables the grid, the Actions menu, Save and Cancel together. From the
        /// worker thread InvokeRequired is true, so the method calls itself again on the UI thread
        /// through Invoke and returns. The controls change only on that second pass.
        /// </summary>
        private void SetEnableStatus(bool f_blStatus)
        {
            DBXFileLocator.setControlStatusDel method = SetEnableStatus;

            if (this.InvokeRequired)
            {
                this.Invoke(method, new object[] { f_blStatus });
                return;
            }

            this.dataGridViewOSTFiles.Enabled = f_blStatus;
            this.actionsToolStripMenuItem.Enabled = f_blStatus;
            this.btnPSTSave.Enabled = f_blStatus;
            this.btnPSTCancel.Enabled = f_blStatus;
        }

        /// <summary>
        /// Entry point for a save, also reached from the Save menu item. In the demo version it
        /// stops at an alert. Otherwise it resets m_EmptyList and asks for a folder in the Browser
        /// dialog, and a cancel leaves everything untouched. The chosen text is kept in
        /// m_DestinationPath for the completion check and passed to the worker as its argument.
        /// </summary>
        private void btnPSTSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (!Util.IsFullVersion())
                {
                    Util.ShowAlert(ConfigurationManager.Title + ConfigurationManager.AppVersion, Messages.DEMO_ALERT);
                    return;
                }

                m_EmptyList = false;
                Browser dialog = new Browser();
                dialog.ShowDialog(this);
                if (dialog.DialogResult == DialogResult.Cancel)
                {
                    return;
                }

                m_DestinationPath = dialog.tbxDestinationPath.Text;
                // RunWorkerAsync throws InvalidOperationException if the worker is still busy; the
                // catch below only logs it.
                workerThread.RunWorkerAsync(dialog.tbxDestinationPath.Text);
            }
            catch (Exception ex)
            {
                m_CLogFile.Error(ex.Message);
                m_CLogFile.Error(ex.Source);
                m_CLogFile.Error(ex.StackTrace);
            }

        }

        private void btnPSTCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                this.m_CLogFile.Error(ex.Message);
                this.m_CLogFile.Error(ex.Source);
                this.m_CLogFile.Error(ex.StackTrace);
            }
        }

        /// <summary>
        /// Opens the configured help file from the executable's folder with its associated program
        /// through Process.Start.
        /// </summary>
        private void helpContentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                string startupPath = Path.GetDirectoryName(Application.ExecutablePath);
                System.Diagnostics.Process.Start(startupPath + @"\" + ConfigurationManager.HelpFile);
            }
            catch (Exception ex)
            {
                m_CLogFile.Error("ERROR IN :toolStripBtnHelp_Click_1");
                m_CLogFile.Error(ex.Message);
                m_CLogFile.Error(ex.StackTrace);
            }
        }

        private void labelMsg_Click(object sender, EventArgs e)
        {

        }

        private void workerThread_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {

        }

        /// <summary>
        /// Re-enables the controls first, even when the save failed. The message is shown only when
        /// a folder was chosen and the save did not set m_EmptyList. Its count is FileCount, the
        /// number of checked files left uncopied, so "errors(0)" means every checked file was
        /// copied.
        /// </summary>
        private void workerThread_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            this.SetEnableStatus(true);

            if (string.IsNullOrEmpty(this.m_DestinationPath))
            {
                return;
            }

            if (this.m_EmptyList==true)
            {
                return;
            }

             Util.ShowAlert(ConfigurationManager.Title + ConfigurationManager.AppVersion, "File(s) save to destination successfully with errors(" + this.FileCount.ToString()+")");
        }

        /// <summary>
        /// Runs on a pool thread. It clears FileCount and disables the controls through
        /// SetEnableStatus, which marshals to the UI thread. The count left by SaveToDestination
        /// becomes FileCount for the completion handler.
        /// </summary>
        private void workerThread_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
           
            int intPSTCopyCount = 0;
            FileCount = 0;
               
            this.SetEnableStatus(false);
            this.SaveToDestination( ref intPSTCopyCount, (String)e.Argument);
            FileCount = intPSTCopyCount;
        }

        /// <summary>
        /// Starts Internet Explorer by executable name with the configured buy link as its
        /// argument; a failure to start is logged.
        /// </summary>
        private void buyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process p = new System.Diagnostics.Process();
                p.StartInfo.FileName = "IEXPLORE.EXE";
                p.StartInfo.Arguments = ConfigurationManager.BuyLink;
                p.Start();
            }
            catch (Exception ex)
            {
                m_CLogFile.Error("ERROR IN BUY LINK");
                m_CLogFile.Error(ex.Message);
                m_CLogFile.Error(ex.StackTrace);
            }
        }

        /// <summary>
        /// Finds the file for the hovered row and opens Explorer with it selected. It compares the
        /// name of each m_objFileList entry with the grid's file-name cell in
        /// m_intCurrentMouseOverRow. The path is built from the row's TagValue folder, and when
        /// several entries match, the last one wins.
        /// </summary>
        private void openFileLocation()
        {
            string filename = null;
            
            try
            {
                foreach (String strFile in this.m_objFileList)
                {
                    FileInfo fi = new FileInfo(strFile);
                    if (fi.Name.Equals(this.dataGridViewOSTFiles[2, this.m_intCurrentMouseOverRow].Value.ToString()))
                    {                        
                       
                        DataGridViewRow r = this.dataGridViewOSTFiles.Rows[this.m_intCurrentMouseOverRow];
                        // Tag.ToString() runs before the cast, so a row without a Tag throws here
                        // and no path is set.
                        String strTag = r.Tag.ToString();
                        TagValue value = (TagValue)r.Tag;
                        filename = value.m_strPath + fi.Name;

                        m_CLogFile.Debug("File Name" + fi.Name);
                        m_CLogFile.Debug(strTag);
                        m_CLogFile.Debug(fi.FullName);

                    }
                }
            }
            catch (Exception ex)
            {
                m_CLogFile.Error(ex.Message);
                m_CLogFile.Error(ex.StackTrace);
            }
            // Runs even after a caught error. With no match, filename is null and the argument
            // ends in empty quotes. Shell waits at most 20 milliseconds for Explorer before
            // returning.
            Interaction.Shell("explorer.exe /select, \"" + filename + "\"", AppWinStyle.NormalFocus, true, 20);
        }

        /// <summary>
        /// Shows the context menu on a right click over a data cell. The row comes from
        /// m_intCurrentMouseOverRow, which CellMouseEnter sets, so a click over the header row
        /// (index -1) does nothing. A hit on the row-header column is ignored as well. The hovered
        /// row is then selected, so the menu's target is visible.
        /// </summary>
        private void dataGridViewOSTFiles_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (this.m_intCurrentMouseOverRow >= 0)
                {
                    if (e.Button == MouseButtons.Right)
                    {
                        DataGridView.HitTestInfo item = dataGridViewOSTFiles.HitTest(e.X, e.Y);

                        if (item.ColumnIndex == -1)
                        {
                            return;
                        }

                        this.contextMenuStrip1.Show(this.dataGridViewOSTFiles, new System.Drawing.Point(e.X, e.Y));
                        this.openFolderToolStripMenuItem.Visible = true;
                        this.dataGridViewOSTFiles.Refresh();
                        if (this.m_intCurrentMouseOverRow >= 0)
                        {
                            this.dataGridViewOSTFiles.Rows[this.m_intCurrentMouseOverRow].Selected = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_CLogFile.Error(ex.Message);
                m_CLogFile.Error(ex.StackTrace);
            }
        }

        private void dataGridViewOSTFiles_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                this.m_intCurrentMouseOverRow = -1;
                this.m_intCurrentMouseOverClmn = -1;

                // Header cells report -1, which the click handlers read as no row.
                this.m_intCurrentMouseOverRow = e.RowIndex;
                this.m_intCurrentMouseOverClmn = e.ColumnIndex;
            }
            catch(Exception ex)
            {
                m_CLogFile.Error(ex.Message);
                m_CLogFile.Error(ex.StackTrace);
            }
           
        }

        private void dataGridViewOSTFiles_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Right clicks are left to dataGridViewOSTFiles_MouseClick, which shows the
                // context menu.
                if (e.Button == MouseButtons.Right)
                {
                    return;
                }

                if (this.m_intCurrentMouseOverRow >= 0)
                {
                    // Column 7 holds the "Open" link written by addToDataGrid. A left click there
                    // raises OpenFileLocationEvent, which leads to openFileLocation.
                    if (this.m_intCurrentMouseOverClmn == 7)
                    {
                        if (this.OpenFileLocationEvent != null)
                        {
                            this.OpenFileLocationEvent();
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                m_CLogFile.Error(ex.Message);
                m_CLogFile.Error(ex.StackTrace);
            }
        }

        /// <summary>
        /// Opens the same file location as the Open link, for the row last hovered.
        /// </summary>
        private void openFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.OpenFileLocationEvent != null)
                {
                    this.OpenFileLocationEvent();
                }
            }
            catch (Exception ex)
            {
                m_CLogFile.Error(ex.Message);
                m_CLogFile.Error(ex.StackTrace);
            }
        }

        /// <summary>
        /// The double click runs the same event as the single click.
        /// </summary>
        private void openFolderToolStripMenuItem_DoubleClick(object sender, EventArgs e)
        {
           try
            {
                if (this.OpenFileLocationEvent != null)
                {
                    this.OpenFileLocationEvent();
                }
            }
            catch (Exception ex)
            {
                m_CLogFile.Error(ex.Message);
                m_CLogFile.Error(ex.StackTrace);
            }
        }

        /// <summary>
        /// Releases the designer components and then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
