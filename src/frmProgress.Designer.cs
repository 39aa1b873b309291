namespace DIF
{
  partial class frmProgress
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProgress));
      this.lblGroupCount = new System.Windows.Forms.Label();
      this.lblImageCount = new System.Windows.Forms.Label();
      this.lblFoundFoldersSearched = new System.Windows.Forms.Label();
      this.lblFoundFiles = new System.Windows.Forms.Label();
      this.btnCancelProcessing = new System.Windows.Forms.Button();
      this.btnSaveAndExit = new System.Windows.Forms.Button();
      this.lblTimeElapsed = new System.Windows.Forms.Label();
      this.lblTimeRemaining = new System.Windows.Forms.Label();
      this.lblStep1 = new System.Windows.Forms.Label();
      this.lblStep2 = new System.Windows.Forms.Label();
      this.pbFindImageFiles = new System.Windows.Forms.ProgressBar();
      this.lblStep4 = new System.Windows.Forms.Label();
      this.lblStatus = new System.Windows.Forms.Label();
      this.lblStep3 = new System.Windows.Forms.Label();
      this.pbImageSignatures = new System.Windows.Forms.ProgressBar();
      this.pbImageGroups = new System.Windows.Forms.ProgressBar();
      this.timerShowTimeElapsed = new System.Windows.Forms.Timer(this.components);
      this.SuspendLayout();
      // 
      // lblGroupCount
      // 
      this.lblGroupCount.AutoSize = true;
      this.lblGroupCount.Location = new System.Drawing.Point(402, 132);
      this.lblGroupCount.Name = "lblGroupCount";
      this.lblGroupCount.Size = new System.Drawing.Size(48, 13);
      this.lblGroupCount.TabIndex = 42;
      this.lblGroupCount.Text = "0 groups";
      // 
      // lblImageCount
      // 
      this.lblImageCount.AutoSize = true;
      this.lblImageCount.Location = new System.Drawing.Point(403, 104);
      this.lblImageCount.Name = "lblImageCount";
      this.lblImageCount.Size = new System.Drawing.Size(49, 13);
      this.lblImageCount.TabIndex = 41;
      this.lblImageCount.Text = "0 images";
      // 
      // lblFoundFoldersSearched
      // 
      this.lblFoundFoldersSearched.AutoSize = true;
      this.lblFoundFoldersSearched.Location = new System.Drawing.Point(108, 51);
      this.lblFoundFoldersSearched.Name = "lblFoundFoldersSearched";
      this.lblFoundFoldersSearched.Size = new System.Drawing.Size(47, 13);
      this.lblFoundFoldersSearched.TabIndex = 10;
      this.lblFoundFoldersSearched.Text = "0 folders";
      // 
      // lblFoundFiles
      // 
      this.lblFoundFiles.AutoSize = true;
      this.lblFoundFiles.Location = new System.Drawing.Point(403, 77);
      this.lblFoundFiles.Name = "lblFoundFiles";
      this.lblFoundFiles.Size = new System.Drawing.Size(34, 13);
      this.lblFoundFiles.TabIndex = 12;
      this.lblFoundFiles.Text = "0 files";
      // 
      // btnCancelProcessing
      // 
      this.btnCancelProcessing.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancelProcessing.Enabled = false;
      this.btnCancelProcessing.Location = new System.Drawing.Point(16, 12);
      this.btnCancelProcessing.Name = "btnCancelProcessing";
      this.btnCancelProcessing.Size = new System.Drawing.Size(116, 23);
      this.btnCancelProcessing.TabIndex = 2;
      this.btnCancelProcessing.Text = "Cancel Processing";
      this.btnCancelProcessing.UseVisualStyleBackColor = true;
      this.btnCancelProcessing.Click += new System.EventHandler(this.btnCancelProcessing_Click);
      // 
      // btnSaveAndExit
      // 
      this.btnSaveAndExit.Location = new System.Drawing.Point(396, 12);
      this.btnSaveAndExit.Name = "btnSaveAndExit";
      this.btnSaveAndExit.Size = new System.Drawing.Size(96, 23);
      this.btnSaveAndExit.TabIndex = 3;
      this.btnSaveAndExit.Text = "Save && Exit";
      this.btnSaveAndExit.UseVisualStyleBackColor = true;
      this.btnSaveAndExit.Click += new System.EventHandler(this.btnSaveAndExit_Click);
      // 
      // lblTimeElapsed
      // 
      this.lblTimeElapsed.AutoSize = true;
      this.lblTimeElapsed.Location = new System.Drawing.Point(150, 17);
      this.lblTimeElapsed.Name = "lblTimeElapsed";
      this.lblTimeElapsed.Size = new System.Drawing.Size(67, 13);
      this.lblTimeElapsed.TabIndex = 15;
      this.lblTimeElapsed.Text = "Elapsed time";
      this.lblTimeElapsed.Visible = false;
      // 
      // lblTimeRemaining
      // 
      this.lblTimeRemaining.AutoSize = true;
      this.lblTimeRemaining.Location = new System.Drawing.Point(289, 17);
      this.lblTimeRemaining.Name = "lblTimeRemaining";
      this.lblTimeRemaining.Size = new System.Drawing.Size(47, 13);
      this.lblTimeRemaining.TabIndex = 16;
      this.lblTimeRemaining.Text = "Time left";
      this.lblTimeRemaining.Visible = false;
      // 
      // lblStep1
      // 
      this.lblStep1.AutoSize = true;
      this.lblStep1.Location = new System.Drawing.Point(13, 51);
      this.lblStep1.Name = "lblStep1";
      this.lblStep1.Size = new System.Drawing.Size(61, 13);
      this.lblStep1.TabIndex = 17;
      this.lblStep1.Text = "Find folders";
      // 
      // lblStep2
      // 
      this.lblStep2.AutoSize = true;
      this.lblStep2.Location = new System.Drawing.Point(13, 77);
      this.lblStep2.Name = "lblStep2";
      this.lblStep2.Size = new System.Drawing.Size(79, 13);
      this.lblStep2.TabIndex = 18;
      this.lblStep2.Text = "Find image files";
      // 
      // pbFindImageFiles
      // 
      this.pbFindImageFiles.Location = new System.Drawing.Point(111, 74);
      this.pbFindImageFiles.Name = "pbFindImageFiles";
      this.pbFindImageFiles.Size = new System.Drawing.Size(286, 20);
      this.pbFindImageFiles.TabIndex = 19;
      this.pbFindImageFiles.Value = 25;
      // 
      // lblStep4
      // 
      this.lblStep4.AutoSize = true;
      this.lblStep4.Location = new System.Drawing.Point(13, 132);
      this.lblStep4.Name = "lblStep4";
      this.lblStep4.Size = new System.Drawing.Size(72, 13);
      this.lblStep4.TabIndex = 27;
      this.lblStep4.Text = "Group images";
      // 
      // lblStatus
      // 
      this.lblStatus.Location = new System.Drawing.Point(13, 160);
      this.lblStatus.Name = "lblStatus";
      this.lblStatus.Size = new System.Drawing.Size(461, 23);
      this.lblStatus.TabIndex = 23;
      // 
      // lblStep3
      // 
      this.lblStep3.AutoSize = true;
      this.lblStep3.Location = new System.Drawing.Point(13, 104);
      this.lblStep3.Name = "lblStep3";
      this.lblStep3.Size = new System.Drawing.Size(87, 13);
      this.lblStep3.TabIndex = 26;
      this.lblStep3.Text = "Image signatures";
      // 
      // pbImageSignatures
      // 
      this.pbImageSignatures.Location = new System.Drawing.Point(111, 101);
      this.pbImageSignatures.Name = "pbImageSignatures";
      this.pbImageSignatures.Size = new System.Drawing.Size(286, 20);
      this.pbImageSignatures.TabIndex = 24;
      this.pbImageSignatures.Value = 25;
      // 
      // pbImageGroups
      // 
      this.pbImageGroups.Location = new System.Drawing.Point(110, 129);
      this.pbImageGroups.Name = "pbImageGroups";
      this.pbImageGroups.Size = new System.Drawing.Size(286, 20);
      this.pbImageGroups.TabIndex = 25;
      this.pbImageGroups.Value = 25;
      // 
      // timerShowTimeElapsed
      // 
      this.timerShowTimeElapsed.Interval = 800;
      this.timerShowTimeElapsed.Tick += new System.EventHandler(this.timerShowTimeElapsed_Tick);
      // 
      // frmProgress
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancelProcessing;
      this.ClientSize = new System.Drawing.Size(504, 193);
      this.ControlBox = false;
      this.Controls.Add(this.lblGroupCount);
      this.Controls.Add(this.lblImageCount);
      this.Controls.Add(this.pbImageGroups);
      this.Controls.Add(this.lblFoundFoldersSearched);
      this.Controls.Add(this.pbImageSignatures);
      this.Controls.Add(this.lblFoundFiles);
      this.Controls.Add(this.lblStep3);
      this.Controls.Add(this.lblStatus);
      this.Controls.Add(this.btnCancelProcessing);
      this.Controls.Add(this.btnSaveAndExit);
      this.Controls.Add(this.lblStep4);
      this.Controls.Add(this.lblTimeElapsed);
      this.Controls.Add(this.pbFindImageFiles);
      this.Controls.Add(this.lblStep2);
      this.Controls.Add(this.lblTimeRemaining);
      this.Controls.Add(this.lblStep1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.Name = "frmProgress";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Processing";
      this.Load += new System.EventHandler(this.frmProgress_Load);
      this.Shown += new System.EventHandler(this.frmProgress_Shown);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    public System.Windows.Forms.Label lblGroupCount;
    public System.Windows.Forms.Label lblImageCount;
    public System.Windows.Forms.Label lblFoundFoldersSearched;
    public System.Windows.Forms.Label lblFoundFiles;
    public System.Windows.Forms.Button btnCancelProcessing;
    public System.Windows.Forms.Button btnSaveAndExit;
    public System.Windows.Forms.Label lblTimeElapsed;
    public System.Windows.Forms.Label lblTimeRemaining;
    private System.Windows.Forms.Label lblStep1;
    private System.Windows.Forms.Label lblStep2;
    public System.Windows.Forms.ProgressBar pbFindImageFiles;
    private System.Windows.Forms.Label lblStep4;
    public System.Windows.Forms.Label lblStatus;
    private System.Windows.Forms.Label lblStep3;
    public System.Windows.Forms.ProgressBar pbImageSignatures;
    public System.Windows.Forms.ProgressBar pbImageGroups;
    public System.Windows.Forms.Timer timerShowTimeElapsed;
  }
}
