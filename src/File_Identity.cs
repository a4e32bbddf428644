namespace DBXLocator
{
    using System;

    /// <summary>
    /// One checked file to save: its name, its identity's name, its store folder and its identity's key.
    /// </summary>
    public class File_Identity
    {
        public String m_strFileName;
        public String m_strIdentity;
        public String m_strPath;
        public String m_strIDKey;
    }
}
