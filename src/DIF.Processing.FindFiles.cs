using System;
using System.IO;

namespace DIF {
    /// <summary>
    /// Processing finding files functions for DIF.
    /// </summary>
    static class ProcessingFindFiles {
        /// <summary>
        /// Find the image files to index.
        /// </summary>
        /// <param name="objFrmProgress">The form that manages the processing for this process.</param>
        /// <param name="objFrmMain">The main form that we will return to after this process is complete (or cancelled).</param>
        public static void FindFiles(frmProgress objFrmProgress, frmMain objFrmMain) {

            // The stage is set before any work so the rest of the processing knows which step is
            // running if it is suspended or cancelled partway.
            Processing.Stage = Processing.ProcessingStage.FindFiles;

            // use the fast .net file finding commands instead of the vb file commands
            objFrmProgress.lblStatus.Text = "Finding files starting";
            objFrmProgress.UpdateProcessingStatus(false);

            // setup time estimation variables
            Global.TotalItems = Global.lstFoundFoldersSearched.Count;
            Global.ItemsProcessed = 0;
            Global.TicksPerItem = 0;

            // set the extensions to process from global values
            Global.InitFileExtensions();

            // setup progress bar
            objFrmProgress.pbFindImageFiles.Minimum = 0;
            objFrmProgress.pbFindImageFiles.Maximum = Global.lstFoundFoldersSearched.Count;
            objFrmProgress.pbFindImageFiles.Value = objFrmProgress.pbFindImageFiles.Minimum;

            // Folders are taken from the front of the list and removed. On suspend, the list
            // therefore holds only folders not yet searched. An empty list skips the loop and goes
            // straight to completion.
            while (Global.lstFoundFoldersSearched.Count > 0 && !Global.IsSuspendProcessing && !Global.IsCancelProcessing) {
                // update progress bar, accounting for folders that don't have any subfolders (make the progress bar never get updated when it should)
                if (objFrmProgress.pbFindImageFiles.Value < objFrmProgress.pbFindImageFiles.Maximum) objFrmProgress.pbFindImageFiles.Value += 1;

                // update time estimation variables
                if (Global.ItemsProcessed < Global.TotalItems) Global.ItemsProcessed += 1;
                // This is the average number of ticks per folder since StartTick. For example,
                // 5,000,000 ticks over 10 folders gives 500,000.
                if (Global.ItemsProcessed > 0) Global.TicksPerItem = (DateTime.Now.Ticks - Global.StartTick) / Global.ItemsProcessed;

                string currentFolder = Global.lstFoundFoldersSearched[0];
                // The folder is removed before it is searched, so a folder that throws is not
                // tried again.
                Global.lstFoundFoldersSearched.RemoveAt(0);

                foreach (string extension in Global.fileExtensions) {
                    try {
                        // This runs one top-level search per extension, with a pattern such as
                        // "*.jpg". Subfolders are not searched here.
                        foreach (string f in Directory.GetFiles(currentFolder, "*." + extension)) {
                            // cancel before this inner loop if the user requested suspension or cancellation
                            if (Global.IsSuspendProcessing || Global.IsCancelProcessing) {
                                // This only leaves the file loop. Each later extension's loop
                                // breaks at once, and then the while condition ends the folder
                                // loop.
                                break;
                            }

                            // avoid duplicates on the list
                            if (!Global.lstFoundFiles.Contains(f.Trim().ToLower())) {
                                Global.lstFoundFiles.Add(f.Trim().ToLower());

                                // add the file to the status (updating the status is slow)
                                objFrmProgress.lblStatus.Text = IO.ShortenPath(f.Trim(), 80);
                                objFrmProgress.UpdateProcessingStatus(false);
                            }
                        }
                    } catch (Exception ex) {
                        // ignore access to folder denied error
                        if (ex is UnauthorizedAccessException) {
                        } else {
                            // Other errors are reported, and the search goes on with the next
                            // extension.
                            ShowError.Show("FindFiles", ex.Message);
                        }
                    }
                }
            }

            // On success this goes straight on to building signatures. Otherwise the shared stop
            // routine runs.
            if (!Global.IsCancelProcessing && !Global.IsSuspendProcessing) {
                // make sure progress indicates complete
                objFrmProgress.pbFindImageFiles.Value = objFrmProgress.pbFindImageFiles.Maximum;
                objFrmProgress.lblStatus.Text = "Finding files completed";
                objFrmProgress.UpdateProcessingStatus(false);
                objFrmProgress.ClearTimeRemaining();

                objFrmProgress.lblStatus.Text = "Saving current state";
                objFrmProgress.UpdateProcessingStatus(false);
                ProcessingBuildSignatures.BuildSignatures(objFrmProgress, objFrmMain);
            } else {
                Processing.Stop(objFrmProgress, objFrmMain);
            }
        }
    }
}
