/*
 * Runs the main window of a duplicate image search. The first pane gathers the folders to search,
 * the folders to skip, the file types, the ignore options and the match settings. SaveOptions
 * copies them into Global and Ignore before Processing runs with objFrmProgress and this form. The
 * result pane lists Global.Groups in gridViewGroup and shows the chosen group's images in
 * gridViewImages, with thumbnails and a preview. A mark lives both in image cell 0 and in
 * ImageSignature.marked, and three flags keep handlers quiet while code itself changes controls.
 */
namespace DIF
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Diagnostics;

    public partial class frmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set for the whole of ShowImages and during the grid rewrite in UpdateGroupMarked. While
        /// it is true, a change to chkSelectThisGroupAll does not remark the group, so filling the
        /// grid from stored marks cannot write marks back.
        /// </summary>
        private bool WhilePopulatingGroupImages = false;
        /// <summary>
        /// Set around each row added in RedrawGroups, so a SelectionChanged raised by adding a row
        /// does not run ShowImages once per group.
        /// </summary>
        private bool WhileAddingGroup = false;
        /// <summary>
        /// Set while UpdateImageStatus writes chkSelectThisGroupAll.Checked, so that write is not
        /// taken as the user ticking or clearing the whole group.
        /// </summary>
        private bool WhileUpdatingImageStatus = false;
        /// <summary>
        /// One dialog instance is reused for every ignore, move and delete. Each caller sets all of
        /// its fields again before InitForm, because values from the last use stay on the object.
        /// </summary>
        public frmAction objFrmAction = new frmAction();
        /// <summary>
        /// Passed to Processing and ProcessingBuildGroups. StartOver and the load handler reset its
        /// bars and labels.
        /// </summary>
        public frmProgress objFrmProgress = new frmProgress();
        /// <summary>
        /// Full path of the image now in picPreview, or empty when the preview is cleared.
        /// picPreview_DoubleClick opens it.
        /// </summary>
        private String picPreviewFilename = String.Empty;
        /// <summary>
        /// True only while frmMain_Load runs, so that setting chkShowImages from the stored options
        /// does not save the options straight back.
        /// </summary>
        private bool blnFormLoad = false;

        public frmMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets Global.FontScaling from this form's horizontal DPI. A value of 120 gives 1.25 and
        /// 144 gives 1.5, while 96 and every other value, 192 included, leave 1.0. Grid column
        /// widths, the splitter position and the progress form height are multiplied by it.
        /// </summary>
        public void DetermineWindowsDisplaySetting()
        {
            float x;
            // The Graphics object is needed only to read DpiX, so it is disposed at once.
            Graphics g = this.CreateGraphics();
            x = g.DpiX;
            g.Dispose();
            Global.FontScaling = 1.0F;   // 100% (96 dpi)
            if (x == 120) Global.FontScaling = 1.25F;   // 125%
            if (x == 144) Global.FontScaling = 1.50F;   // 150%
        }

        /// <summary>
        /// Centres the form on the primary screen's working area using integer division. A 1920 by
        /// 1040 area and a 790 by 495 form give Top 520 - 247 = 273 and Left 960 - 395 = 565.
        /// </summary>
        public void Recenter()
        {
            this.Top = (Screen.PrimaryScreen.WorkingArea.Height / 2) - (this.Height / 2);
            this.Left = (Screen.PrimaryScreen.WorkingArea.Width / 2) - (this.Width / 2);
        }

        #region frmMain_Load
        /// <summary>
        /// Runs once when the form loads. The DPI is read first because the column widths below
        /// depend on it. The data folders are created and the licence is checked before the stored
        /// folders and options are shown. blnFormLoad brackets the whole method, so handlers fired
        /// by setting controls can tell loading from user input.
        /// </summary>
        public void frmMain_Load(object sender, EventArgs e)
        {
            this.blnFormLoad = true;

            DetermineWindowsDisplaySetting();

            // Make folder and ignore folder grids 100% or 125% wide
            if (Global.FontScaling == 1)
            {
                gridViewFoldersToSearch.Columns[0].Width = 313;
                gridViewIgnorePaths.Columns[0].Width = 313;
            }
            else
            {
                // Convert.ToInt32 rounds half to even: 313 * 1.25 = 391.25 gives 391, and 313 *
                // 1.5 = 469.5 gives 470.
                gridViewFoldersToSearch.Columns[0].Width = Convert.ToInt32(313 * Global.FontScaling);
                gridViewIgnorePaths.Columns[0].Width = Convert.ToInt32(313 * Global.FontScaling);
            }

            // Set form size
            this.Height = 495;
            this.Width = 790;
            this.Recenter();

            // The form height should never change
            this.MaximizeBox = false;
            // A fixed single border with no maximize box keeps the first pane at 790 by 495.
            // StartOver restores this same state.
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;

            // We are starting on the first pane, all others are hidden
            panelFirst.Dock = DockStyle.Fill;
            panelFirst.BringToFront();
            panelFirst.Visible = true;

            // Hide the view menu
            mnuView.Visible = false;

            // Bootup, create folders
            IO.Bootup(Global.DataPath);

            // Modify system based on whether we are licensed
            ModifySystemBasedOnLicense();

            // Show the folders selected for search
            gridViewFoldersToSearch.AllowUserToAddRows = false;
            // With AllowUserToAddRows off the grid has no trailing new row, so Rows.Count - 1
            // below is the row just added. The setting is switched back on after the loop.
            gridViewFoldersToSearch.Rows.Clear();
            int r;
            foreach (string s in Global.ProcessFolders)
            {
                gridViewFoldersToSearch.Rows.Add(1);
                r = gridViewFoldersToSearch.Rows.Count - 1;
                gridViewFoldersToSearch.Rows[r].Cells[0].Value = s;
            }
            gridViewFoldersToSearch.AllowUserToAddRows = true;

            // Set up progress BPs
            objFrmProgress.pbFindImageFiles.Value = objFrmProgress.pbFindImageFiles.Minimum;
            objFrmProgress.pbImageSignatures.Value = objFrmProgress.pbImageSignatures.Minimum;
            objFrmProgress.pbImageGroups.Value = objFrmProgress.pbImageGroups.Minimum;

            // Populate grid with data
            InitSearchFolders();
            InitIgnoreFolders();
            PopulateOptions();

            this.blnFormLoad = false;
        }
        #endregion

        #region InitSearchFolders
        /// <summary>
        /// Rebuilds the search grid from Global.ProcessFolders. It adds at least 100 blank rows, or
        /// one per folder when there are more, so 3 folders give 100 rows with the first 3 filled
        /// and 150 folders give 150 rows. Each Rows.Add raises RowsAdded, which puts the browse
        /// icon in column 1.
        /// </summary>
        public void InitSearchFolders()
        {
            // Put at least 100 empty rows in here
            gridViewFoldersToSearch.Rows.Clear();
            int totalrows = 100;
            if (Global.ProcessFolders.Count > 100) totalrows = Global.ProcessFolders.Count;

            // Make count = rows we need
            for (int r = 0; r < totalrows; r++)
            {
                gridViewFoldersToSearch.Rows.Add(1);
            }

            // Show search folders list
            for (int r = 0; r < Global.ProcessFolders.Count; r++)
            {
                gridViewFoldersToSearch.Rows[r].Cells[0].Value = Global.ProcessFolders[r];
                // Clears the Browse tooltip that the RowsAdded handler set, on the filled rows
                // only. The padding rows keep theirs.
                gridViewFoldersToSearch.Rows[r].Cells[1].ToolTipText = string.Empty;
            }
        }
        #endregion

        #region InitIgnoreFolders
        /// <summary>
        /// Same layout as InitSearchFolders, filled from Ignore.lstIgnoreFolders. StartOver calls
        /// it again so the grid shows the list that SaveOptions last stored.
        /// </summary>
        public void InitIgnoreFolders()
        {
            // Put at least 100 empty rows in here
            gridViewIgnorePaths.Rows.Clear();
            int totalrows = 100;
            if (Ignore.lstIgnoreFolders.Count > 100) totalrows = Ignore.lstIgnoreFolders.Count;

            // Make count = rows we need
            for (int r = 0; r < totalrows; r++)
            {
                gridViewIgnorePaths.Rows.Add(1);
            }

            // Show ignore folders list
            for (int r = 0; r < Ignore.lstIgnoreFolders.Count; r++)
            {
                gridViewIgnorePaths.Rows[r].Cells[0].Value = Ignore.lstIgnoreFolders[r];
                gridViewIgnorePaths.Rows[r].Cells[1].ToolTipText = string.Empty;
            }

        }
        #endregion

        #region frmMain_Shown
        /// <summary>
        /// Runs after the form first appears. An unlicensed copy shows the modal nag dialog first.
        /// When Processing.Stage holds a stage from an earlier session, processing resumes from it.
        /// The exception is a ShowImageGroups stage with no stored groups, which stays on the first
        /// pane.
        /// </summary>
        private void frmMain_Shown(object sender, EventArgs e)
        {
            if (!License.IsLicensed)
            {
                frmNag objFrmNag = new frmNag();
                objFrmNag.ShowDialog();
            }

            if (Processing.Stage == Processing.ProcessingStage.NotSet)
            {
                // New run
                // Nothing to do here...
            }
            else
            {
                if (Processing.Stage == Processing.ProcessingStage.ShowImageGroups)
                {
                    if (Global.Groups.Count == 0)
                    {
                        // No groups stored. Back to start.
                        return;
                    }
                }

                // Pick up where we left off
                Processing.ResumeProcessing(objFrmProgress, this);
            }
        }
        #endregion

        #region ModifySystemBasedOnLicense
        /// <summary>
        /// Rechecks the licence, then sets the title and the two licence menu items to match. The
        /// separator before the about item is shown only together with those items. Called at load
        /// and again after the licence entry dialog closes.
        /// </summary>
        private void ModifySystemBasedOnLicense()
        {
            License.CheckLicense();
            this.Text = "Duplicate Image Finder" + (License.IsLicensed ? "" : " (unlicensed)");
            orderLicenseToolStripMenuItem.Visible = !License.IsLicensed;
            enterLicenseNumberToolStripMenuItem.Visible = !License.IsLicensed;
            mnuSepAbout.Visible = !License.IsLicensed;
        }
        #endregion

        #region frmMain_FormClosing
        /// <summary>
        /// Closing during a run raises the cancel flag for the running stage; the close itself is
        /// not stopped here. A run that is already suspended gets no cancel flag.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Global.IsProcessing && !Global.IsSuspendProcessing)
                Global.IsCancelProcessing = true;
        }
        #endregion

        #region ShowMessageBox
        public void ShowMessageBox(String message, String title)
        {
            MessageBox.Show(message, title);
        }
        #endregion

        #region ExitDIF
        /// <summary>
        /// Shared by the exit menu item and the Escape key. With a run active that is neither
        /// cancelled nor suspended, it asks first: Yes saves the current state and suspends the
        /// run, and No does nothing. In every other case the application exits at once.
        /// </summary>
        private void ExitDIF()
        {
            if (Global.IsProcessing && !Global.IsCancelProcessing && !Global.IsSuspendProcessing)
            {
                if (System.Windows.Forms.MessageBox.Show("Stop processing and exit?", "Question", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    // Shown on the progress form while IOCurrentState.Save writes the state.
                    objFrmProgress.lblStatus.Text = "Saving current state";
                    IOCurrentState.Save();
                    // The running stage stops on this flag, and Processing.Stop ends the program.
                    Global.IsSuspendProcessing = true;
                }
            }
            else
            {
                System.Windows.Forms.Application.Exit();
            }
        }
        #endregion

        #region exitToolStripMenuItem_Click
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ExitDIF();
        }
        #endregion

        #region helpToolStripMenuItem1_Click
        private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The help PDF is looked for beside the executable and opened through Process.Start,
            // using the program the system has for that file type. A missing file only brings up a
            // message.
            String f = Application.StartupPath + "\\difhelp.pdf";
            if (File.Exists(f))
            {
                Process.Start(f);
            }
            else
            {
                MessageBox.Show("Missing help file DIFhelp.pdf", "Help file missing", MessageBoxButtons.OK);
            }
        }
        #endregion

        #region orderLicenseToolStripMenuItem_Click
        private void orderLicenseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the order page through Process.Start, which hands the address to the default
            // browser.
            Process.Start("http://www.pelvetro.example");
        }
        #endregion

        #region enterLicenseNumberToolStripMenuItem_Click
        private void enterLicenseNumberToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog is modal, so the licence state is refreshed only after it closes.
            frmEnterLicense objFrmEnterLicense = new frmEnterLicense();
            objFrmEnterLicense.ShowDialog();
            ModifySystemBasedOnLicense();
        }
        #endregion

        #region aboutToolStripMenuItem_Click
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmAbout objFrmAbout = new frmAbout();
            objFrmAbout.ShowDialog();
        }
        #endregion

        #region GetSelectedGroupId
        /// <summary>
        /// Reads the group id, kept as text in column 2, from the first selected group row. Any
        /// failure, such as no selected row or an empty cell, returns -1 instead of throwing.
        /// </summary>
        private int GetSelectedGroupId()
        {
            try
            {
                return int.Parse(gridViewGroup.SelectedRows[0].Cells[2].Value.ToString());
            }
            catch
            {
                return -1;
            }
        }
        #endregion

        #region GetSelectedImageId
        /// <summary>
        /// Reads the image id from column 14 of the first selected image row. It returns -1 when no
        /// row is selected or the cell is empty or not a number.
        /// </summary>
        private int GetSelectedImageId()
        {
            try
            {
                return int.Parse(gridViewImages.SelectedRows[0].Cells[14].Value.ToString());
            }
            catch
            {
                return -1;
            }
        }
        #endregion

        #region GetImageIdInRow
        /// <summary>
        /// Same as GetSelectedImageId, but for a given row index; an index out of range also yields
        /// -1.
        /// </summary>
        private int GetImageIdInRow(int row)
        {
            try
            {
                return int.Parse(gridViewImages.Rows[row].Cells[14].Value.ToString());
            }
            catch
            {
                return -1;
            }
        }
        #endregion

        #region gridViewGroup_CellContentClick
        /// <summary>
        /// Handles the buttons in the group grid. Columns 1, 3 and 4 open frmAction to ignore, move
        /// or delete the whole group, and columns 0 and 2 do nothing. Header clicks arrive with row
        /// -1 and are dropped before any lookup.
        /// </summary>
        private void gridViewGroup_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
                return;

            switch (e.ColumnIndex)
            {
                case 0:           // group
                    break;

                case 1:           // ignore this group button
                    objFrmAction.objFrmMain = this;
                    objFrmAction.ActionMode = frmAction.ActionType.Ignore;
                    objFrmAction.ItemMode = frmAction.ItemType.Group;
                    // The paths come from the clicked row, but both ids come from the current
                    // selection. The two can differ if the click did not move the selection.
                    objFrmAction.lstPaths =  GetPathsForGroupInRow(e.RowIndex);
                    objFrmAction.SelectedGroupId = GetSelectedGroupId();
                    objFrmAction.SelectedImageId = GetSelectedImageId();
                    // InitForm reads the fields set above, so it must come after them. ShowDialog
                    // blocks until the action dialog closes.
                    objFrmAction.InitForm();
                    objFrmAction.Recenter();
                    objFrmAction.ShowDialog();
                    break;

                case 2:           // group id
                    break;

                case 3:           // move this group button
                    objFrmAction.objFrmMain = this;
                    objFrmAction.ActionMode = frmAction.ActionType.Move;
                    objFrmAction.ItemMode = frmAction.ItemType.Group;
                    objFrmAction.lstPaths = GetPathsForGroupInRow(e.RowIndex);
                    objFrmAction.SelectedGroupId = GetSelectedGroupId();
                    objFrmAction.SelectedImageId = GetSelectedImageId();
                    objFrmAction.InitForm();
                    objFrmAction.Recenter();
                    objFrmAction.ShowDialog();
                    break;

                case 4:           // delete this group button
                    objFrmAction.objFrmMain = this;
                    objFrmAction.ActionMode = frmAction.ActionType.Delete;
                    objFrmAction.ItemMode = frmAction.ItemType.Group;
                    objFrmAction.lstPaths = GetPathsForGroupInRow(e.RowIndex);
                    objFrmAction.SelectedGroupId = GetSelectedGroupId();
                    objFrmAction.SelectedImageId = GetSelectedImageId();
                    objFrmAction.InitForm();
                    objFrmAction.Recenter();
                    objFrmAction.ShowDialog();
                    break;
            }
        }
        #endregion

        #region GetPathForImageInRow
        /// <summary>
        /// Returns the folder in column 2 of the row, not the full file name; the file name is in
        /// column 3. A missing row or an empty cell is reported through ShowError and gives an
        /// empty string.
        /// </summary>
        private string GetPathForImageInRow(int row)
        {
            try
            {
                return gridViewImages.Rows[row].Cells[2].Value.ToString();
            }
            catch(Exception e2)
            {
                ShowError.Show("GetPathForImageInRow", e2.Message);
            }

            return string.Empty;
        }
        #endregion

        #region GetPathForSelectedImage
        /// <summary>
        /// Works as GetPathForImageInRow, but for the first selected image row.
        /// </summary>
        private string GetPathForSelectedImage()
        {
            try
            {
                return gridViewImages.SelectedRows[0].Cells[2].Value.ToString();
            }
            catch (Exception e2)
            {
                ShowError.Show("GetPathForSelectedImage", e2.Message);
            }

            return string.Empty;
        }
        #endregion

        #region GetImageIdForImageInRow
        /// <summary>
        /// Differs from GetImageIdInRow only in reporting a failure through ShowError before
        /// returning -1.
        /// </summary>
        private int GetImageIdForImageInRow(int row)
        {
            try
            {
                return int.Parse(gridViewImages.Rows[row].Cells[14].Value.ToString());
            }
            catch(Exception e2)
            {
                ShowError.Show("GetImageIdForImageInRow", e2.Message);
            }

            return -1;
        }
        #endregion

        #region GetGroupIdForImageInRow
        /// <summary>
        /// Reads the owning group id from column 15, which ShowImages fills from
        /// ImageSignature.groupid. Returns -1 after reporting a failure.
        /// </summary>
        private int GetGroupIdForImageInRow(int row)
        {
            try
            {
                return int.Parse(gridViewImages.Rows[row].Cells[15].Value.ToString());
            }
            catch(Exception e2)
            {
                ShowError.Show("GetGroupIdForImageInRow", e2.Message);
            }

            return -1;
        }
        #endregion

        #region GetPathsForGroupInRow
        /// <summary>
        /// Collects the distinct folders of every image in the group shown in the row, in member
        /// order. Folders are compared case-sensitively, so members in folders A, A and B give the
        /// list A, B. The search stops at the first group with a matching id. An id that cannot be
        /// parsed is reported, and an empty list is returned.
        /// </summary>
        private List<string> GetPathsForGroupInRow(int row)
        {
            List<string> lstPaths = new List<string>();

            try
            {
                int groupId = int.Parse(gridViewGroup.Rows[row].Cells[2].Value.ToString());
                foreach (ImageGroup ig in Global.Groups)
                {
                    if (ig.id == groupId)
                    {
                        foreach (ImageSignature isi in ig.ImageSignatures)
                        {
                            if (!lstPaths.Contains(isi.path))
                            {
                                lstPaths.Add(isi.path);
                            }
                        }
                        break;
                    }
                }
            }
            catch (Exception e2)
            {
                ShowError.Show("GetPathsForGroupInRow", e2.Message);
            }

            return lstPaths;
        }
        #endregion

        #region GetPathsForSelectedGroup
        private List<string> GetPathsForSelectedGroup()
        {
            List<string> lstPaths = new List<string>();

            try
            {
                int groupId = int.Parse(gridViewGroup.SelectedRows[0].Cells[2].Value.ToString());
                foreach (ImageGroup ig in Global.Groups)
                {
                    if (ig.id == groupId)
                    {
                        foreach (ImageSignature isi in ig.ImageSignatures)
                        {
                            if (!lstPaths.Contains(isi.path))
                            {
                                lstPaths.Add(isi.path);
                            }
                        }
                        break;
                    }
                }
            }
            catch (Exception e2)
            {
                ShowError.Show("GetPathsForSelectedGroup", e2.Message);
            }

            return lstPaths;
        }
        #endregion

        #region gridViewImages_CellContentClick
        /// <summary>
        /// Handles the image grid's cells. Column 0 toggles the mark, column 9 opens the file, and
        /// columns 10, 11 and 13 open frmAction to ignore, move or delete that single image. The
        /// other columns, column 12 included, take no action here.
        /// </summary>
        private void gridViewImages_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
                return;

            switch (e.ColumnIndex)
            {
                case 0:           // select row
                    SelectImageInRow(e.RowIndex);
                    break;

                case 1:           // image small
                    break;

                case 2:           // path
                    break;
                   
                case 3:           // filename
                    break;
                   
                case 4:           // size
                    break;
                   
                case 5:           // height
                    break;
                   
                case 6:           // width
                    break;
                   
                case 7:           // created date
                    break;
                   
                case 8:           // modified date
                    break;

                case 9:           // open this image button
                    OpenImageInRow(e.RowIndex);
                    break;

                case 10:           // ignore this image button
                    objFrmAction.objFrmMain = this;
                    objFrmAction.ActionMode = frmAction.ActionType.Ignore;
                    objFrmAction.ItemMode = frmAction.ItemType.Image;
                    // lstPaths is cleared rather than replaced, so the dialog keeps its own list
                    // object, now holding only this image's folder.
                    objFrmAction.lstPaths.Clear();
                    objFrmAction.lstPaths.Add(GetPathForImageInRow(e.RowIndex));
                    // Unlike the group buttons, both ids here come from the clicked row's columns
                    // 15 and 14.
                    objFrmAction.SelectedGroupId = GetGroupIdForImageInRow(e.RowIndex); 
                    objFrmAction.SelectedImageId = GetImageIdForImageInRow(e.RowIndex); 
                    objFrmAction.InitForm();
                    objFrmAction.Recenter();
                    objFrmAction.ShowDialog();
                    break;

                case 11:           // move this image button
                    objFrmAction.objFrmMain = this;
                    objFrmAction.ActionMode = frmAction.ActionType.Move;
                    objFrmAction.ItemMode = frmAction.ItemType.Image;
                    objFrmAction.lstPaths.Clear();
                    objFrmAction.lstPaths.Add(GetPathForImageInRow(e.RowIndex));
                    objFrmAction.SelectedGroupId = GetGroupIdForImageInRow(e.RowIndex); 
                    objFrmAction.SelectedImageId = GetImageIdForImageInRow(e.RowIndex); 
                    objFrmAction.InitForm();
                    objFrmAction.Recenter();
                    objFrmAction.ShowDialog();
                    break;

                case 12:           // move to selected folder 
                    break;

                case 13:               // delete this image
                    objFrmAction.objFrmMain = this;
                    objFrmAction.ActionMode = frmAction.ActionType.Delete;
                    objFrmAction.ItemMode = frmAction.ItemType.Image;
                    objFrmAction.lstPaths.Clear();
                    objFrmAction.lstPaths.Add(GetPathForImageInRow(e.RowIndex));
                    objFrmAction.SelectedGroupId = GetGroupIdForImageInRow(e.RowIndex); 
                    objFrmAction.SelectedImageId = GetImageIdForImageInRow(e.RowIndex); 
                    objFrmAction.InitForm();
                    objFrmAction.Recenter();
                    objFrmAction.ShowDialog();
                    break;
            }
        }
        #endregion

        #region ClearRightPane
        /// <summary>
        /// Clears the preview, its file name and the image grid together, so a double click on an
        /// empty preview cannot open the previous group's image.
        /// </summary>
        public void ClearRightPane()
        {
            picPreview.Image = null;
            picPreviewFilename = String.Empty;
            gridViewImages.Rows.Clear();
        }
        #endregion

        #region ShowImages
        /// <summary>
        /// Fills gridViewImages from the group whose id is in column 2 of the first selected group
        /// row. Each member gets one row whether or not its file loads. Thumbnails are built only
        /// when chkShowImages is ticked, and the first member whose file loads becomes the preview.
        /// Any other error leaves the grid as far as it got and is ignored. After the loop, or
        /// after such an error, UpdateImageStatus refreshes the status line.
        /// </summary>
        public void ShowImages()
        {
            WhilePopulatingGroupImages = true;

            try
            {
                // Exit if there is nothing in the grid
                if (gridViewGroup.Rows.Count == 0)
                {
                    ClearRightPane();
                    return;
                }

                // When there are groups but none is selected, the current image grid is left as it
                // is.
                if (gridViewGroup.SelectedRows.Count == 0)
                    return;

                // Locals
                int row;
                Image objImagePreview = null;
                int cntMarked = 0;
                bool blnShowFirstImage = false;

                // Clean up
                ClearRightPane();

                // Comparison value from Grid
                int groupId = int.Parse(gridViewGroup.SelectedRows[0].Cells[2].Value.ToString());

                // Search for group
                foreach (ImageGroup ig in Global.Groups)
                {
                    if (ig.id == groupId)
                    {
                        foreach (ImageSignature isi in ig.ImageSignatures)
                        {
                            // Add empty row
                            gridViewImages.Rows.Add(1);
                            row = gridViewImages.Rows.Count - 1;

                            // Count marked images
                            if (isi.marked)
                                cntMarked++;

                            // A file that cannot be loaded is reported, and its row and the
                            // rest of the group are still listed.
                            try
                            {
                                // Images
                                if (chkShowImages.Checked)
                                {
                                    // Thumbnails keep the aspect ratio, fit within a 64 pixel box,
                                    // and are never enlarged.
                                    Image objImage = Image.FromFile(Path.Combine(isi.path, isi.filename));

                                    // Resize image
                                    float ht = -1;
                                    float wd = -1;

                                    // A 200 wide by 100 high image is wider than tall, so it gets
                                    // width 64 and height 64 * 0.5 = 32. A 100 wide by 300 high
                                    // image gets height 64 and width 64 * 0.333 = 21.3, cut to 21
                                    // by the int cast. A 40 by 50 image keeps its size.
                                    if ((objImage.Height <= 64) && (objImage.Width <= 64))  // Small image, dont enlarge
                                    {
                                        ht = objImage.Height;
                                        wd = objImage.Width;
                                    }
                                    else  // Larger image, shrink proportionately
                                    {
                                        wd = 64;
                                        ht = 64;
                                        if (objImage.Height < objImage.Width)
                                        {
                                            if (objImage.Width != 0)
                                                ht = 64 * ((float)objImage.Height / objImage.Width);
                                        }
                                        else
                                        {
                                            if (objImage.Height != 0)
                                                wd = 64 * ((float)objImage.Width / objImage.Height);
                                        }
                                    }

                                    // Create resized image
                                    Bitmap objBmpImageSmall = new Bitmap(objImage, new Size((int)wd, (int)ht));
                                    // The thumbnail is a separate Bitmap, so the loaded image can
                                    // be disposed at once and the grid does not keep the file
                                    // open.
                                    gridViewImages.Rows[row].Cells[1].Value = objBmpImageSmall;

                                    // Resource cleanup
                                    objImage.Dispose();
                                    GC.Collect();
                                }

                                // Show preview
                                if (!blnShowFirstImage)
                                {
                                    // Execution reaches this only after the thumbnail step
                                    // succeeded or was skipped. A member whose file fails to load
                                    // therefore leaves the flag false, and the next member is
                                    // tried.
                                    objImagePreview = Image.FromFile(Path.Combine(isi.path, isi.filename));
                                    // Copying into a new Bitmap and disposing the loaded image
                                    // releases the file, so the previewed image can still be moved
                                    // or deleted through frmAction.
                                    Bitmap objBmpImagePreview = new Bitmap(objImagePreview);
                                    objImagePreview.Dispose();
                                    GC.Collect();
                                    picPreview.Image = objBmpImagePreview;
                                    picPreviewFilename = Path.Combine(isi.path, isi.filename);
                                    blnShowFirstImage = true;
                                }
                            }
                            catch (Exception e2)
                            {
                                ShowError.Show("ShowImages", e2.Message);
                            }

                            // Marks are stored in the cell as a bool, the value Mono's check box
                            // cell draws a tick for and writes itself. Every reader compares
                            // ToString() to "true" in any case; a null cell counts as unmarked.
                            gridViewImages.Rows[row].Cells[0].Value = isi.marked;
                            gridViewImages.Rows[row].Cells[2].Value = isi.path;
                            gridViewImages.Rows[row].Cells[3].Value = isi.filename;
                            gridViewImages.Rows[row].Cells[4].Value = isi.size;
                            gridViewImages.Rows[row].Cells[5].Value = isi.height;  
                            gridViewImages.Rows[row].Cells[6].Value = isi.width; 
                            // The custom format gives the month with no leading zero, a two-digit
                            // day, a four-digit year and a 12-hour clock with the AM/PM
                            // designator. The slashes become the current culture's date separator.
                            gridViewImages.Rows[row].Cells[7].Value = isi.createdate.ToString("M/dd/yyyy h:mm tt");  
                            gridViewImages.Rows[row].Cells[8].Value = isi.modifydate.ToString("M/dd/yyyy h:mm tt");  
                            gridViewImages.Rows[row].Cells[9].ToolTipText = "Open";
                            gridViewImages.Rows[row].Cells[10].ToolTipText = "Ignore";
                            gridViewImages.Rows[row].Cells[11].ToolTipText = "Move";
                            gridViewImages.Rows[row].Cells[13].ToolTipText = "Delete";
                            // Columns 14 and 15 hold the ids that SelectImageInRow,
                            // UpdateGroupMarked and the action dialog use to find the signature
                            // again.
                            gridViewImages.Rows[row].Cells[14].Value = isi.id;
                            gridViewImages.Rows[row].Cells[15].Value = isi.groupid;
                        }
                        chkSelectThisGroupAll.Checked = false;
                        // Ticked only when there is at least one row and every row is marked.
                        // WhilePopulatingGroupImages keeps this change from remarking the group.
                        if ((gridViewImages.Rows.Count > 0) && (gridViewImages.Rows.Count == cntMarked))
                        {
                            chkSelectThisGroupAll.Checked = true;
                        }

                        gridViewImages.AutoResizeColumns();
                        break;

                    }
                }
            }
            catch
            {
            }

            // UpdateImageStatus sets the select-all box again from the grid, where zero rows count
            // as all marked.
            UpdateImageStatus();
            WhilePopulatingGroupImages = false;
        }
        #endregion

        #region OpenImageInRow
        /// <summary>
        /// Builds the file name by joining columns 2 and 3 with a backslash and opens it with the
        /// program the system has for its type. The case of no associated program is recognised by
        /// the text of the exception message. Any other message goes to ShowError.
        /// </summary>
        private void OpenImageInRow(int r)
        {
            try
            {
                System.Diagnostics.Process.Start(gridViewImages.Rows[r].Cells[2].Value.ToString() + "\\" + gridViewImages.Rows[r].Cells[3].Value.ToString());
            }
            catch (Exception e2)
            {
                if (e2.Message.Contains("No application is associated with the specified file for this operation"))
                {
                    MessageBox.Show("There is no program on your computer associated with this file type.", "Unable to open", MessageBoxButtons.OK);
                }
                else
                {
                    ShowError.Show("OpenImageInRow", e2.Message);
                }                
            }
        }
        #endregion

        #region SelectImageInRow
        /// <summary>
        /// Toggles the mark of one row: an empty cell, or any value other than "true", becomes
        /// true, and "true" becomes false. The new value is written to the cell and to the matching
        /// ImageSignature, found by the group id in column 15 and the image id in column 14. The
        /// status line is then refreshed, but the marks are not saved to disk here.
        /// </summary>
        private void SelectImageInRow(int r)
        {
            try
            {
                // Values in this row
                String m = "false";
                if (gridViewImages.Rows[r].Cells[0].Value == null)
                {
                    m = "true";
                }
                else
                {
                    if (gridViewImages.Rows[r].Cells[0].Value.ToString().ToLower() != "true")
                    {
                        m = "true";
                    }
                }
                gridViewImages.Rows[r].Cells[0].Value = (m == "true");
                int rg = int.Parse(gridViewImages.Rows[r].Cells[15].Value.ToString());
                int ri = int.Parse(gridViewImages.Rows[r].Cells[14].Value.ToString());

                // Search ImageSignatures, mark correct item
                foreach (ImageGroup ig in Global.Groups)
                {
                    if (ig.id == rg)
                    {
                        foreach (ImageSignature isi in ig.ImageSignatures)
                        {
                            if (isi.id == ri)
                            {
                                isi.marked = (m == "true");
                                break;
                            }
                        }
                        break;
                    }
                }
                UpdateImageStatus();
            }
            catch (Exception e2)
            {
                ShowError.Show("SelectImageInRow", e2.Message);
            }
        }
        #endregion

        #region UpdateImageStatus
        /// <summary>
        /// Counts the rows whose column 0 reads "true" in any case. Compare is enabled only with
        /// exactly two marks, and the select-all box is ticked when every row is marked. With 5
        /// rows and 2 marked, the label reads "5 images (2 selected)" and Compare is on. The N0
        /// format adds group separators, so 1234 shows as 1,234 in cultures that group with a
        /// comma.
        /// </summary>
        public void UpdateImageStatus()
        {
            WhileUpdatingImageStatus = true;

            try
            {
                int totalRows = gridViewImages.Rows.Count;
                int selectedRows = 0;
                for (int r = 0; r < totalRows; r++)
                {
                    if (gridViewImages.Rows[r].Cells[0].Value != null)
                    {
                        if (gridViewImages.Rows[r].Cells[0].Value.ToString().ToLower() == "true")
                        {
                            selectedRows++;
                        }
                    }
                }
                btnCompareTwoImages.Enabled = (selectedRows == 2);
                // The group count is taken from the rows of gridViewGroup, not from Global.Groups.
                lblCurrentGroupCount.Text = gridViewGroup.Rows.Count.ToString("N0") + " groups";
                chkSelectThisGroupAll.Checked = (totalRows == selectedRows);
                lblGroupStatus.Text = totalRows.ToString("N0") + " images (" + selectedRows.ToString("N0") + " selected)";
            }
            catch(Exception e2)
            {
                ShowError.Show("UpdateImageStatus", e2.Message);
            }

            WhileUpdatingImageStatus = false;
        }
        #endregion

        #region chkSelectThisGroupAll_CheckedChanged
        /// <summary>
        /// Only a user's change of the select-all box reaches UpdateGroupMarked. Changes made by
        /// UpdateImageStatus or by ShowImages are filtered out by the two flags.
        /// </summary>
        private void chkSelectThisGroupAll_CheckedChanged(object sender, EventArgs e)
        {
            if ((!WhileUpdatingImageStatus))
            {
                if (!WhilePopulatingGroupImages)
                {
                    UpdateGroupMarked(chkSelectThisGroupAll.Checked);
                }
            }
        }

        #endregion

        #region gridViewGroup_SelectionChanged
        /// <summary>
        /// Every selection change in the group grid reloads the image grid, except one raised while
        /// RedrawGroups is adding a row.
        /// </summary>
        private void gridViewGroup_SelectionChanged(object sender, EventArgs e)
        {
            if (!WhileAddingGroup)
            {
                ShowImages();
            }
        }

        #endregion

        #region RedrawGroups
        /// <summary>
        /// Rebuilds the group grid from Global.Groups, one row per group with its name, its id as
        /// text and the button tooltips. It then clears the image pane, selects the first row and
        /// loads that group's images. ShowImages is also called directly, so the images load even
        /// if selecting row 0 raised no SelectionChanged.
        /// </summary>
        public void RedrawGroups()
        {
            try
            {
                
                // Clear it out
                gridViewGroup.Rows.Clear();

                // Display group names
                foreach (ImageGroup ig in Global.Groups)
                {
                    WhileAddingGroup = true;
                    gridViewGroup.Rows.Add(1);
                    int r = gridViewGroup.Rows.Count - 1;
                    gridViewGroup.Rows[r].Cells[0].Value = ig.name;
                    gridViewGroup.Rows[r].Cells[1].ToolTipText = "Ignore";
                    gridViewGroup.Rows[r].Cells[2].Value = ig.id.ToString();
                    gridViewGroup.Rows[r].Cells[3].ToolTipText = "Move";
                    gridViewGroup.Rows[r].Cells[4].ToolTipText = "Delete";
                    WhileAddingGroup = false;
                }

                // Clear image grid
                ClearRightPane();

                // Select first item
                if (gridViewGroup.Rows.Count > 0)
                {
                    gridViewGroup.Rows[0].Selected = true;
                }
                gridViewGroup.AutoResizeColumns();
                ShowImages();
            }
            catch (Exception e2)
            {
                ShowError.Show("RedrawGroups", e2.Message);
            }
        }
        #endregion

        #region RemoveEmptyGroups
        /// <summary>
        /// Drops every group with no members, both from Global.Groups and through
        /// Global.RemoveImageGroup. The loop walks a ToList copy because removing from a List while
        /// a foreach walks it throws.
        /// </summary>
        private void RemoveEmptyGroups()
        {
            try
            {
                // Check for zero-member groups, walking a copy of the list that loses them
                foreach (ImageGroup ig in Global.Groups.ToList())
                {
                    if (ig.ImageSignatures.Count == 0)
                    {
                        Global.Groups.Remove(ig);
                        Global.RemoveImageGroup(ig.id);
                    }
                }
            }
            catch (Exception e2)
            {
                ShowError.Show("RemoveEmptyGroups", e2.Message);
            }
        }

        #endregion

        #region UpdateGroupMarked
        /// <summary>
        /// Sets the mark on every member of the shown group. The group id is read from column 15 of
        /// the first image row, since ShowImages fills the grid from a single group. The grid cells
        /// are set to match and the status recounted, then the current state and the groups are
        /// both saved. With no image rows nothing happens.
        /// </summary>
        private void UpdateGroupMarked(bool marked)
        {
            try
            {
                if (gridViewImages.Rows.Count == 0)
                    return;

                int groupId = int.Parse(gridViewImages.Rows[0].Cells[15].Value.ToString());

                // Loop and change each signature
                foreach (ImageGroup ig in Global.Groups)
                {
                    if (ig.id == groupId)
                    {
                        foreach (ImageSignature isi in ig.ImageSignatures)
                        {
                            isi.marked = marked;
                        }
                        break;
                    }
                }

                // Held while the cells are rewritten and the status recounted, so the select-all
                // box changed by UpdateImageStatus does not call back into this method.
                WhilePopulatingGroupImages = true;
                for (int ix = 0; ix < gridViewImages.Rows.Count; ix++)
                {
                    gridViewImages.Rows[ix].Cells[0].Value = marked;
                }
                UpdateImageStatus();
                WhilePopulatingGroupImages = false;

                // Saved here, so a whole-group mark survives a restart. A single toggle in
                // SelectImageInRow is not saved at that point.
                IOCurrentState.Save();
                IOGroups.Save();
            }
            catch (Exception e2)
            {
                ShowError.Show("UpdateGroupMarked", e2.Message);
            }
        }
        #endregion

        #region frmMain_KeyDown
        /// <summary>
        /// Escape asks once whether to exit. ExitDIF may ask again when a run is active.
        /// </summary>
        private void frmMain_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    if (MessageBox.Show("Exit Duplicate Image Finder?", "Exit", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        ExitDIF();
                    }
                }
            }
            catch (Exception e2)
            {
                ShowError.Show("frmMain_KeyDown", e2.Message);
            }
        }
        #endregion

        #region OnEnabledChanged
        /// <summary>
        /// Mono disables this form while a modal dialog runs and enables it again when the dialog
        /// ends. With no window manager to activate the form again, no control of it would have the
        /// focus and keys would reach nothing. Once the base has enabled the controls again,
        /// focusing the form gives the focus back to its active control.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            if (Enabled)
            {
                Focus();
            }
        }
        #endregion

        #region chkShowImages_CheckedChanged
        /// <summary>
        /// Shows or hides the thumbnail column and reloads the images, so thumbnails are built or
        /// dropped. Options are saved only outside form load, because PopulateOptions also raises
        /// this handler when it sets the box from the stored value.
        /// </summary>
        private void chkShowImages_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                gridViewImages.Columns[1].Visible = chkShowImages.Checked;
                ShowImages();
                if (!this.blnFormLoad) SaveOptions();
            }
            catch (Exception e2)
            {
                ShowError.Show("chkShowImages_CheckedChanged", e2.Message);
            }
        }

        #endregion

        #region btnRebuildGroups_Click
        /// <summary>
        /// Each group member is added to the flat list as a clone. BuildGroups then runs on that
        /// list, with the progress form and this form.
        /// </summary>
        private void btnRebuildGroups_Click(object sender, EventArgs e)
        {
            // The {Groups, ImageSignature} correlation is destroyed by deleting
            // and ignoring images. In order to rebuild it now we must copy the
            // groups to the signatures

            try
            {
                Global.ImageSignatures.Clear();
                foreach (ImageGroup ig in Global.Groups)
                {
                    foreach (ImageSignature isi in ig.ImageSignatures)
                    {
                        Global.ImageSignatures.Add(isi.Clone());
                    }
                }
                ProcessingBuildGroups.BuildGroups(objFrmProgress, this);
            }
            catch (Exception e2)
            {
                ShowError.Show("btnRebuildGroups_Click", e2.Message);
            }
        }
        #endregion

        #region btnCompareTwoImages_Click
        /// <summary>
        /// Collects the first two marked rows in grid order and opens them in frmCompare with a
        /// one-line summary for each, such as "size:1024 h: 480 w:640 created:... modified:...".
        /// The button is enabled only with exactly two marks. With fewer, the missing names stay
        /// empty and are passed on as they are.
        /// </summary>
        private void btnCompareTwoImages_Click(object sender, EventArgs e)
        {
            try
            {

                String filename1 = string.Empty;
                String filename2 = string.Empty;
                String info1 = string.Empty;
                String info2 = string.Empty;
                int r = 0;
                String path;
                String filename;
                String size;
                String created;
                String height;
                String width;
                String modified;

                // Get the two images, all othr info
                for (r = 0; r < gridViewImages.Rows.Count; r++)
                {
                    if (gridViewImages.Rows[r].Cells[0].Value != null)
                    {
                        if (gridViewImages.Rows[r].Cells[0].Value.ToString().ToLower() == "true")
                        {
                            path = gridViewImages.Rows[r].Cells[2].Value.ToString();
                            filename = gridViewImages.Rows[r].Cells[3].Value.ToString();
                            size = gridViewImages.Rows[r].Cells[4].Value.ToString();
                            height = gridViewImages.Rows[r].Cells[5].Value.ToString();
                            width = gridViewImages.Rows[r].Cells[6].Value.ToString();
                            created = gridViewImages.Rows[r].Cells[7].Value.ToString();
                            modified = gridViewImages.Rows[r].Cells[8].Value.ToString();
                            if (filename1 == String.Empty)
                            {
                                filename1 = Path.Combine(path, filename);
                                info1="size:"+size+" h: "+height+" w:"+width+" created:"+created+" modified:"+modified;
                            }
                            else
                            {
                                if (filename2 == String.Empty)
                                {
                                    filename2 = Path.Combine(path, filename);
                                    info2 = "size:" + size + " h:" + height + " w:" + width + " created:" + created + " modified:" + modified;
                                    // The break ends the scan once the second file is found, so
                                    // any later marks are ignored.
                                    break;
                                }
                            }
                        }
                    }
                }

                // Show them in the compare box
                frmCompare objfrmCompare = new frmCompare();
                objfrmCompare.Filename1 = filename1;
                objfrmCompare.Filename2 = filename2;
                objfrmCompare.Info1 = info1;
                objfrmCompare.Info2 = info2;
                objfrmCompare.InitImages();
                objfrmCompare.ShowDialog();
            }
            catch (Exception e2)
            {
                ShowError.Show("btnCompareTwoImages_Click", e2.Message);
            }
        }
        #endregion

        #region gridViewGroup_KeyDown
        private void gridViewGroup_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (gridViewGroup.SelectedRows.Count > 0)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.I:
                            objFrmAction.objFrmMain = this;
                            objFrmAction.ActionMode = frmAction.ActionType.Ignore;
                            objFrmAction.ItemMode = frmAction.ItemType.Group;
                            objFrmAction.lstPaths = GetPathsForSelectedGroup();
                            objFrmAction.SelectedGroupId = GetSelectedGroupId();
                            objFrmAction.SelectedImageId = GetSelectedImageId();
                            objFrmAction.InitForm();
                            objFrmAction.Recenter();
                            objFrmAction.ShowDialog();
                            break;
                    }
                }
            }
            catch (Exception e2)
            {
                ShowError.Show("gridViewGroup_KeyDown", e2.Message);
            }
        }
        #endregion

        #region gridViewImages_KeyDown
        private void gridViewImages_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (gridViewImages.SelectedRows.Count > 0)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.Return:
                            OpenImageInFirstSelectedRow();
                            e.Handled = true;
                            break;

                        case Keys.I:
                            objFrmAction.objFrmMain = this;
                            objFrmAction.ActionMode = frmAction.ActionType.Ignore;
                            objFrmAction.ItemMode = frmAction.ItemType.Image;
                            objFrmAction.lstPaths.Clear();
                            objFrmAction.lstPaths.Add(GetPathForSelectedImage());
                            // The group id comes from the selected group row, not from the image's
                            // column 15. ShowImages fills the image grid from that same group.
                            objFrmAction.SelectedGroupId = GetSelectedGroupId();
                            objFrmAction.SelectedImageId = GetSelectedImageId();
                            objFrmAction.InitForm();
                            objFrmAction.Recenter();
                            objFrmAction.ShowDialog();
                            e.Handled = true;
                            break;

                        case Keys.Delete:
                            objFrmAction.objFrmMain = this;
                            objFrmAction.ActionMode = frmAction.ActionType.Delete;
                            objFrmAction.ItemMode = frmAction.ItemType.Image;
                            objFrmAction.lstPaths.Clear();
                            objFrmAction.lstPaths.Add(GetPathForSelectedImage());
                            objFrmAction.SelectedGroupId = GetSelectedGroupId();
                            objFrmAction.SelectedImageId = GetSelectedImageId();
                            objFrmAction.InitForm();
                            objFrmAction.Recenter();
                            objFrmAction.ShowDialog();
                            e.Handled = true;
                            break;
                    }
                }
            }
            catch (Exception e2)
            {
                ShowError.Show("gridViewImages_KeyDown", e2.Message);
            }
        }
        #endregion

        #region StartOver
        /// <summary>
        /// Returns to the first pane. When groups exist the user must confirm, and No leaves
        /// everything as it is. Otherwise the groups and signatures are cleared, the id maximum is
        /// set to 0, and the empty state is saved. The progress form is then reset for a new run.
        /// </summary>
        public void StartOver()
        {
            bool start = true;

            if ((Global.Groups != null) && (Global.Groups.Count > 0))
            {
                start = false;
                if (MessageBox.Show("Discard current image signatures and start over?", "Start over?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    start = true;
                }
            }

            if (start)
            {
                panelFirst.BringToFront();
                panelFirst.Visible = true;
                splitContainer1.Visible = false;
                this.mnuView.Visible = false;
                this.MaximizeBox = false;
                this.WindowState = FormWindowState.Normal;
                this.Height = 495;
                this.Width = 790;
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;

                Global.Groups.Clear();
                Global.ImageSignatures.Clear();
                Global.ImageSignaturesIdMaximum = 0;
                IOCurrentState.Save();
                IOGroups.Save();

                objFrmProgress.pbFindImageFiles.Value = objFrmProgress.pbFindImageFiles.Minimum;
                objFrmProgress.pbImageGroups.Value = objFrmProgress.pbImageGroups.Minimum;
                objFrmProgress.pbImageSignatures.Value = objFrmProgress.pbImageSignatures.Minimum;

                // Erase counts
                objFrmProgress.lblTimeElapsed.Text = string.Empty;
                objFrmProgress.lblTimeRemaining.Text = string.Empty;
                objFrmProgress.lblStatus.Text = string.Empty;
                objFrmProgress.lblFoundFoldersSearched.Text = "0 folders";
                objFrmProgress.lblFoundFiles.Text = "0 files";
                objFrmProgress.lblImageCount.Text = "0 images";
                objFrmProgress.lblGroupCount.Text = "0 groups";

                // 240 scaled by the display setting: 240 at 100%, 300 at 125% and 360 at 150%.
                objFrmProgress.Height = Convert.ToInt32(240*Global.FontScaling);

                // The ignore grid is reloaded from Ignore.lstIgnoreFolders, while the search grid
                // keeps what is on screen.
                InitIgnoreFolders();

                if (gridViewFoldersToSearch.Rows.Count > 0)
                    gridViewFoldersToSearch.ClearSelection();

                if (gridViewIgnorePaths.Rows.Count > 0)
                    gridViewIgnorePaths.ClearSelection();

                gridViewFoldersToSearch.Focus();
            }
        }
        private void btnStartOver_Click(object sender, EventArgs e)
        {
            StartOver();
        }
        #endregion

        #region btnStartProcessing_Click
        /// <summary>
        /// SaveOptions runs first, so Global and Ignore hold what is on the first pane, and
        /// StartOver then clears the old results. Processing.StartWithReset is called after
        /// StartOver whatever the answer to its question.
        /// </summary>
        private void btnStartProcessing_Click(object sender, EventArgs e)
        {
            SaveOptions();
            StartOver();
            Processing.StartWithReset(objFrmProgress, this);
        }
        #endregion

        #region gridViewFoldersToSearch_CellContentClick
        /// <summary>
        /// Handles the folder grid buttons: column 1 browses for a folder for the row, and column 2
        /// removes the row. Before the dialog opens, a click on the last row adds one more row, so
        /// a blank row follows the one being filled.
        /// </summary>
        private void gridViewFoldersToSearch_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                switch (e.ColumnIndex)
                {
                    case 0: // Path
                        break;

                    case 1: // Browse

                        // Selected folder
                        if (gridViewFoldersToSearch.Rows[e.RowIndex].Cells[0].Value == null)
                            folderBrowserDialog1.SelectedPath = string.Empty;
                        else
                            folderBrowserDialog1.SelectedPath = gridViewFoldersToSearch.Rows[e.RowIndex].Cells[0].Value.ToString();

                        // Add another blank row so if we need to add another we can
                        if (e.RowIndex == gridViewFoldersToSearch.Rows.Count - 1)
                            gridViewFoldersToSearch.Rows.Add(1);

                        // Show folder dialog
                        folderBrowserDialog1.ShowDialog();

                        // Trap null
                        String foldersel = folderBrowserDialog1.SelectedPath;
                        // The dialog result is not read. If the path the dialog holds afterwards
                        // is not empty, it is written to the cell, so a cancel writes back the
                        // path the dialog started with.
                        if (foldersel != string.Empty)
                        {
                            // Store new valid path in display grid
                            gridViewFoldersToSearch.Rows[e.RowIndex].Cells[0].Value = foldersel;
                        }
                        break;

                    case 2:         // Remove
                        // This drops the row from the grid only. Global.ProcessFolders changes
                        // when SaveOptions next reads the grid.
                        gridViewFoldersToSearch.Rows.RemoveAt(e.RowIndex);
                        break;
                }
            }
            catch (Exception e2)
            {
                ShowError.Show("gridViewFoldersToSearch_CellContentClick", e2.Message);
            }
        }
        #endregion

        #region gridViewFoldersToSearch_RowsAdded
        /// <summary>
        /// Every added row gets the magnify icon and a Browse tooltip in column 1. Rows.Add(1) adds
        /// one row at a time, so e.RowIndex is that row.
        /// </summary>
        private void gridViewFoldersToSearch_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                gridViewFoldersToSearch.Rows[e.RowIndex].Cells[1].Value = DIF.Properties.Resources.magnify;
                gridViewFoldersToSearch.Rows[e.RowIndex].Cells[1].ToolTipText = "Browse";
            }
            catch (Exception e2)
            {
                ShowError.Show("gridViewFoldersToSearch_RowsAdded", e2.Message);
            }
        }
        #endregion

        #region PopulateOptions
        /// <summary>
        /// Copies the stored options from Global and Ignore into the check boxes and the percentage
        /// box. Called at load while blnFormLoad is true.
        /// </summary>
        private void PopulateOptions()
        {
            try
            {
                this.chkShowImages.Checked = Global.ShowImages;
                this.chkBMP.Checked = Global.ProcessBMP;
                this.chkGIF.Checked = Global.ProcessGIF;
                this.chkICO.Checked = Global.ProcessICO;
                this.chkJPEG.Checked = Global.ProcessJPEG;
                this.chkPNG.Checked = Global.ProcessPNG;
                this.chkTIFF.Checked = Global.ProcessTIFF;
                this.chkWMF.Checked = Global.ProcessWMF;
                this.chkIgnoreTemp.Checked = Ignore.IgnoreTemp;
                this.chkIgnoreProgramFiles.Checked = Ignore.IgnoreProgramFiles;
                this.chkIgnoreWindows.Checked = Ignore.IgnoreWindows;
                this.chkIgnoreTmp.Checked = Ignore.IgnoreTmp;
                this.chkIgnoreBW.Checked = Ignore.IgnoreBW;
                this.chkIgnoreGray.Checked = Ignore.IgnoreGray;
                this.chkIgnoreHidden.Checked = Ignore.IgnoreHidden;
                this.chkIgnoreSystem.Checked = Ignore.IgnoreSystem;
                // The percentage is put in as text, and SaveOptions parses it back.
                this.cboPercentage.Text = Global.ImageGroupingPercentage.ToString();
                this.chkFilenameMustMatch.Checked = Global.ImageGroupingFilenameMustMatch;
                this.chkFileSizeMustMatch.Checked = Global.ImageGroupingFileSizeMustMatch;
            }
            catch (Exception e2)
            {
                ShowError.Show("PopulateOptions", e2.Message);
            }
        }
        #endregion

        #region SaveOptions
        /// <summary>
        /// Reads the first pane back into Global and Ignore and saves it with IOOptions.Save.
        /// Search folders are trimmed, blanks are dropped, duplicates are removed ignoring case,
        /// and the rest are sorted: " D:\Pics ", "d:\pics" and "C:\Img" give "C:\Img", "D:\Pics".
        /// Ignore folders keep their grid order and text, and only blank rows are skipped.
        /// Exceptions are not caught here and go to the caller.
        /// </summary>
        private void SaveOptions()
        {
            String results = string.Empty;

            // Take the ProcessFolders
            Global.ProcessFolders = new List<string>();
            for (int rs = 0; rs < gridViewFoldersToSearch.Rows.Count; rs++)
            {
                if (gridViewFoldersToSearch.Rows[rs].Cells[0].Value != null)
                {
                    results = gridViewFoldersToSearch.Rows[rs].Cells[0].Value.ToString();
                    results = results.Trim();
                    if (results != string.Empty)
                    {
                        if (!Global.ProcessFolders.Contains(results, StringComparer.OrdinalIgnoreCase))
                        {
                            Global.ProcessFolders.Add(results);
                        }
                    }
                }
            }
            Global.ProcessFolders.Sort();

            // Take the user-set options on this tab and save
            Global.ShowImages = chkShowImages.Checked;
            Global.ProcessBMP = chkBMP.Checked;
            Global.ProcessGIF = chkGIF.Checked;
            Global.ProcessICO = chkICO.Checked;
            Global.ProcessJPEG = chkJPEG.Checked;
            Global.ProcessPNG = chkPNG.Checked;
            Global.ProcessTIFF = chkTIFF.Checked;
            Global.ProcessWMF = chkWMF.Checked;
            Ignore.IgnoreTemp = chkIgnoreTemp.Checked;
            Ignore.IgnoreProgramFiles = chkIgnoreProgramFiles.Checked;
            Ignore.IgnoreWindows = chkIgnoreWindows.Checked;
            Ignore.IgnoreTmp = chkIgnoreTmp.Checked;
            Ignore.IgnoreBW = chkIgnoreBW.Checked;
            Ignore.IgnoreGray = chkIgnoreGray.Checked;
            Ignore.IgnoreHidden = chkIgnoreHidden.Checked;
            Ignore.IgnoreSystem = chkIgnoreSystem.Checked;

            // The ignore folders
            Ignore.lstIgnoreFolders = new List<string>();
            for (int rf = 0; rf < gridViewIgnorePaths.Rows.Count; rf++)
            {
                if (gridViewIgnorePaths.Rows[rf].Cells[0].Value != null)
                {
                    results = gridViewIgnorePaths.Rows[rf].Cells[0].Value.ToString();
                    // Only the blank test uses the trimmed text. The stored value keeps any
                    // spaces, and duplicates are kept.
                    if (results.Trim() != string.Empty)
                    {
                        Ignore.lstIgnoreFolders.Add(results);
                    }
                }
            }

            // Different match groups
            Global.ImageGroupingFilenameMustMatch = chkFilenameMustMatch.Checked;
            Global.ImageGroupingFileSizeMustMatch = chkFileSizeMustMatch.Checked;
            // int.Parse needs a whole number in the box. By this point ProcessFolders and the
            // check box options have already been copied.
            Global.ImageGroupingPercentage = int.Parse(cboPercentage.Text);

            // Save options
            IOOptions.Save();
        }
        #endregion

        #region gridViewIgnorePaths_CellContentClick
        /// <summary>
        /// Same browse, extra-row and remove handling as the search folder grid, applied to the
        /// ignore grid.
        /// </summary>
        private void gridViewIgnorePaths_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                switch (e.ColumnIndex)
                {
                    case 0: // Path
                        break;

                    case 1: // Browse

                        // Selected folder
                        if (gridViewIgnorePaths.Rows[e.RowIndex].Cells[0].Value == null)
                            folderBrowserDialog1.SelectedPath = string.Empty;
                        else
                            folderBrowserDialog1.SelectedPath = gridViewIgnorePaths.Rows[e.RowIndex].Cells[0].Value.ToString();

                        // Add another blank row so if we need to add another we can
                        if (e.RowIndex == gridViewIgnorePaths.Rows.Count - 1)
                            gridViewIgnorePaths.Rows.Add(1);

                        // Show folder dialog
                        folderBrowserDialog1.ShowDialog();

                        // Trap null
                        String foldersel = folderBrowserDialog1.SelectedPath;
                        if (foldersel != string.Empty)
                        {
                            // Store new valid path in display grid
                            gridViewIgnorePaths.Rows[e.RowIndex].Cells[0].Value = foldersel;
                        }
                        break;

                    case 2:         // Remove
                        gridViewIgnorePaths.Rows.RemoveAt(e.RowIndex);
                        break;
                }
            }
            catch (Exception e2)
            {
                ShowError.Show("gridViewIgnorePaths_CellContentClick", e2.Message);
            }
        }
        #endregion

        #region gridViewIgnorePaths_RowsAdded
        /// <summary>
        /// Mirrors gridViewFoldersToSearch_RowsAdded for the ignore grid: the icon and the Browse
        /// tooltip go in column 1 of the added row.
        /// </summary>
        private void gridViewIgnorePaths_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                gridViewIgnorePaths.Rows[e.RowIndex].Cells[1].Value = DIF.Properties.Resources.magnify;
                gridViewIgnorePaths.Rows[e.RowIndex].Cells[1].ToolTipText = "Browse";
            }
            catch (Exception e2)
            {
                ShowError.Show("gridViewIgnorePaths_RowsAdded", e2.Message);
            }
        }
        #endregion

        #region OpenImageInFirstSelectedRow
        /// <summary>
        /// Opens the file of the first selected image row the same way OpenImageInRow does. Nothing
        /// happens when no row is selected.
        /// </summary>
        private void OpenImageInFirstSelectedRow()
        {
            try
            {
                if (gridViewImages.SelectedRows.Count > 0)
                {
                    System.Diagnostics.Process.Start(gridViewImages.SelectedRows[0].Cells[2].Value.ToString() + "\\" + gridViewImages.SelectedRows[0].Cells[3].Value.ToString());
                }
            }
            catch (Exception e2)
            {
                if (e2.Message.Contains("No application is associated with the specified file for this operation"))
                {
                    MessageBox.Show("There is no program on your computer associated with this file type.", "Unable to open", MessageBoxButtons.OK);
                }
                else
                {
                    ShowError.Show("OpenImageInFirstSelectedRow", e2.Message);
                }
            }

        }
        #endregion

        #region splitContainer1_SizeChanged
        /// <summary>
        /// Resets the splitter on each size change to 210 pixels scaled by the display setting: 262
        /// at 125% (262.5 rounded to even) and 315 at 150%. Any exception, such as a distance out
        /// of range while the container is small, is ignored.
        /// </summary>
        private void splitContainer1_SizeChanged(object sender, EventArgs e)
        {
            // Keep splitter at same spot
            try
            {
                splitContainer1.SplitterDistance = Convert.ToInt32(210 * Global.FontScaling);
            }
            catch
            {
            }
        }
        #endregion

        /// <summary>
        /// Opens IO.DuplicateImagesFolder through Process.Start, using the program the system has
        /// for folders.
        /// </summary>
        private void mnuViewDupFolder_Click_1(object sender, EventArgs e)
        {
            // Show the Duplicate Images folder
            Process.Start(IO.DuplicateImagesFolder);

        }

        /// <summary>
        /// Opens the previewed file with its associated program when a preview is shown. The error
        /// handling matches OpenImageInRow.
        /// </summary>
        private void picPreview_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (picPreviewFilename.Trim() != string.Empty)
                {
                    System.Diagnostics.Process.Start(picPreviewFilename);
                }
            }
            catch (Exception e2)
            {
                if (e2.Message.Contains("No application is associated with the specified file for this operation"))
                {
                    MessageBox.Show("There is no program on your computer associated with this file type.", "Unable to open", MessageBoxButtons.OK);
                }
                else
                {
                    ShowError.Show("picPreview_DoubleClick", e2.Message);
                }
            }
        }
    }
}
