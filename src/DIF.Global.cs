/*
 * Holds the program-wide state as static fields: the options that choose image types and grouping
 * rules, the run flags and counters used for progress and time estimates, the folder search lists,
 * and the lists of image signatures and groups. InitSpecialFolders fills two lists of lower-cased
 * folder paths to skip, one with a trailing backslash and one without it, from fixed recycle-bin
 * names and, depending on the Ignore flags, from environment variables. InitFileExtensions
 * rebuilds the extension list from the Process flags, so those flags must be set before it is
 * called. The two Remove methods delete groups or images from both the per-group lists and the
 * flat signature list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DIF
{
    static class Global
    {
        public static System.TimeSpan ts;

        public static float FontScaling = 1.0f;
        /// <summary>
        /// Starts as the executable's folder; Startup.SetDataPath overwrites it before the main
        /// form is created.
        /// </summary>
        public static string DataPath = System.Windows.Forms.Application.StartupPath;

        public static List<string> ProcessFolders = new List<string>();
        /// <summary>
        /// Lower-case folder paths with a trailing backslash, built by InitSpecialFolders, while
        /// lstSpecialFoldersEndsWith holds the same paths without it; both stay null until
        /// InitSpecialFolders runs.
        /// </summary>
        public static List<string> lstSpecialFolders;
        public static List<string> lstSpecialFoldersEndsWith;

        public static bool ShowImages = true;

        public static bool ProcessBMP = false;
        public static bool ProcessGIF = false;
        public static bool ProcessICO = false;
        public static bool ProcessJPEG = false;
        public static bool ProcessPNG = false;
        public static bool ProcessTIFF = false;
        public static bool ProcessWMF = false;
        public static bool ImageGroupingFilenameMustMatch = false;
        public static bool ImageGroupingFileSizeMustMatch = false;
        /// <summary>
        /// When this is 0, BuildSignatures skips pixel analysis and stores only file details with
        /// rgb 0.
        /// </summary>
        public static int ImageGroupingPercentage = 100;

        public static bool IsProcessing = false;
        /// <summary>
        /// BuildSignatures checks IsCancelProcessing and IsSuspendProcessing before each file and
        /// ends its loop when either is set.
        /// </summary>
        public static bool IsCancelProcessing = false;
        public static bool IsSuspendProcessing = false;
        /// <summary>
        /// StartTick is compared with DateTime ticks; TicksPerItem is elapsed ticks divided by
        /// ItemsProcessed, e.g. 100,000,000 ticks (10 s) over 50 items gives 2,000,000 ticks, 0.2
        /// s, per item.
        /// </summary>
        public static long StartTick = 0;
        public static long TicksPerItem = 0;
        public static long TotalItems = 0;
        public static long ItemsProcessed = 0;

        /// <summary>
        /// Extensions are stored lower-case without a leading dot.
        /// </summary>
        public static List<string> fileExtensions = new List<string>();
        public static List<string> lstFindFolders = new List<string>();
        public static List<string> lstFoundFoldersToSearch = new List<string>();
        public static List<string> lstFoundFoldersSearched = new List<string>();
        /// <summary>
        /// BuildSignatures takes files from the front of this list and removes each one as it goes.
        /// </summary>
        public static List<string> lstFoundFiles = new List<string>();

        /// <summary>
        /// Incremented before each new ImageSignature takes it as its id, so ids begin at 1 after a
        /// reset to 0.
        /// </summary>
        public static int ImageSignaturesIdMaximum = 0;
        /// <summary>
        /// BuildSignatures adds entries here with groupid -1.
        /// </summary>
        public static List<ImageSignature> ImageSignatures = new List<ImageSignature>();

        public static int GroupIdMaximum = 0;
        public static List<ImageGroup> Groups = new List<ImageGroup>();

        public static void InitSpecialFolders()
        {
            string strPath = string.Empty;

            // These are always ignored
            lstSpecialFolders = new List<string>();
            // The fixed entries carry no drive letter and begin with the colon.
            lstSpecialFoldersEndsWith = new List<string>();
            lstSpecialFolders.Add(":\\$recycle.bin\\");
            lstSpecialFoldersEndsWith.Add(":\\$recycle.bin");
            lstSpecialFolders.Add(":\\recycler\\");
            lstSpecialFoldersEndsWith.Add(":\\recycler");
            lstSpecialFolders.Add(":\\recycled\\");
            lstSpecialFoldersEndsWith.Add(":\\recycled");

            // Each block below reads one environment variable; when it is unset, the ToLower call
            // throws and the empty catch leaves that folder out. Example: SystemRoot "C:\Windows"
            // gives "c:\windows\" in lstSpecialFolders and "c:\windows" in
            // lstSpecialFoldersEndsWith.
            if (Ignore.IgnoreWindows)
            {
                try
                {
                    strPath = Environment.GetEnvironmentVariable("SystemRoot").ToLower();
                    if (strPath != null)
                    {
                        strPath = strPath.ToLower();
                        if (strPath.EndsWith(@"\") == false)
                            strPath += @"\";
                        // The Contains checks keep a single copy when two variables, such as
                        // SystemRoot and windir, name the same folder.
                        if (strPath.Trim() != string.Empty)
                            if (lstSpecialFolders.Contains(strPath) == false)
                                lstSpecialFolders.Add(strPath);
                        // Drops the trailing backslash added above to give the EndsWith form.
                        strPath = strPath.Substring(0, strPath.Length - 1);
                        if (lstSpecialFoldersEndsWith.Contains(strPath) == false)
                            lstSpecialFoldersEndsWith.Add(strPath);
                    }
                }
                catch
                {
                }
                try
                {
                    strPath = Environment.GetEnvironmentVariable("windir").ToLower();
                    if (strPath != null)
                    {
                        strPath = strPath.ToLower();
                        if (strPath.EndsWith(@"\") == false)
                            strPath += @"\";
                        if (strPath.Trim() != string.Empty)
                            if (lstSpecialFolders.Contains(strPath) == false)
                                lstSpecialFolders.Add(strPath);
                        strPath = strPath.Substring(0, strPath.Length - 1);
                        if (lstSpecialFoldersEndsWith.Contains(strPath) == false)
                            lstSpecialFoldersEndsWith.Add(strPath);
                    }
                }
                catch
                {
                }
            }
            // TMP and TEMP are handled alike and may name the same folder.
            if (Ignore.IgnoreTmp)
            {
                try
                {
                    strPath = Environment.GetEnvironmentVariable("TMP").ToLower();
                    if (strPath != null)
                    {
                        strPath = strPath.ToLower();
                        if (strPath.EndsWith(@"\") == false)
                            strPath += @"\";
                        if (strPath.Trim() != string.Empty)
                            if (lstSpecialFolders.Contains(strPath) == false)
                                lstSpecialFolders.Add(strPath);
                        strPath = strPath.Substring(0, strPath.Length - 1);
                        if (lstSpecialFoldersEndsWith.Contains(strPath) == false)
                            lstSpecialFoldersEndsWith.Add(strPath);
                    }
                }
                catch
                {
                }
                try
                {
                    strPath = Environment.GetEnvironmentVariable("TEMP").ToLower();
                    if (strPath != null)
                    {
                        if (strPath.Trim() != string.Empty)
                        {
                            strPath = strPath.ToLower();
                            if (strPath.EndsWith(@"\") == false)
                                strPath += @"\";
                            if (lstSpecialFolders.Contains(strPath) == false)
                                lstSpecialFolders.Add(strPath);
                        }
                        strPath = strPath.Substring(0, strPath.Length - 1);
                        if (lstSpecialFoldersEndsWith.Contains(strPath) == false)
                            lstSpecialFoldersEndsWith.Add(strPath);
                    }
                }
                catch
                {
                }
            }

            if (Ignore.IgnoreProgramFiles)
            {
                try
                {
                    strPath = Environment.GetEnvironmentVariable("ProgramFiles").ToLower();
                    if (strPath != null)
                    {
                        if (strPath.Trim() != string.Empty)
                        {
                            strPath = strPath.ToLower();
                            if (strPath.EndsWith(@"\") == false)
                                strPath += @"\";
                            if (lstSpecialFolders.Contains(strPath) == false)
                                lstSpecialFolders.Add(strPath);
                        }
                        strPath = strPath.Substring(0, strPath.Length - 1);
                        if (lstSpecialFoldersEndsWith.Contains(strPath) == false)
                            lstSpecialFoldersEndsWith.Add(strPath);
                    }
                }
                catch
                {
                }
            }
        }
        public static void InitFileExtensions()
        {
            // A new list is made on each call, so extensions from flags that were since cleared do
            // not remain.
            fileExtensions = new List<string>();
            // Some types map to several extensions: ProcessBMP adds two and ProcessJPEG five.
            if (ProcessBMP)
            {
                fileExtensions.Add("bmp");
                fileExtensions.Add("dib");
            }
            if (ProcessGIF)
                fileExtensions.Add("gif");
            if (ProcessICO)
                fileExtensions.Add("ico");
            if (ProcessJPEG)
            {
                fileExtensions.Add("jpg");
                fileExtensions.Add("jpeg");
                fileExtensions.Add("jpe");
                fileExtensions.Add("jfif");
                fileExtensions.Add("jif");
            }
            if (ProcessPNG)
                fileExtensions.Add("png");
            if (ProcessTIFF)
            {
                fileExtensions.Add("tif");
                fileExtensions.Add("tiff");
            }
            if (ProcessWMF)
                fileExtensions.Add("wmf");
        }
        /// <summary>
        /// Removes the first group with this id, then every signature in the flat list that carries
        /// that group id.
        /// </summary>
        public static void RemoveImageGroup(int groupid)
        {
            foreach (ImageGroup group in Global.Groups)
            {
                if (group.id == groupid)
                {
                    // The break right after Remove ends the foreach before the changed list is
                    // enumerated again.
                    Global.Groups.Remove(group);
                    break;
                }
            }
            Global.ImageSignatures.RemoveAll(sig => sig.groupid == groupid);
        }
        /// <summary>
        /// Looks the image up by id only inside the named group, but removes it from the flat list
        /// by image id alone, whatever its groupid.
        /// </summary>
        public static void RemoveImageSignature(int groupid, int imageid)
        {
            foreach (ImageGroup group in Global.Groups)
            {
                if (group.id == groupid)
                {
                    foreach (ImageSignature image in group.ImageSignatures)
                    {
                        if (image.id == imageid)
                        {
                            group.ImageSignatures.Remove(image);
                            break;
                        }
                    }
                    break;
                }
            }
            foreach (ImageSignature sig in Global.ImageSignatures)
            {
                if (sig.id == imageid)
                {
                    Global.ImageSignatures.Remove(sig);
                    break;
                }
            }
        }
    }
}
