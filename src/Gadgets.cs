namespace PrinoVex.Gadgets
{
    using System.Windows.Forms;

    /// <summary>
    /// The program's settings, read from the appSettings of the application config.
    /// </summary>
    public static class ConfigurationManager
    {
        public static string Title;
        public static string AppVersion;
        public static string Website;
        public static string HelpFile;
        public static string BuyLink;

        /// <summary>
        /// Reads the settings from the appSettings section of the application config.
        /// </summary>
        public static void ReadConfigFile()
        {
            System.Collections.Specialized.NameValueCollection settings = System.Configuration.ConfigurationManager.AppSettings;
            Title = settings["Title"];
            AppVersion = settings["AppVersion"];
            Website = settings["Website"];
            HelpFile = settings["HelpFile"];
            BuyLink = settings["BuyLink"];
        }
    }

    /// <summary>
    /// Fixed texts shown by the program.
    /// </summary>
    public static class Messages
    {
        public const string FULLVERSION = "(Full Version)";
        public const string DEMOVERSION = "(Trial Version)";
        public const string DEMO_ALERT = "This is the trial version, which lists the files but does not save them. Please buy the full version to save the files.";
    }

    /// <summary>
    /// The buttons an alert offers.
    /// </summary>
    public enum Choice
    {
        YESNO
    }

    /// <summary>
    /// Message boxes and the licence check.
    /// </summary>
    public static class Util
    {
        /// <summary>
        /// The licence check. This is the trial build, so it answers false.
        /// </summary>
        public static bool IsFullVersion()
        {
            return false;
        }

        public static DialogResult ShowAlert(string p_strTitle, string p_strText)
        {
            return MessageBox.Show(p_strText, p_strTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult ShowAlert(string p_strTitle, string p_strText, Choice p_objChoice)
        {
            MessageBoxButtons buttons = p_objChoice == Choice.YESNO ? MessageBoxButtons.YesNo : MessageBoxButtons.OK;
            return MessageBox.Show(p_strText, p_strTitle, buttons, MessageBoxIcon.Question);
        }

        public static void ShowAboutUs(string p_strTitle, string p_strVersion, string p_strWebsite)
        {
            MessageBox.Show(p_strTitle + "\nVersion " + p_strVersion + "\n" + p_strWebsite, "About " + p_strTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
