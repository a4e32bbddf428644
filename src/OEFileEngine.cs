namespace TORTEZA.PrinoVex.Recovery.OutlookExpress
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Win32;

    /// <summary>
    /// Reads the Outlook Express identities of the current user from the registry.
    /// </summary>
    public class OEFileEngine
    {
        /// <summary>
        /// One identity: its user name, its key under HKEY_CURRENT_USER\Identities and its store folder.
        /// </summary>
        public class Identities
        {
            public string m_strUserName;
            public string m_strIDKey;
            public string m_strStoredRootPath;
        }

        /// <summary>
        /// Lists the identities whose Outlook Express store root is set, store folders ending in a backslash.
        /// </summary>
        public List<Identities> GetIdentities()
        {
            List<Identities> identities = new List<Identities>();
            using (RegistryKey root = Registry.CurrentUser.OpenSubKey("Identities"))
            {
                if (root == null)
                {
                    return identities;
                }

                foreach (string strKey in root.GetSubKeyNames())
                {
                    using (RegistryKey identityKey = root.OpenSubKey(strKey))
                    using (RegistryKey storeKey = identityKey.OpenSubKey(@"Software\Microsoft\Outlook Express\5.0"))
                    {
                        string strStoreRoot = storeKey == null ? null : storeKey.GetValue("Store Root") as string;
                        if (strStoreRoot == null)
                        {
                            continue;
                        }

                        Identities identity = new Identities();
                        identity.m_strUserName = identityKey.GetValue("Username") as string;
                        identity.m_strIDKey = strKey;
                        identity.m_strStoredRootPath = Environment.ExpandEnvironmentVariables(strStoreRoot);
                        if (!identity.m_strStoredRootPath.EndsWith("\\"))
                        {
                            identity.m_strStoredRootPath += "\\";
                        }
                        identities.Add(identity);
                    }
                }
            }
            return identities;
        }
    }
}
