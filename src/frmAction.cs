/*
 * Runs a confirmed Ignore, Move or Delete action on duplicate images and shows its progress in the
 * same dialog. The caller sets ActionMode, ItemMode, SelectedGroupId, SelectedImageId, lstPaths
 * and objFrmMain, calls InitForm, then shows the form. InitForm builds the option texts and sizes
 * the form. btnOK_Click validates the choice, counts the images with CountImagesAffected, asks for
 * confirmation and switches to the progress panel, then feeds image ids one at a time to
 * ProcessImageId, which acts on the file and removes its signature from Global.Groups. Meanwhile
 * timer1 shows elapsed and remaining time from StartTick, ItemsProcessed and TicksPerItem, and at
 * the end empty groups are dropped, the main form is refreshed and state is saved before the
 * dialog closes.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

namespace DIF
{
    public partial class frmAction : Form
    {
        /// <summary>
        /// Owning main form, used after processing to redraw groups and images and to update the
        /// status. It must be set before OK is clicked, since btnOK_Click calls its members
        /// directly.
        /// </summary>
        public frmMain objFrmMain = null;
        /// <summary>
        /// Chosen action. With NotSet, InitForm leaves the texts without a verb and the height
        /// unchanged, and no branch in ProcessImageId runs.
        /// </summary>
        public ActionType ActionMode = ActionType.NotSet;
        public ItemType ItemMode = ItemType.Group;
        /// <summary>
        /// Id of the group that optThis (in group mode) and optSelectedImages act on; processing
        /// any image of this group sets RedrawImagesNeeded.
        /// </summary>
        public int SelectedGroupId = -1;
        /// <summary>
        /// Image id used by optThis in image mode; ProcessImageId looks it up across all groups.
        /// </summary>
        public int SelectedImageId = -1;
        /// <summary>
        /// One entry is shown in txtPath and more are shown in the grid; the count also decides the
        /// form height and the wording of the path options.
        /// </summary>
        public List<string> lstPaths = new List<string>();
        private System.TimeSpan ts;
        /// <summary>
        /// DateTime ticks (100 ns units) at the start of processing; both the elapsed time and the
        /// per-item average are measured from it.
        /// </summary>
        private long StartTick = 0;
        /// <summary>
        /// Average ticks per processed image, recomputed after each one; timer1 multiplies it by
        /// the number of images left.
        /// </summary>
        private long TicksPerItem = 0;
        private int TotalItems = 0;
        /// <summary>
        /// Number of images processed so far. It never rises above TotalItems, so the time-left
        /// estimate never goes negative.
        /// </summary>
        private long ItemsProcessed = 0;
        /// <summary>
        /// Set during processing and read once it ends, to decide whether the main form must redraw
        /// its group list or its image list.
        /// </summary>
        bool RedrawGroupsNeeded = false;
        bool RedrawImagesNeeded = false;
        /// <summary>
        /// True from confirmation until the run ends; while it is set, Cancel, Escape and a second
        /// OK click do nothing.
        /// </summary>
        bool WhileProcessing = false;
        /// <summary>
        /// Set by btnCancelProcessing; every processing loop checks it and stops at the next image.
        /// </summary>
        bool blnCancelled = false;

        /// <summary>
        /// The action the dialog performs; its value picks the texts, the form height, the visible
        /// panels and the branch taken in ProcessImageId.
        /// </summary>
        public enum ActionType
        {
            NotSet = 0,
            Ignore = 1,
            Move = 2,
            Delete = 3
        }
        /// <summary>
        /// Whether optThis means the whole selected group or only the selected image.
        /// </summary>
        public enum ItemType
        {
            Group = 0,
            Image = 1
        }

        public frmAction()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Centres the form on the primary screen's working area; for example, a 1040-pixel-high
        /// area and a 300-pixel form give Top = 520 - 150 = 370.
        /// </summary>
        public void Recenter()
        {
            this.Top = (Screen.PrimaryScreen.WorkingArea.Height / 2) - (this.Height / 2);
            this.Left = (Screen.PrimaryScreen.WorkingArea.Width / 2) - (this.Width / 2);
        }

        /// <summary>
        /// Resets state and rebuilds the dialog for the current ActionMode, ItemMode and lstPaths.
        /// It must be called after those fields are set and before the form is shown, because the
        /// form is reused: Close ends its ShowDialog without disposing it.
        /// </summary>
        public void InitForm()
        {
            // Clears flags left by an earlier run of this reused form, so the option panels and
            // buttons show again instead of the progress panel.
            WhileProcessing = false;
            blnCancelled = false;
            panelOptions.Visible = true;
            panelButtons.Visible = true;
            panelProgressbar.Visible = false;
            RedrawGroupsNeeded = false;
            RedrawImagesNeeded = false;

            string strItemMode = string.Empty;
            string strActionMode = string.Empty;

            switch (ItemMode)
            {
                case ItemType.Group:
                    strItemMode = "group";
                    break;
                case ItemType.Image:
                    strItemMode = "image";
                    break;
            }
            switch (ActionMode)
            {
                case ActionType.Ignore:
                    strActionMode = "Ignore";
                    break;
                case ActionType.Move:
                    strActionMode = "Move";
                    break;
                case ActionType.Delete:
                    strActionMode = "Delete";
                    break;
            }

            // For example, Move with Group gives the title "Move group".
            this.Text = strActionMode + " " + strItemMode;

            optThis.Text = strActionMode + " this " + strItemMode;
            // The wording follows the path count: one path gives "this path:" and more give "these
            // paths:".
            optPath.Text = strActionMode + " all images in " + (lstPaths.Count > 1 ? "these paths:" : "this path:");

            // size, path, paths, ignore future
            if (lstPaths.Count > 1)
            {
                // Several paths are edited in the grid, where each row has its own browse button,
                // so the single text box is hidden.
                panelPath.Visible = false;
                panelPaths.Visible = true;

                InitPaths();

                switch (ActionMode)
                {
                    case ActionType.Ignore:
                        // Heights are fixed per action to fit the panels that stay visible, then
                        // scaled by Global.FontScaling; for example, 376 at a scaling of 1.25
                        // gives 470.
                        this.Height = Convert.ToInt32(376 * Global.FontScaling);
                        break;
                    case ActionType.Move:
                        this.Height = Convert.ToInt32(424 * Global.FontScaling);
                        break;
                    case ActionType.Delete:
                        this.Height = Convert.ToInt32(346 * Global.FontScaling);
                        break;
                }
            }
            else
            {
                panelPath.Visible = true;
                panelPaths.Visible = false;

                // With no paths, the text box keeps whatever text it already had.
                if (lstPaths.Count > 0)
                    txtPath.Text = lstPaths[0];

                switch (ActionMode)
                {
                    case ActionType.Ignore:
                        this.Height = Convert.ToInt32(255 * Global.FontScaling);
                        break;
                    case ActionType.Move:
                        this.Height = Convert.ToInt32(303 * Global.FontScaling);
                        break;
                    case ActionType.Delete:
                        this.Height = Convert.ToInt32(225 * Global.FontScaling);
                        break;
                }
            }

            // At a scaling of exactly 1 the path column keeps its designer width of 340; otherwise
            // 313 is scaled, so 313 × 1.25 = 391.25 is stored as 391.
            if (Global.FontScaling == 1f)
                gridViewPaths.Columns[0].Width = 340;
            else
                gridViewPaths.Columns[0].Width = Convert.ToInt32(313 * Global.FontScaling);

            // The ignore-in-future checkbox applies only to Ignore, and the destination choice
            // only to Move; each panel is hidden for the other actions.
            panelIgnoreFuture.Visible = ActionMode == ActionType.Ignore;
            chkIgnorePermanently.Text = "ignore " + (lstPaths.Count > 1 ? "these paths" : "this path") + " in future processing";

            panelMoveTo.Visible = ActionMode == ActionType.Move;

            panelProgressbar.Visible = false;

            // Counts the marked images in the selected group for the third option's label. For
            // example, a count of 1 gives "Delete 1 selected image in this group", and a count of
            // 0 disables the option.
            int intSelectedImages = 0;
            foreach (ImageGroup ig in Global.Groups)
            {
                if (ig.id == SelectedGroupId)
                {
                    foreach (ImageSignature isig in ig.ImageSignatures)
                    {
                        if (isig.marked)
                            intSelectedImages++;
                    }
                    break;
                }
            }
            optSelectedImages.Text = strActionMode + " " + intSelectedImages.ToString("N0") + " selected image" + (intSelectedImages == 1 ? "" : "s") + " in this group";
            optSelectedImages.Enabled = intSelectedImages > 0;
        }

        /// <summary>
        /// Fills the grid from lstPaths with one row per non-blank path. User-added rows are turned
        /// off, so new rows come only from the browse column.
        /// </summary>
        private void InitPaths()
        {
            gridViewPaths.AllowUserToAddRows = false;
            gridViewPaths.Rows.Clear();

            foreach (string strPath in lstPaths)
            {
                if (strPath.Trim() != string.Empty)
                {
                    // Adding a row raises RowsAdded, which puts the browse icon into the new row;
                    // the path is then written into the row just added.
                    gridViewPaths.Rows.Add(1);
                    int intLastRow = gridViewPaths.Rows.Count - 1;
                    gridViewPaths.Rows[intLastRow].Cells[0].Value = strPath;
                }
            }
        }

        /// <summary>
        /// Closes only when idle, so closing the form cannot interrupt a run in progress.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (!WhileProcessing)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Returns how many images the chosen option would touch, for the confirmation prompt and
        /// the progress bar's maximum. It searches Global.Groups the same way btnOK_Click later
        /// processes them.
        /// </summary>
        private int CountImagesAffected()
        {
            int intCount = 0;

            if (optThis.Checked)
            {
                // In image mode, optThis always counts one image, whether or not that id still
                // exists.
                if (ItemMode == ItemType.Image)
                {
                    return 1;
                }
                else
                {
                    foreach (ImageGroup ig in Global.Groups)
                    {
                        if (blnCancelled) { break; }

                        if (ig.id == SelectedGroupId)
                        {
                            // In group mode, every signature in the selected group is counted; the
                            // result is 0 if no group has that id.
                            return ig.ImageSignatures.Count;
                        }
                    }
                    return 0;
                }
            }
            else
            {
                if (optSelectedImages.Checked)
                {
                    intCount = 0;
                    foreach (ImageGroup ig in Global.Groups)
                    {
                        if (ig.id == SelectedGroupId)
                        {
                            foreach (ImageSignature isig in ig.ImageSignatures)
                            {
                                if (isig.marked)
                                    intCount++;
                            }
                            break;
                        }
                    }
                }
                if (optPath.Checked)
                {
                    intCount = 0;
                    // As in btnOK_Click, a single path is taken from the text box and several from
                    // the grid, so edits and folders the user browsed to there are counted.
                    if (lstPaths.Count == 1)
                    {
                        lstPaths.Clear();
                        lstPaths.Add(txtPath.Text);
                    }
                    else if (lstPaths.Count > 1)
                    {
                        lstPaths = gridViewPaths.Rows.Cast<DataGridViewRow>()
                            .Where(r => r.Cells[0].Value != null)
                            .Select(r => r.Cells[0].Value.ToString()).ToList();
                    }

                    // Each listed path is counted on its own, so an image under two listed
                    // folders, such as c:\a and c:\a\b, adds 2 to the count.
                    foreach (string strPath in lstPaths)
                    {
                        if (blnCancelled) { break; }

                        if (strPath.Trim() != string.Empty)
                        {
                            // Both sides are lowercased and given a trailing backslash so the
                            // prefix test matches whole folder names. For example, c:\photos
                            // becomes c:\photos\, which matches an image in c:\photos\trips\ but
                            // not one in c:\photosold\.
                            string strShortPath = strPath.Trim().ToLower();
                            if (!strShortPath.EndsWith("\\"))
                                strShortPath = strShortPath + "\\";

                            foreach (ImageGroup ig in Global.Groups)
                            {
                                if (blnCancelled) { break; }

                                for (int x = ig.ImageSignatures.Count - 1; x >= 0; x--)
                                {
                                    if (blnCancelled) { break; }

                                    string strCompare = ig.ImageSignatures[x].path.ToLower();
                                    if (!strCompare.EndsWith("\\"))
                                        strCompare = strCompare + "\\";
                                    // A shorter image path cannot start with the folder, and
                                    // Substring would throw if it were shorter than the prefix.
                                    if (strCompare.Length < strShortPath.Length) { continue; }
                                    if (strCompare.Substring(0, strShortPath.Length) == strShortPath)
                                    {
                                        intCount++;
                                    }
                                }
                            }
                        }
                    }
                }
                return intCount;
            }
        }

        /// <summary>
        /// Runs the chosen action. It validates the destination for Move and asks for confirmation
        /// when more than one image is affected. It then processes the images on the UI thread with
        /// progress shown, removes empty groups, refreshes the main form, saves and closes.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Blocks a second run while one is in progress.
            if (WhileProcessing)
                return;

            try
            {
                if (ActionMode == ActionType.Move && optMoveToSelectedFolder.Checked)
                {
                    // The destination is trimmed and loses one trailing backslash, so "D:\Dupes\"
                    // becomes "D:\Dupes". The cleaned text is written back so that ProcessImageId
                    // reads the same value.
                    txtSpecificFolder.Text = txtSpecificFolder.Text.Trim();
                    if (txtSpecificFolder.Text.EndsWith("\\"))
                    {
                        txtSpecificFolder.Text = txtSpecificFolder.Text.Substring(0, txtSpecificFolder.Text.Length - 1);
                    }
                    if (txtSpecificFolder.Text.Trim() == string.Empty)
                    {
                        MessageBox.Show("Specify a folder to move images to.",
                            "Folder name missing", MessageBoxButtons.OK);
                        txtSpecificFolder.Focus();
                        return;
                    }
                    else
                    {
                        // A missing destination can be created on request; answering No returns to
                        // the dialog with nothing changed.
                        if (!System.IO.Directory.Exists(txtSpecificFolder.Text))
                        {
                            if (MessageBox.Show("Folder '" + txtSpecificFolder.Text + "' does not exist. Create it?",
                            "Create folder?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                System.IO.Directory.CreateDirectory(txtSpecificFolder.Text);
                            }
                            else
                            {
                                return;
                            }
                        }
                    }
                }

                // With the path option, counting also replaces lstPaths with the text box or grid
                // contents, so the permanent-ignore step below receives the edited paths.
                int intImagesAffected = CountImagesAffected();
                // Only actions on more than one image are confirmed; any answer other than Yes,
                // including Cancel or closing the box, returns to the options.
                if (intImagesAffected > 1)
                {
                    switch (ActionMode)
                    {
                        case ActionType.Ignore:
                            if (MessageBox.Show("Ignore " + intImagesAffected.ToString("N0") + " images?",
                                "Ignore", MessageBoxButtons.YesNoCancel) != DialogResult.Yes)
                            {
                                return;
                            }
                            break;
                        case ActionType.Move:
                            if (MessageBox.Show("Move " + intImagesAffected.ToString("N0") + " images?",
                                "Move", MessageBoxButtons.YesNoCancel) != DialogResult.Yes)
                            {
                                return;
                            }
                            break;
                        case ActionType.Delete:
                            if (MessageBox.Show("Delete " + intImagesAffected.ToString("N0") + " images?",
                                "Delete", MessageBoxButtons.YesNoCancel) != DialogResult.Yes)
                            {
                                return;
                            }
                            break;
                    }
                }

                // From here on, Cancel and Escape no longer close the form; only
                // btnCancelProcessing can stop the run. WhileProcessing must be cleared on every
                // exit path below, which both the normal end and the catch block do.
                WhileProcessing = true;
                blnCancelled = false;
                // The start time and the total feed the elapsed and remaining estimates in
                // timer1_Tick, which runs while timer1 stays enabled.
                StartTick = DateTime.Now.Ticks;
                timer1.Enabled = true;
                TotalItems = intImagesAffected;
                ItemsProcessed = 0;
                progressBar1.Minimum = 0;
                progressBar1.Value = 0;
                // With a total of 0 the bar's maximum is 0, and the bounds check in ProcessImageId
                // keeps the value from going past it.
                progressBar1.Maximum = TotalItems;

                switch (ActionMode)
                {
                    case ActionType.Ignore:
                        lblProgressTitle.Text = "Ignoring images...";
                        break;
                    case ActionType.Move:
                        lblProgressTitle.Text = "Moving images...";
                        break;
                    case ActionType.Delete:
                        lblProgressTitle.Text = "Deleting images...";
                        break;
                }
                lblFilename.Text = "";

                // Every option panel is hidden, so only the progress panel remains and the form
                // can shrink to fit it.
                panelOptions.Visible = false;
                panelPath.Visible = false;
                panelPaths.Visible = false;
                panelMoveTo.Visible = false;
                panelIgnoreFuture.Visible = false;
                panelButtons.Visible = false;

                panelProgressbar.Visible = true;

                // With the panels above it hidden, the top-docked progress panel moves up, so the
                // new height is its bottom edge plus 30 pixels; the form is then centred again.
                this.Height = panelProgressbar.Top + panelProgressbar.Height + 30;
                this.Top = (Screen.PrimaryScreen.WorkingArea.Height / 2) - (this.Height / 2);
                this.Left = (Screen.PrimaryScreen.WorkingArea.Width / 2) - (this.Width / 2);

                string strShortPath, strCompare;

                // With the permanent-ignore box ticked, each non-blank path is added once to
                // Ignore.lstIgnoreFolders in trimmed, lowercase form, with duplicates compared
                // without regard to case. IOOptions.Save is called before any image is processed.
                if ((ActionMode == ActionType.Ignore) && optPath.Checked && chkIgnorePermanently.Checked)
                {
                    foreach (string strPath in lstPaths)
                    {
                        if (strPath.Trim() != string.Empty)
                        {
                            if (!Ignore.lstIgnoreFolders.Contains(strPath.Trim().ToLower(), StringComparer.OrdinalIgnoreCase))
                            {
                                Ignore.lstIgnoreFolders.Add(strPath.Trim().ToLower());
                            }
                        }
                    }
                    IOOptions.Save();
                }

                // The three option buttons share panelOptions, so at most one of them is checked
                // and at most one of the following blocks runs.
                if (optThis.Checked)
                {
                    if (ItemMode == ItemType.Image)
                    {
                        ProcessImageId(SelectedImageId);
                    }
                    else
                    {
                        foreach (ImageGroup ig in Global.Groups)
                        {
                            if (blnCancelled) { break; }

                            if (ig.id == SelectedGroupId)
                            {
                                // The index runs downward, so if processing removes the current
                                // signature from this list, the entries still to be visited keep
                                // their positions.
                                for (int x = ig.ImageSignatures.Count - 1; x >= 0; x--)
                                {
                                    if (blnCancelled) { break; }

                                    ProcessImageId(ig.ImageSignatures[x].id);
                                }
                            }
                        }
                    }
                }
                if (optSelectedImages.Checked)
                {
                    foreach (ImageGroup ig in Global.Groups)
                    {
                        if (blnCancelled) { break; }

                        if (ig.id == SelectedGroupId)
                        {
                            for (int x = ig.ImageSignatures.Count - 1; x >= 0; x--)
                            {
                                if (blnCancelled) { break; }

                                // Only signatures with the marked flag set are processed, which
                                // matches the count shown in the option's label.
                                if (ig.ImageSignatures[x].marked)
                                {
                                    ProcessImageId(ig.ImageSignatures[x].id);
                                }
                            }
                        }
                    }
                }
                if (optPath.Checked)
                {
                    // With a single path the user may have edited the text box, so its text
                    // replaces the list entry; with several, the grid's paths replace the list, as
                    // the user may have browsed to others there. This runs again here even though
                    // CountImagesAffected already did it, and it leaves lstPaths changed after the
                    // dialog closes.
                    if (lstPaths.Count == 1)
                    {
                        lstPaths.Clear();
                        lstPaths.Add(txtPath.Text);
                    }
                    else if (lstPaths.Count > 1)
                    {
                        lstPaths = gridViewPaths.Rows.Cast<DataGridViewRow>()
                            .Where(r => r.Cells[0].Value != null)
                            .Select(r => r.Cells[0].Value.ToString()).ToList();
                    }

                    // Each loop level checks blnCancelled, so a confirmed stop ends the run after
                    // the current image.
                    foreach (string strPath in lstPaths)
                    {
                        if (blnCancelled) { break; }

                        if (strPath.Trim() != string.Empty)
                        {
                            strShortPath = strPath.Trim().ToLower();
                            if (!strShortPath.EndsWith("\\"))
                                strShortPath = strShortPath + "\\";

                            foreach (ImageGroup ig in Global.Groups)
                            {
                                if (blnCancelled) { break; }
                                for (int x = ig.ImageSignatures.Count - 1; x >= 0; x--)
                                {
                                    if (blnCancelled) { break; }

                                    strCompare = ig.ImageSignatures[x].path.ToLower();
                                    if (!strCompare.EndsWith("\\"))
                                        strCompare = strCompare + "\\";
                                    if (strCompare.Length < strShortPath.Length) { continue; }
                                    if (strCompare.Substring(0, strShortPath.Length) == strShortPath)
                                    {
                                        ProcessImageId(ig.ImageSignatures[x].id);
                                    }
                                }
                            }
                        }
                    }
                }

                // Removes groups left with no images, again from the end so RemoveAt does not
                // shift unvisited indices. The group list is redrawn when any group disappeared,
                // since an action on a path can empty groups other than the selected one.
                for (int x = Global.Groups.Count - 1; x >= 0; x--)
                {
                    if (Global.Groups[x].ImageSignatures.Count == 0)
                    {
                        RedrawGroupsNeeded = true;

                        Global.Groups.RemoveAt(x);
                    }
                }
                // The main form is refreshed only for what changed: the group list when groups
                // vanished, and the image list when an image from the selected group was
                // processed.
                if (RedrawGroupsNeeded)
                    objFrmMain.RedrawGroups();
                if (RedrawImagesNeeded)
                    objFrmMain.ShowImages();
                // If the main form's image grid is left empty, its right pane is cleared.
                if (objFrmMain.gridViewImages.Rows.Count == 0)
                    objFrmMain.ClearRightPane();

                // The bar is filled to the end even when images were skipped or the run was
                // stopped.
                progressBar1.Value = progressBar1.Maximum;

                // DoEvents lets each status text paint before the save that follows blocks the UI
                // thread. A stopped run also reaches this point, so the removals made so far are
                // still saved.
                Application.DoEvents();
                lblFilename.Text = "Saving current state...";
                Application.DoEvents();
                IOCurrentState.Save();
                lblFilename.Text = "Saving groups...";
                Application.DoEvents();
                IOGroups.Save();

                objFrmMain.UpdateImageStatus();

                WhileProcessing = false;
                timer1.Enabled = false;
                this.Close();
            }
            catch (Exception ex)
            {
                // An exception anywhere in the run shows an error and closes the form, skipping
                // any saves and main-form refreshes that had not yet happened.
                ShowError.Show("btnOK_Click", ex.Message);
                WhileProcessing = false;
                timer1.Enabled = false;
                this.Close();
            }
        }

        /// <summary>
        /// Applies ActionMode to one image, found by id in any group, then advances the progress
        /// bar and the per-item timing. An unknown id returns without counting, and an exception is
        /// shown and also skips the counting.
        /// </summary>
        private void ProcessImageId(int imageid)
        {
            try
            {
                // The path, file name and group id come from this result, so they remain in local
                // hands after the signature is removed from its group.
                ImageSignature isig = GetImageSignatureForImageId(imageid);
                if (isig == null) return;
                int gid = isig.groupid;

                // Shows the file being handled, passed through IO.ShortenPath with a limit of 80.
                lblFilename.Text = IO.ShortenPath(isig.path + "\\" + isig.filename, 80);

                switch (ActionMode)
                {
                    case ActionType.Ignore:
                        // Processing an image of the selected group means the main form's image
                        // list must be redrawn afterwards.
                        if (isig.groupid == SelectedGroupId)
                            RedrawImagesNeeded = true;

                        Global.RemoveImageSignature(gid, imageid);
                        break;
                    case ActionType.Move:
                        if (isig.groupid == SelectedGroupId)
                            RedrawImagesNeeded = true;

                        bool moved = false;
                        if (optMoveToDuplicateImages.Checked)
                            moved = IO.MoveToDuplicateImages(isig.path + "\\" + isig.filename);
                        if (optMoveToSelectedFolder.Checked)
                            moved = IO.MoveToSelectedFolder(isig.path, isig.filename, txtSpecificFolder.Text.Trim());

                        // The signature is removed only after the move succeeded. Both moves
                        // return false when they fail or find the name taken in the chosen folder,
                        // and the image then stays listed.
                        if (moved)
                            Global.RemoveImageSignature(gid, imageid);
                        break;
                    case ActionType.Delete:
                        if (isig.groupid == SelectedGroupId)
                            RedrawImagesNeeded = true;

                        // If File.Delete throws, the catch below reports it, the signature stays
                        // listed and the progress bar does not advance for that image.
                        File.Delete(isig.path + "\\" + isig.filename);

                        Global.RemoveImageSignature(gid, imageid);
                        break;
                }

                // The bar and the counter are capped so that neither passes the total taken from
                // CountImagesAffected.
                if (progressBar1.Value < progressBar1.Maximum)
                    progressBar1.Value += 1;
                // The time left is estimated from the average time per image so far.
                if (ItemsProcessed < TotalItems)
                    ItemsProcessed++;
                // For example, 10 images done 5 seconds after StartTick give 5,000,000 ticks per
                // item, so with 30 images left timer1 shows 15 seconds.
                if (ItemsProcessed > 0)
                    TicksPerItem = (DateTime.Now.Ticks - StartTick) / ItemsProcessed;
                // All of this runs on the UI thread, so DoEvents repaints the labels and bar and
                // lets timer1 and the stop button's click run between images.
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                ShowError.Show("ProcessImageId", ex.Message);
            }
        }

        /// <summary>
        /// Searches every group for the first signature with this id and returns what its Clone
        /// method gives. It returns null if nothing matches, or if the search throws after showing
        /// the error.
        /// </summary>
        private ImageSignature GetImageSignatureForImageId(int imageid)
        {
            try
            {
                foreach (ImageGroup ig in Global.Groups)
                {
                    foreach (ImageSignature isig in ig.ImageSignatures)
                    {
                        if (isig.id == imageid)
                        {
                            return isig.Clone();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ShowError.Show("GetImageSignatureForImageId", ex.Message);
            }

            return null;
        }

        /// <summary>
        /// Handles clicks in the path grid. Only the browse column acts: it opens a folder dialog
        /// preset to the row's path and writes the chosen folder back into the row.
        /// </summary>
        private void gridViewPaths_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                switch (e.ColumnIndex)
                {
                    case 0: // Path
                        break;
                    case 1: // Browse
                        if (gridViewPaths.Rows[e.RowIndex].Cells[0].Value == null)
                            folderBrowserDialog1.SelectedPath = string.Empty;
                        else
                            folderBrowserDialog1.SelectedPath = gridViewPaths.Rows[e.RowIndex].Cells[0].Value.ToString();

                        // Browsing from the last row first appends an empty row, so there is
                        // always a row free for another path. Empty rows are dropped when the grid
                        // is read back, because their value is null.
                        if (e.RowIndex == gridViewPaths.Rows.Count - 1) gridViewPaths.Rows.Add(1);

                        // The dialog's result is not checked. On cancel, SelectedPath keeps the
                        // value set above, so the cell is rewritten with its own path or, if it
                        // was empty, left alone.
                        folderBrowserDialog1.ShowDialog();
                        string folder = folderBrowserDialog1.SelectedPath;

                        if (folder != string.Empty)
                        {
                            gridViewPaths.Rows[e.RowIndex].Cells[0].Value = folder;
                        }
                        break;
                    case 2:
                        break;
                }
            }
            catch (Exception ex)
            {
                ShowError.Show("gridViewPaths_CellContentClick", ex.Message);
            }
        }

        private void gridViewPaths_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                // Every new row gets the magnifier icon and a tooltip in its browse cell, whether
                // it was added by InitPaths or by the browse column.
                gridViewPaths.Rows[e.RowIndex].Cells[1].Value = Properties.Resources.magnify;
                gridViewPaths.Rows[e.RowIndex].Cells[1].ToolTipText = "Browse";
            }
            catch (Exception ex)
            {
                ShowError.Show("gridViewPaths_RowsAdded", ex.Message);
            }
        }

        /// <summary>
        /// Runs at timer1's interval while processing and shows the elapsed time as hh:mm:ss from
        /// StartTick. The time left is TicksPerItem times the images not yet processed, shown only
        /// when TotalItems is above 0.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            ts = TimeSpan.FromTicks(DateTime.Now.Ticks - StartTick);
            lblTimeElapsed.Text = string.Format("Elapsed time: {0:00}:{1:00}:{2:00}",
                ts.Hours, ts.Minutes, ts.Seconds);
            lblTimeElapsed.Visible = true;

            if (TotalItems > 0)
            {
                ts = TimeSpan.FromTicks(TicksPerItem * (TotalItems - ItemsProcessed));
                lblTimeRemaining.Text = string.Format("Time left: {0:00}:{1:00}:{2:00}",
                    ts.Hours, ts.Minutes, ts.Seconds);
                lblTimeRemaining.Visible = true;
            }
        }

        /// <summary>
        /// After the user confirms, blnCancelled makes the processing loops stop at their next
        /// check. btnOK_Click then still removes empty groups, refreshes and saves before closing.
        /// </summary>
        private void btnCancelProcessing_Click(object sender, EventArgs e)
        {
            if (WhileProcessing)
            {
                if (MessageBox.Show("Stop processing?", "Stop", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    return;

                WhileProcessing = false;
                blnCancelled = true;
            }
        }

        private void frmAction_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// KeyPreview is on, so Escape reaches the form from any control and closes it unless a run
        /// is in progress.
        /// </summary>
        private void frmAction_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                if (!WhileProcessing)
                {
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Browse button for the Move destination: it opens the folder dialog at the current text
        /// and writes back the chosen folder. On cancel the dialog keeps the preset path, so the
        /// text is left in effect.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            try
            {
                string folder = txtSpecificFolder.Text.Trim();
                folderBrowserDialog1.SelectedPath = folder;

                folderBrowserDialog1.ShowDialog();
                folder = folderBrowserDialog1.SelectedPath;

                if (folder != string.Empty)
                {
                    txtSpecificFolder.Text = folder;
                }
            }
            catch (Exception ex)
            {
                ShowError.Show("pictureBox1_Click", ex.Message);
            }
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
        }
    }
}
