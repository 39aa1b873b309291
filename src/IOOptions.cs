/*
 * Saves and loads the first pane's options and ignore settings, kept in the static fields of
 * Global and Ignore, as a text file. InitVars sets the path first. CreateInitialFile calls Save
 * only when no file exists yet. Save writes every setting through WriteSection: a flag becomes a
 * one-line Y or N section, and a list gets one line per entry. Read walks the file line by line,
 * remembers the last "#name#" header as the current section, and applies each non-blank line to
 * the matching setting.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace DIF
{
    /// <summary>
    /// Keeps the first pane's choices in a plain-text file of sections, laid out as IOCurrentState
    /// lays out its own: a "#name#" header line, one value per line, then a blank line. Flags are
    /// written as Y or N.
    /// </summary>
    static class IOOptions
    {
        public static string filename = string.Empty;

        /// <summary>
        /// Must run before CreateInitialFile, Save or Read, because filename starts empty.
        /// </summary>
        public static void InitVars(string startupPath)
        {
            // Joined with a backslash, so a startup path of C:\DIF gives C:\DIF\options.txt.
            filename = startupPath + "\\options.txt";
        }

        /// <summary>
        /// A first start writes the default options, so Read always finds a file.
        /// </summary>
        public static void CreateInitialFile()
        {
            if (!File.Exists(filename))
                Save();
        }

        public static void Save()
        {
            try
            {
                // The StreamWriter replaces the whole file, so the file holds exactly what is in
                // memory at this call.
                using (TextWriter write = new StreamWriter(filename))
                {
                    WriteSection(write, "processfolders", Global.ProcessFolders);
                    WriteSection(write, "showimages", Global.ShowImages);
                    WriteSection(write, "processbmp", Global.ProcessBMP);
                    WriteSection(write, "processgif", Global.ProcessGIF);
                    WriteSection(write, "processico", Global.ProcessICO);
                    WriteSection(write, "processjpeg", Global.ProcessJPEG);
                    WriteSection(write, "processpng", Global.ProcessPNG);
                    WriteSection(write, "processtiff", Global.ProcessTIFF);
                    WriteSection(write, "processwmf", Global.ProcessWMF);
                    // A single-line section in the integer's ToString form, which Read turns back
                    // with int.Parse.
                    WriteSection(write, "imagegroupingpercentage", new List<string> { Global.ImageGroupingPercentage.ToString() });
                    WriteSection(write, "imagegroupingfilenamemustmatch", Global.ImageGroupingFilenameMustMatch);
                    WriteSection(write, "imagegroupingfilesizemustmatch", Global.ImageGroupingFileSizeMustMatch);
                    WriteSection(write, "ignoretemp", Ignore.IgnoreTemp);
                    WriteSection(write, "ignoretmp", Ignore.IgnoreTmp);
                    WriteSection(write, "ignorewindows", Ignore.IgnoreWindows);
                    WriteSection(write, "ignoreprogramfiles", Ignore.IgnoreProgramFiles);
                    WriteSection(write, "ignorebw", Ignore.IgnoreBW);
                    WriteSection(write, "ignoregray", Ignore.IgnoreGray);
                    WriteSection(write, "ignorehidden", Ignore.IgnoreHidden);
                    WriteSection(write, "ignoresystem", Ignore.IgnoreSystem);
                    // An empty list writes only the header and blank line, which Read turns into
                    // an empty list.
                    WriteSection(write, "ignorefolders", Ignore.lstIgnoreFolders);
                    write.Close();
                }
            }
            catch (Exception ex)
            {
                // A failed write is reported and not rethrown, so the caller carries on.
                ShowError.Show("IOOptions.Save", ex.Message);
            }
        }

        private static void WriteSection(TextWriter write, string name, bool value)
        {
            WriteSection(write, name, new List<string> { value ? "Y" : "N" });
        }

        private static void WriteSection(TextWriter write, string name, List<string> lines)
        {
            write.WriteLine("#" + name + "#");
            foreach (string line in lines)
            {
                write.WriteLine(line);
            }
            // Read skips blank lines and changes section only at the next header, so this line
            // only separates sections in the file.
            write.WriteLine(string.Empty);
        }

        /// <summary>
        /// The saved folder lists replace those in memory; a section missing from the file leaves
        /// its option as it is.
        /// </summary>
        public static void Read()
        {
            TextReader read = null;
            try
            {
                // With no file, the return comes before the two lists are reset, so nothing in
                // memory changes.
                if (!File.Exists(filename)) return;
                // Both lists are reset even when the file has no section for them, and then they
                // stay empty.
                Global.ProcessFolders = new List<string>();
                Ignore.lstIgnoreFolders = new List<string>();
                string section = string.Empty;
                read = new StreamReader(filename);
                string line = read.ReadLine();
                while (line != null)
                {
                    // Trimming also strips leading and trailing spaces from folder paths.
                    line = line.Trim();
                    // Length > 1 keeps a lone "#" from counting as a header; "#ignorebw#" gives
                    // the section "ignorebw".
                    if (line.Length > 1 && line.StartsWith("#") && line.EndsWith("#"))
                    {
                        section = line.Substring(1, line.Length - 2);
                    }
                    else if (line != string.Empty)
                    {
                        // Only an exact "Y" reads as true; "y" or "yes" reads as false.
                        bool flag = (line == "Y");
                        // Lines before the first header, with section still empty, and lines under
                        // unknown section names match no case and are skipped.
                        switch (section)
                        {
                            case "processfolders": Global.ProcessFolders.Add(line); break;
                            case "showimages": Global.ShowImages = flag; break;
                            case "processbmp": Global.ProcessBMP = flag; break;
                            case "processgif": Global.ProcessGIF = flag; break;
                            case "processico": Global.ProcessICO = flag; break;
                            case "processjpeg": Global.ProcessJPEG = flag; break;
                            case "processpng": Global.ProcessPNG = flag; break;
                            case "processtiff": Global.ProcessTIFF = flag; break;
                            case "processwmf": Global.ProcessWMF = flag; break;
                            // int.Parse throws on text that is not a number; the catch then stops
                            // the loop, so sections after this one keep their current values.
                            case "imagegroupingpercentage": Global.ImageGroupingPercentage = int.Parse(line); break;
                            case "imagegroupingfilenamemustmatch": Global.ImageGroupingFilenameMustMatch = flag; break;
                            case "imagegroupingfilesizemustmatch": Global.ImageGroupingFileSizeMustMatch = flag; break;
                            case "ignoretemp": Ignore.IgnoreTemp = flag; break;
                            case "ignoretmp": Ignore.IgnoreTmp = flag; break;
                            case "ignorewindows": Ignore.IgnoreWindows = flag; break;
                            case "ignoreprogramfiles": Ignore.IgnoreProgramFiles = flag; break;
                            case "ignorebw": Ignore.IgnoreBW = flag; break;
                            case "ignoregray": Ignore.IgnoreGray = flag; break;
                            case "ignorehidden": Ignore.IgnoreHidden = flag; break;
                            case "ignoresystem": Ignore.IgnoreSystem = flag; break;
                            // Paths are added as written, so duplicates are kept.
                            case "ignorefolders": Ignore.lstIgnoreFolders.Add(line); break;
                        }
                    }
                    line = read.ReadLine();
                }
                read.Close();
            }
            catch (Exception ex)
            {
                // Settings applied before the failing line stay in effect.
                ShowError.Show("IOOptions.Read", ex.Message);
            }
            finally
            {
                // Closes the reader when an exception skipped the Close above.
                if (read != null) read.Close();
            }
        }
    }
}
