/*
 * Command that resolves the current user's Downloads folder through the Windows shell, keeps a
 * copy of mepsys.exe there and starts it. A copy that is missing or more than one day old is
 * fetched again before starting. GetPath maps a KnownFolder value to a folder GUID by array index
 * and asks SHGetKnownFolderPath for the path. Execute calls GetPath twice, once to build the path
 * it checks and once as the download target. CanExecute always returns true.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows;


using WeltaTix.Classes;
using WeltaTix.Controls;
using BaseControlsUnit;
using System.IO;
using WeltaTix.Properties;

namespace WeltaTix.Commands
{
    class DianosticCommand : BaseCommand
    {
        public DianosticCommand(string commandDescription)
            : base()
        {
            base.CommandDesecription = commandDescription;
            base.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Shell known-folder lookup; a negative HRESULT means failure, and ppszPath is only read
        /// by GetPath after a non-negative result.
        /// </summary>
        [DllImport("Shell32.dll", CharSet = CharSet.Unicode, SetLastError = false, ExactSpelling = true, PreserveSig = true), SecurityCritical]
        static extern int SHGetKnownFolderPath(
            [MarshalAs(UnmanagedType.LPStruct)]Guid rfid,
            uint dwFlags,
            IntPtr hToken,
            out IntPtr ppszPath);

        /// <summary>
        /// Members take implicit values 0 to 10 and are used only as indexes into
        /// _knownFolderGuids, so their order must match that array; for example Downloads is 3 and
        /// selects the fourth GUID.
        /// </summary>
        [Flags]
        private enum KnownFolder
        {
            Contacts,
            Desktop,
            Documents,
            Downloads,
            Favorites,
            Links,
            Music,
            Pictures,
            SavedGames,
            SavedSearches,
            Videos,
        }

        /// <summary>
        /// Values are passed unchanged as dwFlags to SHGetKnownFolderPath; Execute uses only
        /// DontVerify.
        /// </summary>
        private enum KnownFolderFlags : uint
        {
            SimpleIDList = 0x00000100,
            NotParentRelative = 0x00000200,
            DefaultPath = 0x00000400,
            Init = 0x00000800,
            NoAlias = 0x00001000,
            DontUnexpand = 0x00002000,
            DontVerify = 0x00004000,
            Create = 0x00008000,
            NoAppcontainerRedirection = 0x00010000,
            AliasOnly = 0x80000000,
        }

        /// <summary>
        /// Indexed by (int)KnownFolder, so adding a folder means adding an enum member and a GUID
        /// at the same position.
        /// </summary>
        static string[] _knownFolderGuids = new string[]
        {
            "{56784854-C6CB-462B-8169-88E350ACB882}",   // Contacts
            "{B4BFCC3A-DB2C-424C-B029-7FE99A87C641}",   // Desktop
            "{FDD39AD0-238F-46AF-ADB4-6C85480369C7}",   // Documents
            "{374DE290-123F-4565-9164-39C4925E467B}",   // Downloads
            "{1777F761-68AD-4D8A-87BD-30B759FA33DD}",   // Favorites
            "{BFB9D5E0-C6A9-404C-B2B2-AE6DB6AF4968}",   // Links
            "{4BD8D571-6D19-48D3-BE97-422220080E43}",   // Music
            "{33E28130-4E1E-4676-835A-98395C3BC3BB}",   // Pictures
            "{4C5C32FF-BB9D-43B0-B5B4-2D72E54EAAA4}",   // SavedGames
            "{7D1D3A04-DEBB-4115-95CF-2F29DA2920DA}",   // SavedSearches
            "{18989B1D-99B5-455B-841C-AB7C74E4DDFC}",   // Videos
        };

        /// <summary>
        /// Passes a token of -1 when defaultUser is true and 0 otherwise. A failing HRESULT becomes
        /// an ExternalException carrying that code, so on failure the method never returns the
        /// empty initial path.
        /// </summary>
        private static string GetPath(KnownFolder knownFolder, KnownFolderFlags flags, bool defaultUser)
        {
            string resultPath = "";
            IntPtr pszPath;
            int hr = DianosticCommand.SHGetKnownFolderPath(new Guid(_knownFolderGuids[(int)knownFolder]), (uint)flags, new IntPtr(defaultUser ? -1 : 0), out pszPath);
            // Any non-negative HRESULT counts as success.
            if (hr >= 0)
            {
                resultPath = Marshal.PtrToStringUni(pszPath);
            }
            else
            {
                throw new ExternalException("Unable to retrieve the known folder path. It may not be available on this system.", hr);
            }
            return resultPath;
        }

        public override void Execute(object parameter)
        {
            Log.Msg("", LogNetUnit.TLogLevel.llDefault, LogNetUnit.TLogType.lt_info, "=> DianosticCommand");

            // If the Downloads folder cannot be resolved, this call throws before any file is
            // touched.
            string filePath = GetPath(KnownFolder.Downloads, KnownFolderFlags.DontVerify, false) + @"\mepsys.exe";
            if (File.Exists(filePath))
            {
                FileInfo fileInfo = new System.IO.FileInfo(filePath);
                // A copy last written more than 24 hours before now counts as stale and is deleted
                // so that a fresh copy is fetched; for example, a copy written 25 hours ago is
                // removed and one written 23 hours ago is kept.
                if (fileInfo.LastWriteTime < DateTime.Now.AddDays(-1))
                {
                    // Delete errors, for example a locked file, are swallowed. The old copy then
                    // stays in place and is started further down.
                    try
                    {
                        File.Delete(filePath);

                    }
                    catch
                    {
                    }
                }
            }

            // Checked again after the delete attempt, so a download happens both when no copy
            // existed and when a stale one was just removed.
            if (!File.Exists(filePath))
            {
                string url = "https://software2.downloads.example//mepsys//mepsys.exe";
                WebClient client = new WebClient();
                // The target is rebuilt with the same call and suffix, so it equals filePath. A
                // failed download throws out of Execute, and the closing log line is then not
                // written.
                client.DownloadFile(url, GetPath(KnownFolder.Downloads, KnownFolderFlags.DontVerify, false) + @"\mepsys.exe");
            }

            // Checked once more so a process is only started when a file is actually present after
            // the download step.
            if (File.Exists(filePath))
            {
                Process.Start(filePath);
            }
            Log.Msg("", LogNetUnit.TLogLevel.llDefault, LogNetUnit.TLogType.lt_info, "DianosticCommand =>");

        }

        public override bool CanExecute(object parameter)
        {
            return true;
        }
    }
}
