/*
 * Saves and restores a scan in progress as a plain text file: the folder queues, found files,
 * processing stage, highest signature id and image signatures held in Global and Processing. Save
 * writes each part under a marker line such as #foundfiles#, then one value per line, then a blank
 * line. Read walks the file line by line, switches part whenever a marker appears and adds each
 * non-blank line to the matching list or value. InitVars must run before any other call to set the
 * path, and Delete removes the file.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace DIF
    {
        static class IOCurrentState
        {
            /// <summary>
            /// Empty until InitVars runs; while empty, Save and Delete fail into ShowError, and
            /// Read returns at once because File.Exists is false for an empty path.
            /// </summary>
            public static string filename = string.Empty;

            public static void InitVars(string startupPath)
            {
                // Joined with a literal backslash, so startupPath is expected without a trailing
                // separator.
                filename = startupPath + "\\currentstate.txt";
            }

            public static void Save()
            {
                // Errors are reported through ShowError and not rethrown, so the caller gets no
                // result telling it whether the state was written.
                try
                {
                    // StreamWriter truncates any existing file, so each Save replaces the whole
                    // state rather than appending to it.
                    using (TextWriter write = new StreamWriter(filename))
                    {
                        write.WriteLine("#totaldatarows#");
                        // Sum of all stored rows, e.g. 3 folders to search + 5 searched + 20 files
                        // + 0 when no signature list exists gives 28.
                        write.WriteLine((Global.lstFoundFoldersToSearch.Count + Global.lstFoundFoldersSearched.Count + Global.lstFoundFiles.Count + (Global.ImageSignatures == null ? 0 : Global.ImageSignatures.Count)).ToString());
                        write.WriteLine(string.Empty);
                        write.WriteLine("#processingstage#");
                        // The enum member name is written, e.g. FindFiles; Read lowercases it and
                        // matches it against a fixed set of names.
                        write.WriteLine(Processing.Stage.ToString());
                        write.WriteLine(string.Empty);
                        write.WriteLine("#foundfolderstosearch#");
                        foreach (string line in Global.lstFoundFoldersToSearch)
                        {
                            write.WriteLine(line);
                        }
                        write.WriteLine(string.Empty);
                        write.WriteLine("#foundfolderssearched#");
                        foreach (string line in Global.lstFoundFoldersSearched)
                        {
                            write.WriteLine(line);
                        }
                        write.WriteLine(string.Empty);
                        write.WriteLine("#foundfiles#");
                        foreach (string line in Global.lstFoundFiles)
                        {
                            write.WriteLine(line);
                        }
                        write.WriteLine(string.Empty);
                        write.WriteLine("#imagesignaturesidmaximum#");
                        write.WriteLine(Global.ImageSignaturesIdMaximum.ToString());
                        write.WriteLine(string.Empty);
                        write.WriteLine("#imagesignatures#");
                        // A null list writes the marker with no rows, which Read turns into an
                        // empty list.
                        if (Global.ImageSignatures != null)
                        {
                            foreach (ImageSignature imageSignature in Global.ImageSignatures)
                            {
                                // If ToOutputString fails it returns null, and WriteLine then
                                // writes an empty line, which Read skips.
                                write.WriteLine(imageSignature.ToOutputString());
                            }
                        }
                        write.WriteLine(string.Empty);
                        write.Close();
                    }
                    
                }
                catch (Exception ex)
                {
                    ShowError.Show("IOCurrentState.Save", ex.Message);
                    
                }
            }

            public static void Read()
            {
                TextReader read = null;
                try
                {
                    // A missing file leaves the current lists and stage as they are; only an
                    // existing file causes them to be cleared and rebuilt.
                    if (!File.Exists(filename)) return;
                    // section numbers the part the following lines belong to. 0 means no
                    // header seen yet, and such lines are ignored. The numbers only need to agree
                    // between the header checks and the branches below.
                    int section = 0;
                    // Cleared first so the restored rows replace, rather than add to, what is
                    // already in memory.
                    Global.lstFoundFoldersToSearch.Clear();
                    Global.lstFoundFoldersSearched.Clear();
                    Global.lstFoundFiles.Clear();
                    // Save allows a null signature list, so one is made here to read into.
                    if (Global.ImageSignatures == null) Global.ImageSignatures = new List<ImageSignature>();
                    Global.ImageSignatures.Clear();
                    int totalDataRows = 0;
                    read = new StreamReader(filename);
                    string line = read.ReadLine();
                    while (line != null)
                    {
                        // Trimming applies to data lines as well as markers, so leading or
                        // trailing spaces in a stored path are lost, and a data line equal to a
                        // marker text is taken as a marker.
                        line = line.Trim();
                        if (line == "#processingstage#")
                        {
                            section = 4;
                        }
                        else if (line == "#foundfolderstosearch#")
                        {
                            section = 1;
                        }
                        else if (line == "#foundfolderssearched#")
                        {
                            section = 2;
                        }
                        else if (line == "#foundfiles#")
                        {
                            section = 3;
                        }
                        else if (line == "#imagesignaturesidmaximum#")
                        {
                            section = 7;
                        }
                        else if (line == "#imagesignatures#")
                        {
                            section = 8;
                        }
                        else if (line == "#totaldatarows#")
                        {
                            section = 9;
                        }
                        else
                        {
                            // Blank lines, such as the separator Save writes after each part, are
                            // skipped in every branch; a part ends only when the next marker is
                            // read.
                            if (section == 1)
                            {
                                if (line.Trim() != string.Empty) Global.lstFoundFoldersToSearch.Add(line);
                            }
                            if (section == 2)
                            {
                                if (line.Trim() != string.Empty) Global.lstFoundFoldersSearched.Add(line);
                            }
                            if (section == 3)
                            {
                                if (line.Trim() != string.Empty) Global.lstFoundFiles.Add(line);
                            }
                            if (section == 4)
                            {
                                if (line.Trim() != string.Empty)
                                {
                                    // Matching ignores case, so FindFiles becomes findfiles and
                                    // restores that stage; any name not in this list, including
                                    // NotSet, sets NotSet.
                                    switch (line.Trim().ToLower())
                                    {
                                        case "findtoplevelfolders":
                                            Processing.Stage = Processing.ProcessingStage.FindTopLevelFolders;
                                            break;
                                        case "findchildfolders":
                                            Processing.Stage = Processing.ProcessingStage.FindChildFolders;
                                            break;
                                        case "findfiles":
                                            Processing.Stage = Processing.ProcessingStage.FindFiles;
                                            break;
                                        case "buildsignatures":
                                            Processing.Stage = Processing.ProcessingStage.BuildSignatures;
                                            break;
                                        case "buildgroups":
                                            Processing.Stage = Processing.ProcessingStage.BuildGroups;
                                            break;
                                        case "showimagegroups":
                                            Processing.Stage = Processing.ProcessingStage.ShowImageGroups;
                                            break;
                                        default:
                                            Processing.Stage = Processing.ProcessingStage.NotSet;
                                            break;
                                    }
                                }
                            }
                            if (section == 7)
                            {
                                // int.Parse throws on a malformed number; the catch below reports
                                // it and reading stops, so the lists keep only the rows read up to
                                // that point.
                                if (line.Trim() != string.Empty) Global.ImageSignaturesIdMaximum = int.Parse(line);
                            }
                            if (section == 8)
                            {
                                if (line.Trim() != string.Empty)
                                {
                                    // FromInputString catches its own parse errors, so a malformed
                                    // row still adds a signature holding the fields parsed before
                                    // the failure and defaults after it.
                                    ImageSignature imageSignature = new ImageSignature();
                                    imageSignature.FromInputString(line);
                                    Global.ImageSignatures.Add(imageSignature);
                                }
                            }
                            if (section == 9)
                            {
                                if (line.Trim() != string.Empty) totalDataRows = int.Parse(line);
                            }
                        }
                        line = read.ReadLine();
                    }
                    read.Close();
                    
                }
                catch (Exception ex)
                {
                    ShowError.Show("IOCurrentState.Read", ex.Message);
                }
                finally
                {
                    // Closes the reader when an exception skipped the Close above; closing it a
                    // second time after a normal run has no further effect.
                    if (read != null) read.Close();
                }
            }

            public static void Delete()
            {
                try
                {
                    // File.Delete does not throw when the file is merely absent, so deleting when
                    // no state was saved is silent; other failures go to ShowError.
                    File.Delete(filename);
                }
                catch (Exception ex)
                {
                    ShowError.Show("IOCurrentState.Delete",ex.Message);
                }
            }
        }
    
}
