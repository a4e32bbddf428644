/*
 * Collects a destination folder: the caller shows the form modally, OK or Cancel closes it with
 * that button's result, and the caller reads the public text box.
 */
namespace DBXLocator
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// The destination dialog: a folder path, typed or browsed for, with OK and Cancel.
    /// </summary>
    public class Browser : Form
    {
        public TextBox tbxDestinationPath;
        private Label label1;
        private Button btnBrowse;
        private Button btnOk;
        private Button btnCancel;

        public Browser()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.tbxDestinationPath = new TextBox();
            this.btnBrowse = new Button();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Size = new System.Drawing.Size(110, 20);
            this.label1.Text = "Destination Path :";
            this.tbxDestinationPath.Location = new System.Drawing.Point(125, 12);
            this.tbxDestinationPath.Size = new System.Drawing.Size(250, 20);
            this.btnBrowse.Location = new System.Drawing.Point(385, 10);
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(300, 50);
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.Text = "OK";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(385, 50);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(475, 85);
            this.Controls.AddRange(new Control[] { this.label1, this.tbxDestinationPath, this.btnBrowse, this.btnOk, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select Destination";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fb = new FolderBrowserDialog();
            // A cancelled folder dialog leaves any typed path unchanged.
            if (fb.ShowDialog() == DialogResult.OK)
            {
                this.tbxDestinationPath.Text = fb.SelectedPath;
            }
        }
    }
}
