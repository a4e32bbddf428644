namespace DBXLocator
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Starts the program with its main window.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new DBXFileLocator());
        }
    }
}
