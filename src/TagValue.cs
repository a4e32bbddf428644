namespace DBXLocator
{
    using System;

    /// <summary>
    /// A grid row's tag: the store folder of the row's file and its identity's key.
    /// </summary>
    public class TagValue
    {
        public String m_strPath;
        public String m_strIdKey;
    }
}
