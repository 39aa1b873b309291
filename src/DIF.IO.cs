using System;
using System.Linq;
using System.IO;

namespace DIF
{
    static class IO
    {
        public static string DuplicateImagesFolder = string.Empty;
        private static string directorySeparator;
        private static string ellipsisChars = "...";
        private static int ellipsisLength;
        private static char dirSeparatorChar = System.IO.Path.DirectorySeparatorChar;


        /// <summary>
        /// Order matters: paths are set first, the options file is created before the read, and the
        /// duplicate folder exists before anything is moved.
        /// </summary>
        public static void Bootup(string startupPath)
        {
            InitVars(startupPath);
            IOOptions.CreateInitialFile();
            CreateDuplicateImagesFolder();

            IOOptions.Read();
            IOCurrentState.Read();
            IOGroups.Read();

            // If none have been selected for processing, then choose the first fixed drive
            if (Global.ProcessFolders.Count == 0)
            {
                DriveInfo[] drives = DriveInfo.GetDrives();
                foreach (DriveInfo drive in drives)
                {
                    if (drive.DriveType == DriveType.Fixed)
                    {
                        Global.ProcessFolders.Add(drive.Name);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Initialize the file folder and filename variables
        /// </summary>
        public static void InitVars(string startupPath)
        {
            IOLicense.InitVars(startupPath);
            IOOptions.InitVars(startupPath);
            IOCurrentState.InitVars(startupPath);
            IOGroups.InitVars(startupPath);

            directorySeparator = dirSeparatorChar.ToString();
            ellipsisLength = ellipsisChars.Length;

            // The holding folder ends in a backslash so file names can be appended directly.
            DuplicateImagesFolder = startupPath + @"\DuplicateImages\";
        }
        public static void CreateDuplicateImagesFolder()
        {
            try
            {
                System.IO.Directory.CreateDirectory(DuplicateImagesFolder);
            }
            catch (Exception ex)
            {
                ShowError.Show("IO.CreateDuplicateImagesFolder", ex.Message);
            }
        }

        /// <summary>
        /// Returns false without moving when no free target name can be found or the move fails.
        /// </summary>
        public static bool MoveToDuplicateImages(string sourceFileName)
        {
            try
            {
                string pathID =  DuplicateImagesFolderFileName(sourceFileName);
                if (pathID == string.Empty)
                    return false;

                System.IO.File.Move(sourceFileName, pathID);
                return true;
            }
            catch (Exception ex)
            {
                ShowError.Show("IO.MoveToDuplicateImages", ex.Message);
                return false;
            }
        }
        public static bool MoveToSelectedFolder(string sourceFolderName, string sourceFileName, string targetFolderName)
        {
            try
            {
                // This is never empty because the separator is always added, so the empty check
                // below never returns.
                string pathID = targetFolderName + "\\" + sourceFileName;

                if (pathID == string.Empty)
                    return false;

                // An existing file in the target is never overwritten; the move is refused
                // instead.
                if (System.IO.File.Exists(pathID) == false)
                {
                    System.IO.File.Move(sourceFolderName + "\\" + sourceFileName, pathID);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                ShowError.Show("IO.MoveToSelectedFolder", ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Flattens the full source path into one file name, so "c:\a\b.jpg" becomes "c-a-b.jpg"
        /// and "/a/b.jpg" becomes "-a-b.jpg", keeping copies from different folders apart.
        /// </summary>
        public static string DuplicateImagesFolderFileName(string sourceFileName)
        {
            try
            {
                string ID = sourceFileName;
                string prefix = string.Empty;
                string suffix = string.Empty;

                ID = ID.Replace("\\", "-");
                ID = ID.Replace("/", "-");
                ID = ID.Replace(":", string.Empty);

                bool done = false;
                if (System.IO.File.Exists(DuplicateImagesFolder + ID) == false)
                    done = true;
                if (done) 
                    return DuplicateImagesFolder + ID;

                // A name without a dot makes LastIndexOf return -1 and Substring throw; the catch
                // then returns an empty string.
                prefix = ID.Substring(0, ID.LastIndexOf("."));
                suffix = ID.Substring(ID.LastIndexOf("."));

                // The tick count is tried first and a GUID next; the empty string means all three
                // names were taken.
                string ID2 = prefix + "-" + DateTime.Now.Ticks.ToString() + suffix;
                if (System.IO.File.Exists(DuplicateImagesFolder + ID2) == false)
                    done = true;

                if (done) 
                    return DuplicateImagesFolder + ID2;

                string ID3 = prefix + "-" + Guid.NewGuid() + suffix;
                if (System.IO.File.Exists(DuplicateImagesFolder + ID3) == false)
                    done = true;

                if (done) 
                    return DuplicateImagesFolder + ID3;
                return string.Empty;
            }
            catch (Exception ex)
            {
                ShowError.Show("DuplicateImagesFolderFileName", ex.Message);
                return string.Empty;
            }
        }
        /// <summary>
        /// Replaces the middle of string with ellipza if the string length is larger than the maxLength
        /// </summary>
        /// <param name="path"></param>
        /// <param name="maxLength"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static string ShortenPath(string path, int maxLength = 80)
        {
            if (path.Length <= maxLength)
                return path;
            // With a limit no longer than the three-character ellipsis, only "..." is returned.
            if (maxLength <= ellipsisLength)
                return ellipsisChars;

            bool isLastDirChar = true;

            // these are built as pieces are added, so we know where to join them

            string partBegin = "";
            string partEnd = "";

            int indexBegin = 0;

            int indexEnd = 0;

            string[] parts = path.Split(dirSeparatorChar);
            for (int cntr = 0; cntr < parts.Length; cntr++)
            {
                string section;
                // take from the start unless we just took from there
                if (isLastDirChar)
                {
                    section = parts[indexBegin] + directorySeparator;

                    // can we add the next part?
                    if ((partBegin.Length + partEnd.Length + section.Length + ellipsisLength) > maxLength)
                    {
                        break;
                        // out of the for loop
                    }
                    partBegin += section;
                    // An empty part, as in a double separator, adds only a separator, so the same
                    // side is taken again.
                    if (section == directorySeparator)
                    {

                        // can't alternate if we took a slash
                    }
                    else
                    {

                        // next time, take from the other end
                        isLastDirChar = false;
                    }

                    indexBegin += 1;
                }
                else
                {

                    // what's the next part to take?
                    int i = parts.Length - indexEnd - 1;
                    // ordinals start at 1, indicies at 0
                    section = directorySeparator + parts[i];

                    // can we add it on?
                    if ((partBegin.Length + partEnd.Length + section.Length + ellipsisLength) > maxLength)
                    {
                        break;
                    }
                    partEnd = section + partEnd;
                    if (section == directorySeparator)
                    {
                        // last dir char stays false
                    }
                    else
                    {
                        isLastDirChar = true;
                    }

                    indexEnd += 1;

                }
            }

            // When no tail part was taken, the last part is cut to keep its rightmost characters,
            // or kept whole when it fits beside the head.
            if (partEnd == "")
            {
                partEnd = parts[parts.Length - 1];
                // the last part is too big: take from the tail, allowing for a first piece
                partEnd = partEnd.Substring(Math.Max(0, partEnd.Length + ellipsisLength + partBegin.Length - maxLength));
                // take from the tail end
            }
            // join the results
            return partBegin + ellipsisChars + partEnd;
        }
    }
}
