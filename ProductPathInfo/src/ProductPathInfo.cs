/*
 * Reads product metadata from the version resource of the running process's main module and uses
 * it for dialog captions, a registry subkey path and a shared data folder path. Every MessageBox
 * overload funnels into the four-argument one, which takes ProductName as its caption. Each
 * property re-reads the process information on every access; nothing is cached.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace ProductPathInfo
{
    public static class ProductPathInfo
    {
        /// <summary>
        /// Shows an OK box with an exclamation icon and discards the result.
        /// </summary>
        public static void MessageBox(IWin32Window Parent, string _message)
        {
            MessageBox(Parent, _message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public static void MessageBox(string _message)
        {
            MessageBox(null, _message);
        }

        public static DialogResult MessageBox(string _message, MessageBoxButtons buttons)
        {
            // MessageBoxIcon.None shows the box without an icon.
            return MessageBox(null, _message, buttons, MessageBoxIcon.None);
        }

        public static DialogResult MessageBox(string _message, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox(null, _message, buttons, icon);
        }

        public static DialogResult MessageBox(IWin32Window Parent, string _message, MessageBoxButtons buttons, MessageBoxIcon icon)
        {

            // A null Parent shows the box with no owner window.
            return System.Windows.Forms.MessageBox.Show(Parent, _message, ProductName, buttons, icon);
        }

        public static string ProductName
        {
            get
            {
                var _current = Process.GetCurrentProcess();
                var _module = _current.MainModule;
                var _version = _module.FileVersionInfo;
                return _version.ProductName;
            }
        }

        public static string ProductVersion
        {
            get
            {
                var _current = Process.GetCurrentProcess();
                var _module = _current.MainModule;
                var _version = _module.FileVersionInfo;
                return _version.ProductVersion;
            }
        }

        public static string ProductCopyright
        {
            get
            {
                var _current = Process.GetCurrentProcess();
                var _module = _current.MainModule;
                var _version = _module.FileVersionInfo;
                return _version.LegalCopyright;
            }
        }

        public static string CompanyName
        {
            get
            {
                var _current = Process.GetCurrentProcess();
                var _module = _current.MainModule;
                var _version = _module.FileVersionInfo;
                return _version.CompanyName;
            }
        }

        public static string RegisterPath
        {
            get
            {
                // With CompanyName "C" and ProductName "P" this yields Software\C\P, a subkey path
                // with no hive prefix.
                return @"Software\" + CompanyName + @"\" + ProductName;
            }
        }

        public static string ApplicationData
        {
            get
            {
                // Uses the machine-wide common data folder shared by all users, giving
                // <CommonApplicationData>\C\P.
                return String.Format(@"{0}\{1}\{2}", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), CompanyName, ProductName);
            }
        }

    }
}
