/*
 * Runs as the last stage: it stops processing and hides the progress window. If no groups were
 * found, it shows the empty main view and offers to start over. Otherwise it hides the start
 * panel, fills the window with the group view and maximises a resizable main form.
 */
using System.Windows.Forms;


namespace DIF
{
  static class ProcessingShowImageGroups
  {
    static public void ShowImageGroups(frmProgress objFrmProgress, frmMain objFrmMain)
    {
      // Set up show duplicate groups
      Processing.Stage = Processing.ProcessingStage.ShowImageGroups;
      Processing.Stop(objFrmProgress, objFrmMain);

      objFrmProgress.Hide();

      if (Global.Groups.Count == 0)
      {
        objFrmMain.RedrawGroups();
        objFrmMain.ShowImages();
        // Answering No leaves the empty results on screen without resetting anything.
        if (MessageBox.Show("No duplicate images found. Start new search?", "No duplicate images found", MessageBoxButtons.YesNo) == DialogResult.Yes)
        {
          objFrmMain.StartOver();
        }
      }
      else
      {
        objFrmProgress.timerShowTimeElapsed.Enabled = false;

        objFrmMain.panelFirst.Visible = false;
        objFrmMain.splitContainer1.Dock = DockStyle.Fill;
        objFrmMain.BringToFront();

        objFrmMain.splitContainer1.Visible = true;
        objFrmMain.mnuView.Visible = true;

        objFrmMain.RedrawGroups();

        objFrmMain.MaximizeBox = true;
        objFrmMain.FormBorderStyle = FormBorderStyle.Sizable;
        objFrmMain.WindowState = FormWindowState.Maximized;
      }
    }
  }
}
