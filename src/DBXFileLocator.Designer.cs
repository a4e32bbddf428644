namespace DBXLocator
{
    public partial class DBXFileLocator
    {
        /// <summary>
        /// Creates the form's controls, lays them out and wires their handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.menuStripOSTLocator = new System.Windows.Forms.MenuStrip();
            this.actionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpContentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutUsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataGridViewOSTFiles = new System.Windows.Forms.DataGridView();
            this.CheckBoxClmn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.img = new System.Windows.Forms.DataGridViewImageColumn();
            this.FileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnProfileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CreationTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LastAccessTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OpenFolder = new System.Windows.Forms.DataGridViewLinkColumn();
            this.groupBoxSavePath = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbxDestinationPath = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.pnlGropupbx = new System.Windows.Forms.Panel();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnGropubxCancel = new System.Windows.Forms.Button();
            this.labelMsg = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnPSTSave = new System.Windows.Forms.Button();
            this.btnPSTCancel = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.workerThread = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewOSTFiles)).BeginInit();
            this.SuspendLayout();
            //
            // menuStripOSTLocator
            //
            this.menuStripOSTLocator.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.actionsToolStripMenuItem, this.buyToolStripMenuItem, this.helpToolStripMenuItem });
            this.actionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.saveToolStripMenuItem, this.exitToolStripMenuItem });
            this.actionsToolStripMenuItem.Text = "&Actions";
            this.actionsToolStripMenuItem.Click += new System.EventHandler(this.actionsToolStripMenuItem_Click);
            this.saveToolStripMenuItem.Text = "&Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            this.buyToolStripMenuItem.Text = "&Buy";
            this.buyToolStripMenuItem.Click += new System.EventHandler(this.buyToolStripMenuItem_Click);
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.helpContentsToolStripMenuItem, this.aboutUsToolStripMenuItem });
            this.helpToolStripMenuItem.Text = "&Help";
            this.helpContentsToolStripMenuItem.Text = "Help &Contents";
            this.helpContentsToolStripMenuItem.Click += new System.EventHandler(this.helpContentsToolStripMenuItem_Click);
            this.aboutUsToolStripMenuItem.Text = "&About Us";
            this.aboutUsToolStripMenuItem.Click += new System.EventHandler(this.aboutUsToolStripMenuItem_Click);
            //
            // dataGridViewOSTFiles: the columns in the order addToDataGrid fills them
            //
            this.CheckBoxClmn.HeaderText = "";
            this.CheckBoxClmn.Width = 30;
            this.img.HeaderText = "";
            this.img.Width = 30;
            this.img.DefaultCellStyle.NullValue = null;
            this.FileName.HeaderText = "File Name";
            this.FileName.ReadOnly = true;
            this.FileName.Width = 160;
            this.ColumnProfileName.HeaderText = "Identity";
            this.ColumnProfileName.ReadOnly = true;
            this.ColumnProfileName.Width = 130;
            this.FileSize.HeaderText = "Size (MB)";
            this.FileSize.ReadOnly = true;
            this.FileSize.Width = 80;
            this.CreationTime.HeaderText = "Created";
            this.CreationTime.ReadOnly = true;
            this.LastAccessTime.HeaderText = "Last Accessed";
            this.LastAccessTime.ReadOnly = true;
            this.OpenFolder.HeaderText = "Open Folder";
            this.OpenFolder.ReadOnly = true;
            this.OpenFolder.Width = 80;
            this.dataGridViewOSTFiles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.CheckBoxClmn, this.img, this.FileName, this.ColumnProfileName, this.FileSize, this.CreationTime, this.LastAccessTime, this.OpenFolder });
            this.dataGridViewOSTFiles.AllowUserToAddRows = false;
            this.dataGridViewOSTFiles.AllowUserToDeleteRows = false;
            this.dataGridViewOSTFiles.RowHeadersVisible = false;
            this.dataGridViewOSTFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewOSTFiles.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dataGridViewOSTFiles_MouseClick);
            this.dataGridViewOSTFiles.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewOSTFiles_CellMouseEnter);
            this.dataGridViewOSTFiles.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewOSTFiles_CellMouseClick);
            //
            // groupBoxSavePath: hidden until btnSave shows it
            //
            this.label1.Location = new System.Drawing.Point(10, 25);
            this.label1.Size = new System.Drawing.Size(110, 20);
            this.label1.Text = "Destination Path :";
            this.tbxDestinationPath.Location = new System.Drawing.Point(125, 22);
            this.tbxDestinationPath.Size = new System.Drawing.Size(400, 20);
            this.btnBrowse.Location = new System.Drawing.Point(535, 20);
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            this.pnlGropupbx.Controls.Add(this.btnOk);
            this.pnlGropupbx.Controls.Add(this.btnGropubxCancel);
            this.pnlGropupbx.Location = new System.Drawing.Point(620, 15);
            this.pnlGropupbx.Size = new System.Drawing.Size(170, 35);
            this.btnOk.Location = new System.Drawing.Point(5, 5);
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnGropubxCancel.Location = new System.Drawing.Point(90, 5);
            this.btnGropubxCancel.Size = new System.Drawing.Size(75, 23);
            this.btnGropubxCancel.Text = "Cancel";
            this.btnGropubxCancel.Click += new System.EventHandler(this.btnGropubxCancel_Click);
            this.groupBoxSavePath.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.tbxDestinationPath, this.btnBrowse, this.pnlGropupbx });
            this.groupBoxSavePath.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBoxSavePath.Height = 60;
            this.groupBoxSavePath.Text = "Save Path";
            this.groupBoxSavePath.Visible = false;
            //
            // pnlTop
            //
            this.pnlTop.Controls.Add(this.dataGridViewOSTFiles);
            this.pnlTop.Controls.Add(this.groupBoxSavePath);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            //
            // pnlBottom
            //
            this.labelMsg.Location = new System.Drawing.Point(10, 15);
            this.labelMsg.Size = new System.Drawing.Size(420, 20);
            this.labelMsg.Click += new System.EventHandler(this.labelMsg_Click);
            this.btnSave.Location = new System.Drawing.Point(440, 10);
            this.btnSave.Size = new System.Drawing.Size(85, 25);
            this.btnSave.Text = "Save Path";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnPSTSave.Location = new System.Drawing.Point(530, 10);
            this.btnPSTSave.Size = new System.Drawing.Size(85, 25);
            this.btnPSTSave.Text = "Save";
            this.btnPSTSave.Click += new System.EventHandler(this.btnPSTSave_Click);
            this.btnPSTCancel.Location = new System.Drawing.Point(620, 10);
            this.btnPSTCancel.Size = new System.Drawing.Size(85, 25);
            this.btnPSTCancel.Text = "Cancel";
            this.btnPSTCancel.Click += new System.EventHandler(this.btnPSTCancel_Click);
            this.btnCancel.Location = new System.Drawing.Point(710, 10);
            this.btnCancel.Size = new System.Drawing.Size(85, 25);
            this.btnCancel.Text = "Close";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.pnlBottom.Controls.AddRange(new System.Windows.Forms.Control[] { this.labelMsg, this.btnSave, this.btnPSTSave, this.btnPSTCancel, this.btnCancel });
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Height = 45;
            //
            // contextMenuStrip1
            //
            this.contextMenuStrip1.Items.Add(this.openFolderToolStripMenuItem);
            this.openFolderToolStripMenuItem.Text = "Open Folder";
            this.openFolderToolStripMenuItem.Click += new System.EventHandler(this.openFolderToolStripMenuItem_Click);
            this.openFolderToolStripMenuItem.DoubleClick += new System.EventHandler(this.openFolderToolStripMenuItem_DoubleClick);
            //
            // workerThread
            //
            this.workerThread.DoWork += new System.ComponentModel.DoWorkEventHandler(this.workerThread_DoWork);
            this.workerThread.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.workerThread_ProgressChanged);
            this.workerThread.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.workerThread_RunWorkerCompleted);
            //
            // DBXFileLocator
            //
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.menuStripOSTLocator);
            this.MainMenuStrip = this.menuStripOSTLocator;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OSTFileLocator_FormClosing);
            this.Load += new System.EventHandler(this.PSTFileLocator_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewOSTFiles)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
