/*
 * Reads and writes settings under HKEY_LOCAL_MACHINE, in keys named by appending a relative path
 * to a home path. GetRegKey opens or creates the key; callers pass that key to the typed getters
 * and setters and must close it themselves. Getters fall back to a default when a value is absent.
 * Values are stored as strings, and lists as one comma-joined string that GetList splits again.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

using Logger;

namespace UtilityClassLibrary
{
    // A class to make it more convenient to access the Windows registry
    public class RegistryMgr
    {        

        /// <summary>
        /// Appended after each sub-path and used by GetFullPath to collapse doubled backslashes.
        /// </summary>
        public static string SEPERATOR = @"\";

        /// <summary>
        /// Used unless the constructor gets a non-null path. It ends with a separator, so sub-paths
        /// join directly.
        /// </summary>
        private string homePath = @"Software\Velrevel\";
        public string HomePath
        {
            get { return homePath; }
            set { homePath = value; }
        }

        /// <summary>
        /// Null keeps the default home path. An empty string is stored and later skipped by
        /// GetFullPath.
        /// </summary>
        public RegistryMgr(string homePath)
        {
            if (homePath != null)
            {
                this.homePath = homePath;
            }
        }

        public RegistryMgr() { }

        /// <summary>
        /// Joins the home path and sPath and ends it with a separator, e.g. "Software\Velrevel\"
        /// plus "Win" gives "Software\Velrevel\Win\"; doubled backslashes are collapsed once.
        /// </summary>
        private string GetFullPath(string sPath)
        {
            string ret = "";

            if (!String.IsNullOrEmpty(homePath))
            {
                ret = HomePath;
            }

            if (!String.IsNullOrEmpty(sPath))
            {
                // No separator is inserted before sPath. For example, home "Software\App" with
                // "Win" gives "Software\AppWin\".
                ret += sPath + SEPERATOR;
            }

            return ret.Replace(@"\\", SEPERATOR);
        }

        public RegistryKey GetRegKey(string sPath)
        {
            string fullPath = GetFullPath(sPath);

            // CreateSubKey opens an existing key or creates it, writable, so this needs write
            // access to HKEY_LOCAL_MACHINE.
            return Registry.LocalMachine.CreateSubKey(fullPath);
        }

        public bool RegKeyExists(string sPath)
        {
            string fullPath = GetFullPath(sPath); 
            // Opened read-only and closed at once, because only existence matters here.
            RegistryKey retKey = Registry.LocalMachine.OpenSubKey(fullPath);
            if (retKey != null)
            {
                retKey.Close();
                return true;
            }
            return false;
        }

        public string GetString(RegistryKey key, string field, string defaultString)
        {
            // GetValue returns the default only when the value is missing. A stored string is then
            // converted, so "42" read by GetInt gives 42, while a non-numeric string throws
            // FormatException.
            string ret = Convert.ToString(key.GetValue(field, defaultString));

            return ret;
        }

        public int GetInt(RegistryKey key, string field, int defaultInt)
        {
            int ret = Convert.ToInt32(key.GetValue(field, defaultInt));

            return ret;
        }

        public float GetFloat(RegistryKey key, string field, float defaultFloat)
        {
            float ret = Convert.ToSingle(key.GetValue(field, defaultFloat));

            return ret;
        }

        public bool GetBool(RegistryKey key, string field, bool defaultBool)
        {
            // SetValue stores a bool as "True" or "False", the strings Convert.ToBoolean parses
            // back.
            bool ret = Convert.ToBoolean(key.GetValue(field, defaultBool));

            return ret;
        }

        public List<T> GetList<T>(RegistryKey key, string field)
        {
            // A missing value yields "", which splits into one empty item. For int that item
            // throws FormatException and is skipped, giving an empty list; for string it yields
            // one empty entry. "1,x,3" read as int gives [1, 3].
            string buffer = GetString(key, field, "");
            char[] delims = { ',' };
            string[] values = buffer.Split(delims);

            List<T> list = new List<T>();

            foreach (string item in values)
            {
                try
                {
                    T val = (T)Convert.ChangeType(item, typeof(T));
                    list.Add(val);
                }
                catch (FormatException exc)
                {
                    LOGGER.HandleException(exc);
                }
            }
            return list;
        }

        public void SetValue(RegistryKey key, string field, object value)
        {
            // Every value is written as a string, and the typed getters convert it back on read.
            key.SetValue(field, value.ToString());
        }

        /// <summary>
        /// For example, [1, 2, 3] is stored as "1,2,3", the form GetList splits; an empty list
        /// stores "".
        /// </summary>
        public void SetList<T>(RegistryKey key, string field, List<T> value)
        {
            string buffer = "";
            bool isFirst = true;
            foreach (T item in value)
            {
                if (isFirst)
                {
                    isFirst = false;
                }
                else
                {
                    buffer += ",";
                }
                buffer += item.ToString();
            }
            key.SetValue(field, buffer);
        }

    }
}
