namespace DBXLocator
{
    using System.Drawing;
    using System.Windows.Forms;
    using PrinoVex.Gadgets;

    /// <summary>
    /// The window shown while the program starts: borderless, centred, showing the title.
    /// </summary>
    public class splash : Form
    {
        public splash()
        {
            Label labelTitle = new Label();
            labelTitle.Dock = DockStyle.Fill;
            labelTitle.TextAlign = ContentAlignment.MiddleCenter;
            labelTitle.Font = new Font(FontFamily.GenericSansSerif, 16F, FontStyle.Bold);
            labelTitle.Text = ConfigurationManager.Title + "\n" + ConfigurationManager.AppVersion;
            this.Controls.Add(labelTitle);
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.BackColor = Color.White;
            this.ClientSize = new Size(400, 200);
        }

        /// <summary>
        /// Handles the window's pending messages once it is shown or hidden, so that it paints
        /// before doSplash blocks the thread.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            base.SetVisibleCore(value);
            Application.DoEvents();
        }
    }
}
