using System;
using System.IO;
using System.Windows.Forms;

namespace DIF
{
    /// <summary>
    /// Starts, resumes and stops a search. The stages themselves run from frmProgress_Shown, each
    /// handing on to the next, and every stage ends through Stop when it is cancelled.
    /// </summary>
    static class Processing
    {
        /// <summary>
        /// IOCurrentState saves a stage by its member name and reads it back by that name.
        /// </summary>
        public enum ProcessingStage
        {
            NotSet,
            FindTopLevelFolders,
            FindChildFolders,
            FindFiles,
            BuildSignatures,
            BuildGroups,
            ShowImageGroups
        }

        public static ProcessingStage Stage = ProcessingStage.NotSet;

        /// <summary>
        /// A new search: what the last search found is cleared, and the stages start again from
        /// finding the top-level folders.
        /// </summary>
        public static void StartWithReset(frmProgress objFrmProgress, frmMain objFrmMain)
        {
            Global.lstFindFolders.Clear();
            Global.lstFoundFoldersToSearch.Clear();
            Global.lstFoundFoldersSearched.Clear();
            Global.lstFoundFiles.Clear();
            Global.ImageSignatures.Clear();
            Global.ImageSignaturesIdMaximum = 0;
            Global.Groups.Clear();
            Stage = ProcessingStage.FindTopLevelFolders;
            Start(objFrmProgress, objFrmMain);
        }

        /// <summary>
        /// Continues at the stage and with the lists that IO.Bootup read from the saved state.
        /// </summary>
        public static void ResumeProcessing(frmProgress objFrmProgress, frmMain objFrmMain)
        {
            Start(objFrmProgress, objFrmMain);
        }

        /// <summary>
        /// Shows the progress form, whose Shown handler runs the current stage. WinForms raises
        /// Shown only the first time a form is shown, so a later search calls the handler itself,
        /// from the message loop as Shown would.
        /// </summary>
        private static void Start(frmProgress objFrmProgress, frmMain objFrmMain)
        {
            Global.IsCancelProcessing = false;
            Global.IsSuspendProcessing = false;
            Global.InitSpecialFolders();
            Global.StartTick = DateTime.Now.Ticks;
            objFrmProgress.objFrmMain = objFrmMain;
            objFrmProgress.btnCancelProcessing.Enabled = true;
            bool shownBefore = objFrmProgress.IsHandleCreated;
            objFrmProgress.Show();
            if (shownBefore)
                objFrmProgress.BeginInvoke(new EventHandler(objFrmProgress.frmProgress_Shown), objFrmProgress, EventArgs.Empty);
        }

        /// <summary>
        /// Ends a search, finished or not, so that the next one can start.
        /// </summary>
        public static void Stop(frmProgress objFrmProgress, frmMain objFrmMain)
        {
            bool exit = Global.IsSuspendProcessing;
            Global.IsProcessing = false;
            Global.IsCancelProcessing = false;
            Global.IsSuspendProcessing = false;
            objFrmProgress.timerShowTimeElapsed.Enabled = false;
            objFrmProgress.Hide();
            // A search suspended by Save & Exit or File > Exit has saved its state; the program
            // ends once the stage has stopped, outside the stage's DoEvents.
            if (exit)
                Application.Exit();
        }

        /// <summary>
        /// True for a folder the search leaves out: the recycle folders and the special folders of
        /// Global.InitSpecialFolders, a user's ignore path or a folder below it, hidden or system
        /// folders and the temporary internet files when those are chosen.
        /// </summary>
        public static bool SpecialFolderToSkip(string folder)
        {
            string strFolder = WithSeparator(folder);
            foreach (string special in Global.lstSpecialFolders)
            {
                // Entries that begin at the colon match after any drive letter.
                if (strFolder.IndexOf(WithSeparator(special)) == (special.StartsWith(":") ? 1 : 0))
                    return true;
            }
            foreach (string special in Global.lstSpecialFoldersEndsWith)
            {
                if (strFolder.EndsWith(WithSeparator(special)))
                    return true;
            }
            foreach (string ignore in Ignore.lstIgnoreFolders)
            {
                if (IsSameOrBelow(strFolder, ignore))
                    return true;
            }
            if (Ignore.IgnoreTemp && IsSameOrBelow(strFolder, Environment.GetFolderPath(Environment.SpecialFolder.InternetCache)))
                return true;
            if (Ignore.IgnoreHidden || Ignore.IgnoreSystem)
            {
                try
                {
                    FileAttributes attributes = File.GetAttributes(folder);
                    if (Ignore.IgnoreHidden && (attributes & FileAttributes.Hidden) == FileAttributes.Hidden)
                        return true;
                    if (Ignore.IgnoreSystem && (attributes & FileAttributes.System) == FileAttributes.System)
                        return true;
                }
                catch
                {
                    // A folder whose attributes cannot be read is not skipped here.
                }
            }
            return false;
        }

        private static bool IsSameOrBelow(string strFolder, string parent)
        {
            if (parent.Trim() == string.Empty) return false;
            return strFolder.StartsWith(WithSeparator(parent));
        }

        /// <summary>
        /// Lower case, with backslash separators and one at the end, as the special folder lists
        /// are kept, whichever separator the system uses.
        /// </summary>
        private static string WithSeparator(string path)
        {
            string strPath = path.Trim().ToLower().Replace('/', '\\');
            return strPath.EndsWith("\\") ? strPath : strPath + "\\";
        }
    }
}
