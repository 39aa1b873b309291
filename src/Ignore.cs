using System.Collections.Generic;

namespace DIF
{
    /// <summary>
    /// What a search leaves out: the folder kinds and image kinds chosen on the first pane, and the
    /// user's ignore paths. Kept in the options file by IOOptions.
    /// </summary>
    static class Ignore
    {
        public static bool IgnoreTemp = false;
        public static bool IgnoreTmp = false;
        public static bool IgnoreWindows = false;
        public static bool IgnoreProgramFiles = false;
        public static bool IgnoreBW = false;
        public static bool IgnoreGray = false;
        public static bool IgnoreHidden = false;
        public static bool IgnoreSystem = false;

        public static List<string> lstIgnoreFolders = new List<string>();
    }
}
