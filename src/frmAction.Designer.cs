namespace DIF
{
    partial class frmAction : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAction));
            this.optThis = new System.Windows.Forms.RadioButton();
            this.optPath = new System.Windows.Forms.RadioButton();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.chkIgnorePermanently = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.panelPath = new System.Windows.Forms.Panel();
            this.panelProgressbar = new System.Windows.Forms.Panel();
            this.lblFilename = new System.Windows.Forms.Label();
            this.lblTimeRemaining = new System.Windows.Forms.Label();
            this.lblTimeElapsed = new System.Windows.Forms.Label();
            this.btnCancelProcessing = new System.Windows.Forms.Button();
            this.lblProgressTitle = new System.Windows.Forms.Label();
            this.panelMoveTo = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txtSpecificFolder = new System.Windows.Forms.TextBox();
            this.optMoveToSelectedFolder = new System.Windows.Forms.RadioButton();
            this.optMoveToDuplicateImages = new System.Windows.Forms.RadioButton();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.gridViewPaths = new System.Windows.Forms.DataGridView();
            this.colPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBrowse = new System.Windows.Forms.DataGridViewImageColumn();
            this.panelOptions = new System.Windows.Forms.Panel();
            this.optSelectedImages = new System.Windows.Forms.RadioButton();
            this.panelIgnoreFuture = new System.Windows.Forms.Panel();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.panelPaths = new System.Windows.Forms.Panel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.panelPath.SuspendLayout();
            this.panelProgressbar.SuspendLayout();
            this.panelMoveTo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPaths)).BeginInit();
            this.panelOptions.SuspendLayout();
            this.panelIgnoreFuture.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.panelPaths.SuspendLayout();
            this.SuspendLayout();
            // 
            // optThis
            // 
            this.optThis.AutoSize = true;
            this.optThis.Checked = true;
            this.optThis.Location = new System.Drawing.Point(12, 13);
            this.optThis.Name = "optThis";
            this.optThis.Size = new System.Drawing.Size(217, 17);
            this.optThis.TabIndex = 0;
            this.optThis.TabStop = true;
            this.optThis.Text = "[Ignore/Move/Delete] this [group/image]";
            this.optThis.UseVisualStyleBackColor = true;
            // 
            // optPath
            // 
            this.optPath.AutoSize = true;
            this.optPath.Location = new System.Drawing.Point(12, 59);
            this.optPath.Name = "optPath";
            this.optPath.Size = new System.Drawing.Size(304, 17);
            this.optPath.TabIndex = 2;
            this.optPath.Text = "[Ignore/Move/Delete] all images in [this path/these paths]: ";
            this.optPath.UseVisualStyleBackColor = true;
            // 
            // txtPath
            // 
            this.txtPath.Location = new System.Drawing.Point(31, 3);
            this.txtPath.Multiline = true;
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new System.Drawing.Size(388, 60);
            this.txtPath.TabIndex = 2;
            // 
            // chkIgnorePermanently
            // 
            this.chkIgnorePermanently.AutoSize = true;
            this.chkIgnorePermanently.Location = new System.Drawing.Point(31, 6);
            this.chkIgnorePermanently.Name = "chkIgnorePermanently";
            this.chkIgnorePermanently.Size = new System.Drawing.Size(259, 17);
            this.chkIgnorePermanently.TabIndex = 4;
            this.chkIgnorePermanently.Text = "ignore [this path/these paths] in future processing";
            this.chkIgnorePermanently.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(263, 9);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 98;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(344, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 99;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(18, 55);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(401, 20);
            this.progressBar1.TabIndex = 6;
            // 
            // panelPath
            // 
            this.panelPath.Controls.Add(this.txtPath);
            this.panelPath.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelPath.Location = new System.Drawing.Point(0, 82);
            this.panelPath.Name = "panelPath";
            this.panelPath.Size = new System.Drawing.Size(435, 65);
            this.panelPath.TabIndex = 1;
            // 
            // panelProgressbar
            // 
            this.panelProgressbar.Controls.Add(this.lblFilename);
            this.panelProgressbar.Controls.Add(this.lblTimeRemaining);
            this.panelProgressbar.Controls.Add(this.lblTimeElapsed);
            this.panelProgressbar.Controls.Add(this.btnCancelProcessing);
            this.panelProgressbar.Controls.Add(this.lblProgressTitle);
            this.panelProgressbar.Controls.Add(this.progressBar1);
            this.panelProgressbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelProgressbar.Location = new System.Drawing.Point(0, 486);
            this.panelProgressbar.Name = "panelProgressbar";
            this.panelProgressbar.Size = new System.Drawing.Size(435, 118);
            this.panelProgressbar.TabIndex = 6;
            // 
            // lblFilename
            // 
            this.lblFilename.Location = new System.Drawing.Point(15, 84);
            this.lblFilename.Name = "lblFilename";
            this.lblFilename.Size = new System.Drawing.Size(334, 18);
            this.lblFilename.TabIndex = 11;
            this.lblFilename.Text = "Path\\...\\filename.ext";
            // 
            // lblTimeRemaining
            // 
            this.lblTimeRemaining.AutoSize = true;
            this.lblTimeRemaining.Location = new System.Drawing.Point(171, 35);
            this.lblTimeRemaining.Name = "lblTimeRemaining";
            this.lblTimeRemaining.Size = new System.Drawing.Size(60, 13);
            this.lblTimeRemaining.TabIndex = 10;
            this.lblTimeRemaining.Text = "Remaining:";
            // 
            // lblTimeElapsed
            // 
            this.lblTimeElapsed.AutoSize = true;
            this.lblTimeElapsed.Location = new System.Drawing.Point(15, 35);
            this.lblTimeElapsed.Name = "lblTimeElapsed";
            this.lblTimeElapsed.Size = new System.Drawing.Size(73, 13);
            this.lblTimeElapsed.TabIndex = 9;
            this.lblTimeElapsed.Text = "Time elapsed:";
            // 
            // btnCancelProcessing
            // 
            this.btnCancelProcessing.Location = new System.Drawing.Point(355, 84);
            this.btnCancelProcessing.Name = "btnCancelProcessing";
            this.btnCancelProcessing.Size = new System.Drawing.Size(64, 23);
            this.btnCancelProcessing.TabIndex = 100;
            this.btnCancelProcessing.Text = "Cancel";
            this.btnCancelProcessing.UseVisualStyleBackColor = true;
            this.btnCancelProcessing.Click += new System.EventHandler(this.btnCancelProcessing_Click);
            // 
            // lblProgressTitle
            // 
            this.lblProgressTitle.AutoSize = true;
            this.lblProgressTitle.Location = new System.Drawing.Point(15, 13);
            this.lblProgressTitle.Name = "lblProgressTitle";
            this.lblProgressTitle.Size = new System.Drawing.Size(135, 13);
            this.lblProgressTitle.TabIndex = 7;
            this.lblProgressTitle.Text = "[Ignoring/Moving/Deleting]";
            // 
            // panelMoveTo
            // 
            this.panelMoveTo.Controls.Add(this.pictureBox1);
            this.panelMoveTo.Controls.Add(this.txtSpecificFolder);
            this.panelMoveTo.Controls.Add(this.optMoveToSelectedFolder);
            this.panelMoveTo.Controls.Add(this.optMoveToDuplicateImages);
            this.panelMoveTo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMoveTo.Location = new System.Drawing.Point(0, 363);
            this.panelMoveTo.Name = "panelMoveTo";
            this.panelMoveTo.Size = new System.Drawing.Size(435, 78);
            this.panelMoveTo.TabIndex = 4;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Image = global::DIF.Properties.Resources.magnify;
            this.pictureBox1.Location = new System.Drawing.Point(399, 47);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 10;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // txtSpecificFolder
            // 
            this.txtSpecificFolder.Location = new System.Drawing.Point(72, 47);
            this.txtSpecificFolder.Name = "txtSpecificFolder";
            this.txtSpecificFolder.Size = new System.Drawing.Size(321, 20);
            this.txtSpecificFolder.TabIndex = 7;
            // 
            // optMoveToSelectedFolder
            // 
            this.optMoveToSelectedFolder.AutoSize = true;
            this.optMoveToSelectedFolder.Location = new System.Drawing.Point(53, 26);
            this.optMoveToSelectedFolder.Name = "optMoveToSelectedFolder";
            this.optMoveToSelectedFolder.Size = new System.Drawing.Size(135, 17);
            this.optMoveToSelectedFolder.TabIndex = 6;
            this.optMoveToSelectedFolder.Text = "Move to specific folder:";
            this.optMoveToSelectedFolder.UseVisualStyleBackColor = true;
            // 
            // optMoveToDuplicateImages
            // 
            this.optMoveToDuplicateImages.AutoSize = true;
            this.optMoveToDuplicateImages.Checked = true;
            this.optMoveToDuplicateImages.Location = new System.Drawing.Point(53, 3);
            this.optMoveToDuplicateImages.Name = "optMoveToDuplicateImages";
            this.optMoveToDuplicateImages.Size = new System.Drawing.Size(178, 17);
            this.optMoveToDuplicateImages.TabIndex = 5;
            this.optMoveToDuplicateImages.TabStop = true;
            this.optMoveToDuplicateImages.Text = "Move to Duplicate Images folder";
            this.optMoveToDuplicateImages.UseVisualStyleBackColor = true;
            // 
            // gridViewPaths
            // 
            this.gridViewPaths.AllowUserToDeleteRows = false;
            this.gridViewPaths.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridViewPaths.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridViewPaths.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridViewPaths.ColumnHeadersVisible = false;
            this.gridViewPaths.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colPath,
            this.colBrowse});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridViewPaths.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridViewPaths.Location = new System.Drawing.Point(31, 6);
            this.gridViewPaths.MultiSelect = false;
            this.gridViewPaths.Name = "gridViewPaths";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridViewPaths.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.gridViewPaths.RowHeadersVisible = false;
            this.gridViewPaths.RowTemplate.Height = 24;
            this.gridViewPaths.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gridViewPaths.Size = new System.Drawing.Size(388, 177);
            this.gridViewPaths.TabIndex = 3;
            this.gridViewPaths.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridViewPaths_CellContentClick);
            this.gridViewPaths.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.gridViewPaths_RowsAdded);
            // 
            // colPath
            // 
            this.colPath.Frozen = true;
            this.colPath.HeaderText = "Path";
            this.colPath.Name = "colPath";
            this.colPath.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colPath.Width = 340;
            // 
            // colBrowse
            // 
            this.colBrowse.HeaderText = "Browse";
            this.colBrowse.Image = global::DIF.Properties.Resources.magnify;
            this.colBrowse.MinimumWidth = 25;
            this.colBrowse.Name = "colBrowse";
            this.colBrowse.ReadOnly = true;
            this.colBrowse.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colBrowse.ToolTipText = "Browse";
            this.colBrowse.Width = 25;
            // 
            // panelOptions
            // 
            this.panelOptions.Controls.Add(this.optSelectedImages);
            this.panelOptions.Controls.Add(this.optPath);
            this.panelOptions.Controls.Add(this.optThis);
            this.panelOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelOptions.Location = new System.Drawing.Point(0, 0);
            this.panelOptions.Name = "panelOptions";
            this.panelOptions.Size = new System.Drawing.Size(435, 82);
            this.panelOptions.TabIndex = 0;
            // 
            // optSelectedImages
            // 
            this.optSelectedImages.AutoSize = true;
            this.optSelectedImages.Location = new System.Drawing.Point(12, 36);
            this.optSelectedImages.Name = "optSelectedImages";
            this.optSelectedImages.Size = new System.Drawing.Size(292, 17);
            this.optSelectedImages.TabIndex = 1;
            this.optSelectedImages.Text = "[Ignore/Move/Delete] ### selected images in this group";
            this.optSelectedImages.UseVisualStyleBackColor = true;
            // 
            // panelIgnoreFuture
            // 
            this.panelIgnoreFuture.Controls.Add(this.chkIgnorePermanently);
            this.panelIgnoreFuture.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelIgnoreFuture.Location = new System.Drawing.Point(0, 333);
            this.panelIgnoreFuture.Name = "panelIgnoreFuture";
            this.panelIgnoreFuture.Size = new System.Drawing.Size(435, 30);
            this.panelIgnoreFuture.TabIndex = 3;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnCancel);
            this.panelButtons.Controls.Add(this.btnOK);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtons.Location = new System.Drawing.Point(0, 441);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(435, 45);
            this.panelButtons.TabIndex = 5;
            // 
            // panelPaths
            // 
            this.panelPaths.Controls.Add(this.gridViewPaths);
            this.panelPaths.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelPaths.Location = new System.Drawing.Point(0, 147);
            this.panelPaths.Name = "panelPaths";
            this.panelPaths.Size = new System.Drawing.Size(435, 186);
            this.panelPaths.TabIndex = 2;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // frmAction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(435, 626);
            this.Controls.Add(this.panelProgressbar);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.panelMoveTo);
            this.Controls.Add(this.panelIgnoreFuture);
            this.Controls.Add(this.panelPaths);
            this.Controls.Add(this.panelPath);
            this.Controls.Add(this.panelOptions);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAction";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "[Ignore/Move/Delete] this [group/image]";
            this.Shown += new System.EventHandler(this.frmAction_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmAction_KeyDown);
            this.panelPath.ResumeLayout(false);
            this.panelPath.PerformLayout();
            this.panelProgressbar.ResumeLayout(false);
            this.panelProgressbar.PerformLayout();
            this.panelMoveTo.ResumeLayout(false);
            this.panelMoveTo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPaths)).EndInit();
            this.panelOptions.ResumeLayout(false);
            this.panelOptions.PerformLayout();
            this.panelIgnoreFuture.ResumeLayout(false);
            this.panelIgnoreFuture.PerformLayout();
            this.panelButtons.ResumeLayout(false);
            this.panelPaths.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.RadioButton optThis;
        private System.Windows.Forms.RadioButton optPath;
        private System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.CheckBox chkIgnorePermanently;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Panel panelPath;
        private System.Windows.Forms.Panel panelProgressbar;
        private System.Windows.Forms.Label lblFilename;
        private System.Windows.Forms.Label lblTimeRemaining;
        private System.Windows.Forms.Label lblTimeElapsed;
        private System.Windows.Forms.Button btnCancelProcessing;
        private System.Windows.Forms.Label lblProgressTitle;
        private System.Windows.Forms.Panel panelMoveTo;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TextBox txtSpecificFolder;
        private System.Windows.Forms.RadioButton optMoveToSelectedFolder;
        private System.Windows.Forms.RadioButton optMoveToDuplicateImages;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        public System.Windows.Forms.DataGridView gridViewPaths;
        private System.Windows.Forms.Panel panelOptions;
        private System.Windows.Forms.Panel panelIgnoreFuture;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Panel panelPaths;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPath;
        private System.Windows.Forms.DataGridViewImageColumn colBrowse;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.RadioButton optSelectedImages;
        private System.Windows.Forms.Timer timer2;
    }
}
