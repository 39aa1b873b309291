using System;
using System.IO;


namespace DIF
{
  static class ProcessingFindFolders
  {
    /// <summary>
    /// Find top level folders from specified folder(s) and put in list (don't do any check for image files in
    /// those folders).  Only first level of subfolders is searched for other drive specifications or network device spec, then this routine is called again to process those subfolders.
    /// </summary>
    /// <param name="objFrmProgress"></param>
    /// <param name="objFrmMain"></param>
    static public void FindTopLevelFolders(frmProgress objFrmProgress, frmMain objFrmMain)
    {
      Processing.Stage = Processing.ProcessingStage.FindTopLevelFolders;
      objFrmProgress.lblStatus.Text = "Finding folders starting";
      // Iterate of folder(s) (and subfolders) to find image files in
      // Copy root folders to lstFindFolders, avoiding adding duplicate names
      // This is a list of folders for which processing has not been completed
      foreach (string strFolder in Global.ProcessFolders)
      {
        if (Processing.SpecialFolderToSkip(strFolder)) continue;
        // Folder names are trimmed and lower-cased before comparing, so "C:\Pics " and "c:\pics"
        // count as one entry.
        if (!Global.lstFindFolders.Contains(strFolder.Trim().ToLower()))
        {
          Global.lstFindFolders.Add(strFolder.Trim().ToLower());
          objFrmProgress.lblStatus.Text = IO.ShortenPath(strFolder.Trim(), 80);
        }
      }

      // Move all root and all folders and child folders to find as per option
      Global.lstFoundFoldersToSearch.Clear();
      foreach (string strFolder in Global.lstFindFolders)
      {
        try
        {
          // Blank, skipped and missing folders are dropped here so GetDirectories is only called
          // on existing folders.
          if (strFolder.Trim() != string.Empty && !Processing.SpecialFolderToSkip(strFolder) && Directory.Exists(strFolder))
          {
            if (!Global.lstFoundFoldersToSearch.Contains(strFolder.Trim().ToLower()))
            {
              Global.lstFoundFoldersToSearch.Add(strFolder.Trim().ToLower());
              objFrmProgress.lblStatus.Text = IO.ShortenPath(strFolder.Trim(), 80);
              objFrmProgress.UpdateProcessingStatus(false);
            }

            try
            {
              // See if folder exists, but if it is a parent then skip the child folders
              foreach (string found in Directory.GetDirectories(strFolder, "*.*", SearchOption.TopDirectoryOnly))
              {
                if (!Global.lstFoundFoldersToSearch.Contains(found.Trim().ToLower()))
                {
                  Global.lstFoundFoldersToSearch.Add(found.Trim().ToLower());
                  objFrmProgress.lblStatus.Text = IO.ShortenPath(found.Trim(), 80);
                  objFrmProgress.UpdateProcessingStatus(false);
                }
              }
            }
            catch (Exception ex)
            {
              // Folders the user cannot read are silently skipped; any other error is shown and
              // the loop goes on to the next folder.
              if (ex is UnauthorizedAccessException)
              {
                // Catch and ignore since we don't have permission to get the folders for this folder
              }
              else
              {
                ShowError.Show("FindTopLevelFolders", ex.Message);
              }
            }

          }
        }
        catch (Exception ex)
        {
          if (ex is UnauthorizedAccessException)
          {
            // Catch and ignore since we don't have permission to get the folders for this folder
          }
          else
          {
            ShowError.Show("FindTopLevelFolders", ex.Message);
          }
        }
      }
      FindChildFolders(objFrmProgress, objFrmMain);
    }

    static public void FindChildFolders(frmProgress objFrmProgress, frmMain objFrmMain)
    {
      Processing.Stage = Processing.ProcessingStage.FindChildFolders;
      // Works as a queue: the first folder is searched, its direct subfolders are appended, and
      // it is taken off, so the whole tree is covered breadth-first without recursion.
      while (Global.lstFoundFoldersToSearch.Count > 0 && !Global.IsSuspendProcessing && !Global.IsCancelProcessing)
      {
        // Only add folders if not already found
        if (!Global.lstFoundFoldersSearched.Contains(Global.lstFoundFoldersToSearch[0]))
        {
          string strDirectory = Global.lstFoundFoldersToSearch[0];
          // A skipped folder is removed from the queue and never looked at again.
          if (Processing.SpecialFolderToSkip(strDirectory))
          {
            Global.lstFoundFoldersToSearch.RemoveAt(0);
            continue;
          }
          objFrmProgress.lblStatus.Text = IO.ShortenPath(strDirectory, 80);
          objFrmProgress.UpdateProcessingStatus(false);
          try
          {
            // See if folder exists, but if it is a parent then skip the child folders
            foreach (string found in Directory.GetDirectories(strDirectory, "*.*", SearchOption.TopDirectoryOnly))
            {
              // Suspend or cancel is checked per subfolder so a large folder does not delay
              // stopping; folders left in the queue are kept.
              if (Global.IsSuspendProcessing || Global.IsCancelProcessing) break;
              if (!Global.lstFoundFoldersToSearch.Contains(found.Trim().ToLower()))
              {
                Global.lstFoundFoldersToSearch.Add(found.Trim().ToLower());
                objFrmProgress.lblStatus.Text = IO.ShortenPath(found.Trim(), 80);
                objFrmProgress.UpdateProcessingStatus(false);
              }
            }
          }
          catch (Exception ex)
          {
            if (ex is UnauthorizedAccessException)
            {
              // Catch and ignore since we don't have permission to get the folders for this folder
            }
            else
            {
              ShowError.Show("FindChildFolders", ex.Message);
            }
          }
          // The folder leaves the queue only once its subfolders are all queued, so a search
          // saved or stopped while it is read reads it again when resumed.
          if (Global.IsSuspendProcessing || Global.IsCancelProcessing) break;
          Global.lstFoundFoldersToSearch.RemoveAt(0);
          Global.lstFoundFoldersSearched.Add(strDirectory);
        }
        else // If folder already added, then remove (this could happen if a normally shortened folder is now a really long folder name with the same name as one already added.
        {
          Global.lstFoundFoldersToSearch.RemoveAt(0);
        }
      }
      // Only a fully finished search moves on to finding files; otherwise processing stops with
      // the queue as it is.
      if (!Global.IsCancelProcessing && !Global.IsSuspendProcessing)
      {
        objFrmProgress.lblStatus.Text = "Finding folders completed";
        objFrmProgress.UpdateProcessingStatus(false);

        objFrmProgress.lblStatus.Text = "Saving current state";
        objFrmProgress.UpdateProcessingStatus(false);

        ProcessingFindFiles.FindFiles(objFrmProgress, objFrmMain);
      }
      else
      {
        Processing.Stop(objFrmProgress, objFrmMain);
      }
    }
  }
}
