/*
 * Progress window that drives the processing stages and lets the user stop them. frmProgress_Shown
 * resumes whichever stage Processing.Stage names. Each stage reports back through
 * UpdateProcessingStatus, whose DoEvents calls let button clicks and timer ticks run in the middle
 * of a stage's loop. Cancel resets everything and writes empty files. Save & Exit saves the state
 * and raises the suspend flag, which the stages check so they stop.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

namespace DIF
{
  public partial class frmProgress : Form
  {
    /// <summary>
    /// Every stage call is passed this reference, so the caller must set it before the form is
    /// shown or StartProcessing runs.
    /// </summary>
    public frmMain objFrmMain;

    public frmProgress()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Does nothing unless Global.IsProcessing is set. With blnUpdateAll it refreshes all four
    /// counters; otherwise it refreshes only the one for the current stage. Every path calls
    /// DoEvents, which is how the cancel and save buttons and the timer get handled while a stage
    /// is busy.
    /// </summary>
    public void UpdateProcessingStatus(bool blnUpdateAll = false)
    {
      // Update progress
      if (!Global.IsProcessing) return;

      if (blnUpdateAll)
      {
        // "N0" groups thousands using the current culture, so 12345 shows as "12,345" under en-US.
        lblFoundFoldersSearched.Text = Global.lstFoundFoldersSearched.Count.ToString("N0") + " folders";
        lblFoundFiles.Text = Global.lstFoundFiles.Count.ToString("N0") + " files";
        // The per-stage branches below read ImageSignatures and Groups without this null check;
        // StartProcessing creates both lists.
        lblImageCount.Text = (Global.ImageSignatures == null ? "0" : Global.ImageSignatures.Count.ToString("N0")) + " images";
        lblGroupCount.Text = (Global.Groups == null ? "0" : Global.Groups.Count.ToString("N0")) + " groups";
        Application.DoEvents();
      }
      else
      {
        switch (DIF.Processing.Stage)
        {
          case DIF.Processing.ProcessingStage.FindTopLevelFolders:
            lblFoundFoldersSearched.Text = Global.lstFoundFoldersSearched.Count.ToString("N0") + " folders";
            Application.DoEvents();
            break;
          case DIF.Processing.ProcessingStage.FindChildFolders:
            lblFoundFoldersSearched.Text = Global.lstFoundFoldersSearched.Count.ToString("N0") + " folders";
            Application.DoEvents();
            break;
          case DIF.Processing.ProcessingStage.FindFiles:
            lblFoundFiles.Text = Global.lstFoundFiles.Count.ToString("N0") + " files";
            Application.DoEvents();
            break;
          case DIF.Processing.ProcessingStage.BuildSignatures:
            lblImageCount.Text = Global.ImageSignatures.Count.ToString("N0") + " images";
            Application.DoEvents();
            break;
          case DIF.Processing.ProcessingStage.BuildGroups:
            lblGroupCount.Text = Global.Groups.Count.ToString("N0") + " groups";
            Application.DoEvents();
            break;
        }
      }
    }

    public void ClearTimeRemaining()
    {
      lblTimeRemaining.Text = "Time left: 00:00:00";
    }

    /// <summary>
    /// If earlier results exist and the user declines, it returns with all data and saved files
    /// untouched. Otherwise the options are saved and the saved state and groups files are deleted
    /// before the reset run begins.
    /// </summary>
    public void StartProcessing()
    {
      // Just making sure not null...
      if (Global.Groups == null) Global.Groups = new List<ImageGroup>();
      if (Global.ImageSignatures == null) Global.ImageSignatures = new List<ImageSignature>();
      if (Global.Groups.Count > 0 || Global.ImageSignatures.Count > 0)
      {
        if (MessageBox.Show("Restart processing data from the beginning (discard previous processing)?", "Question", MessageBoxButtons.YesNo) != DialogResult.Yes)
        {
          return;
        }
      }
      Processing.Stage = Processing.ProcessingStage.FindTopLevelFolders;
      IOOptions.Save();
      IOCurrentState.Delete();
      IOGroups.Delete();
      Processing.StartWithReset(this, objFrmMain);
    }

    private void btnCancelProcessing_Click(object sender, EventArgs e)
    {
      if (MessageBox.Show("Cancel processing and start over?", "Question", MessageBoxButtons.YesNo) != DialogResult.Yes) return;
      btnCancelProcessing.Enabled = false;
      // This runs inside the running stage's DoEvents, so the lists below are cleared before the
      // stage sees the cancel flag; each stage checks the flag before it reads or adds to them
      // again.
      Global.IsCancelProcessing = true;
      IOCurrentState.Delete();
      if (!Global.IsProcessing)
      {
        btnCancelProcessing.Enabled = false;
      }
      // Because Groups has just been cleared rather than set to null, the IOGroups.Save below
      // writes a file with a count of 0 and no groups.
      Global.Groups.Clear();
      Global.ImageSignatures.Clear();
      Global.ImageSignaturesIdMaximum = 0;
      Processing.Stage = Processing.ProcessingStage.NotSet;
      IOCurrentState.Save();
      IOGroups.Save();
      // Resets the bars to their minimum and the counters to the same texts the designer starts
      // them with.
      pbFindImageFiles.Value = pbFindImageFiles.Minimum;
      pbImageGroups.Value = pbImageGroups.Minimum;
      pbImageSignatures.Value = pbImageSignatures.Minimum;
      lblTimeElapsed.Text = string.Empty;
      lblTimeRemaining.Text = string.Empty;
      lblStatus.Text = string.Empty;
      lblFoundFoldersSearched.Text = "0 folders";
      lblFoundFiles.Text = "0 files";
      lblImageCount.Text = "0 images";
      lblGroupCount.Text = "0 groups";
      timerShowTimeElapsed.Enabled = false;
      this.Hide();
    }

    /// <summary>
    /// Elapsed time is shown for every running stage. Remaining time is shown only for the three
    /// stages below, which track an item count.
    /// </summary>
    private void timerShowTimeElapsed_Tick(object sender, EventArgs e)
    {
      // Show time elapsed/time remaining
      if (Global.IsProcessing == true && Global.IsCancelProcessing == false && Global.IsSuspendProcessing == false)
      {
        // Elapsed time is the wall-clock ticks since StartTick; whole hours are shown, so runs
        // longer than a day keep their days.
        Global.ts =
          TimeSpan.FromTicks(DateTime.Now.Ticks - Global.StartTick);
        lblTimeElapsed.Text =
          string.Format("Elapsed time: {0:00}:{1:00}:{2:00}", (int)Global.ts.TotalHours, Global.ts.Minutes, Global.ts.Seconds);
        lblTimeElapsed.Visible = true;
        switch (Processing.Stage)
        {
          case Processing.ProcessingStage.FindFiles:
          case Processing.ProcessingStage.BuildSignatures:
          case Processing.ProcessingStage.BuildGroups:
            // Until a stage sets a total, the remaining-time label keeps its last text and
            // visibility; it starts hidden.
            if (Global.TotalItems > 0)
            {
              Global.ts =
                TimeSpan.FromTicks(Global.TicksPerItem * (Global.TotalItems - Global.ItemsProcessed));
              // For example, with TicksPerItem at 10,000,000 (one second), TotalItems at 5000 and
              // ItemsProcessed at 1400, 3600 seconds are left, shown as "Time left: 01:00:00".
              lblTimeRemaining.Text =
                string.Format("Time left: {0:00}:{1:00}:{2:00}", (int)Global.ts.TotalHours, Global.ts.Minutes, Global.ts.Seconds);
              lblTimeRemaining.Visible = true;
            }
            break;
        }
      }
    }

    private void btnSaveAndExit_Click(object sender, EventArgs e)
    {
      // Answering No leaves processing running with the timer still on.
      if (MessageBox.Show("Save data processed so far and resume when program is started again?", "Save & Exit", MessageBoxButtons.YesNo) != DialogResult.Yes) return;
      timerShowTimeElapsed.Enabled = false;
      // The current state is saved without deleting anything, so frmProgress_Shown can resume from
      // the saved stage on the next start. The running stage stops on the suspend flag, and
      // Processing.Stop then ends the program.
      IOCurrentState.Save();
      Global.IsSuspendProcessing = true;
    }

    /// <summary>
    /// Every running stage gets IsProcessing set first, because UpdateProcessingStatus and the
    /// timer do nothing without it. NotSet stops at once, and any unlisted stage falls back to a
    /// fresh start from FindTopLevelFolders.
    /// </summary>
    public void frmProgress_Shown(object sender, EventArgs e)
    {
      switch (Processing.Stage)
      {
        case Processing.ProcessingStage.NotSet:
          timerShowTimeElapsed.Enabled = false;
          Processing.Stop(this, objFrmMain);
          break;
        case Processing.ProcessingStage.FindTopLevelFolders:
          timerShowTimeElapsed.Enabled = true;
          Global.IsProcessing = true;
          ProcessingFindFolders.FindTopLevelFolders(this, objFrmMain);
          break;
        case Processing.ProcessingStage.FindChildFolders:
          timerShowTimeElapsed.Enabled = true;
          Global.IsProcessing = true;
          ProcessingFindFolders.FindChildFolders(this, objFrmMain);
          break;
        case Processing.ProcessingStage.FindFiles:
          timerShowTimeElapsed.Enabled = true;
          Global.IsProcessing = true;
          ProcessingFindFiles.FindFiles(this, objFrmMain);
          break;
        case Processing.ProcessingStage.BuildSignatures:
          timerShowTimeElapsed.Enabled = true;
          Global.IsProcessing = true;
          ProcessingBuildSignatures.BuildSignatures(this, objFrmMain);
          break;
        case Processing.ProcessingStage.BuildGroups:
          timerShowTimeElapsed.Enabled = true;
          Global.IsProcessing = true;
          ProcessingBuildGroups.BuildGroups(this, objFrmMain);
          break;
        case Processing.ProcessingStage.ShowImageGroups:
          // The timer is turned off for the results stage, so elapsed and remaining times stop
          // updating there.
          timerShowTimeElapsed.Enabled = false;
          Global.IsProcessing = true;
          ProcessingShowImageGroups.ShowImageGroups(this, objFrmMain);
          break;
        default:
          timerShowTimeElapsed.Enabled = true;
          Global.IsProcessing = true;
          Processing.Stage = Processing.ProcessingStage.FindTopLevelFolders;
          ProcessingFindFolders.FindTopLevelFolders(this, objFrmMain);
          break;
      }
    }

    /// <summary>
    /// Hooked to the Load event in the designer, so removing it also means removing that hookup.
    /// </summary>
    private void frmProgress_Load(object sender, EventArgs e)
    {

    }
  }
}
