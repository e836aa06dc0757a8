namespace FLVConverter
{
    partial class frmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.visualStyler1 = new SkinSoft.VisualStyler.VisualStyler(this.components);
            this.lblSelectFLVFile = new System.Windows.Forms.Label();
            this.txtSelectedFiles = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.lblConvertTo = new System.Windows.Forms.Label();
            this.btnConvert = new System.Windows.Forms.Button();
            this.pb = new System.Windows.Forms.ProgressBar();
            this.rbAVI = new System.Windows.Forms.RadioButton();
            this.rbMP4 = new System.Windows.Forms.RadioButton();
            this.rbMP3 = new System.Windows.Forms.RadioButton();
            this.lblConverting = new System.Windows.Forms.Label();
            this.lblProgress = new System.Windows.Forms.Label();
            this.lnkOutputDirectory = new System.Windows.Forms.LinkLabel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblConvertedTime = new System.Windows.Forms.Label();
            this.lblTotalTime = new System.Windows.Forms.Label();
            this.lblFileName = new System.Windows.Forms.Label();
            this.lblSize = new System.Windows.Forms.Label();
            this.bw = new System.ComponentModel.BackgroundWorker();
            this.picOpenDirectory = new System.Windows.Forms.PictureBox();
            this.picHeader = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.visualStyler1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOpenDirectory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHeader)).BeginInit();
            this.SuspendLayout();
            // 
            // visualStyler1
            // 
            this.visualStyler1.License = ((SkinSoft.VisualStyler.Licensing.VisualStylerLicense)(resources.GetObject("visualStyler1.License")));
            this.visualStyler1.ShadowStyle = ((SkinSoft.VisualStyler.ShadowStyle)(1));
            this.visualStyler1.LoadVisualStyle((System.Reflection.Assembly)null, "Office2007 (Black).vssf");
            // 
            // lblSelectFLVFile
            // 
            this.lblSelectFLVFile.AutoSize = true;
            this.lblSelectFLVFile.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectFLVFile.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.lblSelectFLVFile.Location = new System.Drawing.Point(17, 101);
            this.lblSelectFLVFile.Name = "lblSelectFLVFile";
            this.lblSelectFLVFile.Size = new System.Drawing.Size(96, 16);
            this.lblSelectFLVFile.TabIndex = 1;
            this.lblSelectFLVFile.Text = "Select FLV file(s) : ";
            // 
            // txtSelectedFiles
            // 
            this.txtSelectedFiles.Location = new System.Drawing.Point(114, 100);
            this.txtSelectedFiles.Name = "txtSelectedFiles";
            this.txtSelectedFiles.ReadOnly = true;
            this.txtSelectedFiles.Size = new System.Drawing.Size(256, 20);
            this.txtSelectedFiles.TabIndex = 2;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(376, 98);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(36, 23);
            this.btnBrowse.TabIndex = 3;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lblConvertTo
            // 
            this.lblConvertTo.AutoSize = true;
            this.lblConvertTo.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.lblConvertTo.Location = new System.Drawing.Point(18, 128);
            this.lblConvertTo.Name = "lblConvertTo";
            this.lblConvertTo.Size = new System.Drawing.Size(62, 13);
            this.lblConvertTo.TabIndex = 4;
            this.lblConvertTo.Text = "Convert to :";
            // 
            // btnConvert
            // 
            this.btnConvert.Enabled = false;
            this.btnConvert.Location = new System.Drawing.Point(356, 194);
            this.btnConvert.Name = "btnConvert";
            this.btnConvert.Size = new System.Drawing.Size(56, 23);
            this.btnConvert.TabIndex = 8;
            this.btnConvert.Text = "Convert";
            this.btnConvert.UseVisualStyleBackColor = true;
            this.btnConvert.Click += new System.EventHandler(this.btnConvert_Click);
            // 
            // pb
            // 
            this.pb.Location = new System.Drawing.Point(21, 172);
            this.pb.Name = "pb";
            this.pb.Size = new System.Drawing.Size(391, 16);
            this.pb.TabIndex = 9;
            // 
            // rbAVI
            // 
            this.rbAVI.AutoSize = true;
            this.rbAVI.Checked = true;
            this.rbAVI.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.rbAVI.Location = new System.Drawing.Point(114, 126);
            this.rbAVI.Name = "rbAVI";
            this.rbAVI.Size = new System.Drawing.Size(42, 17);
            this.rbAVI.TabIndex = 10;
            this.rbAVI.TabStop = true;
            this.rbAVI.Text = "AVI";
            this.rbAVI.UseVisualStyleBackColor = true;
            // 
            // rbMP4
            // 
            this.rbMP4.AutoSize = true;
            this.rbMP4.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.rbMP4.Location = new System.Drawing.Point(169, 126);
            this.rbMP4.Name = "rbMP4";
            this.rbMP4.Size = new System.Drawing.Size(47, 17);
            this.rbMP4.TabIndex = 11;
            this.rbMP4.Text = "MP4";
            this.rbMP4.UseVisualStyleBackColor = true;
            // 
            // rbMP3
            // 
            this.rbMP3.AutoSize = true;
            this.rbMP3.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.rbMP3.Location = new System.Drawing.Point(224, 126);
            this.rbMP3.Name = "rbMP3";
            this.rbMP3.Size = new System.Drawing.Size(47, 17);
            this.rbMP3.TabIndex = 12;
            this.rbMP3.Text = "MP3";
            this.rbMP3.UseVisualStyleBackColor = true;
            // 
            // lblConverting
            // 
            this.lblConverting.AutoSize = true;
            this.lblConverting.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.lblConverting.ForeColor = System.Drawing.Color.Gray;
            this.lblConverting.Location = new System.Drawing.Point(18, 204);
            this.lblConverting.Name = "lblConverting";
            this.lblConverting.Size = new System.Drawing.Size(109, 13);
            this.lblConverting.TabIndex = 13;
            this.lblConverting.Text = "Converting 0 / 0 file(s)";
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.lblProgress.ForeColor = System.Drawing.Color.Gray;
            this.lblProgress.Location = new System.Drawing.Point(18, 156);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(66, 13);
            this.lblProgress.TabIndex = 14;
            this.lblProgress.Text = "Progress 0%";
            // 
            // lnkOutputDirectory
            // 
            this.lnkOutputDirectory.AutoSize = true;
            this.lnkOutputDirectory.Location = new System.Drawing.Point(281, 128);
            this.lnkOutputDirectory.Name = "lnkOutputDirectory";
            this.lnkOutputDirectory.Size = new System.Drawing.Size(120, 13);
            this.lnkOutputDirectory.TabIndex = 15;
            this.lnkOutputDirectory.TabStop = true;
            this.lnkOutputDirectory.Text = "Change output directory";
            this.lnkOutputDirectory.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkOutputDirectory_LinkClicked);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(294, 194);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(56, 23);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblConvertedTime
            // 
            this.lblConvertedTime.AutoSize = true;
            this.lblConvertedTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.lblConvertedTime.ForeColor = System.Drawing.Color.Gray;
            this.lblConvertedTime.Location = new System.Drawing.Point(281, 156);
            this.lblConvertedTime.Name = "lblConvertedTime";
            this.lblConvertedTime.Size = new System.Drawing.Size(130, 13);
            this.lblConvertedTime.TabIndex = 17;
            this.lblConvertedTime.Text = "Converted time: 0.0 Min(s)";
            // 
            // lblTotalTime
            // 
            this.lblTotalTime.AutoSize = true;
            this.lblTotalTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.lblTotalTime.ForeColor = System.Drawing.Color.Gray;
            this.lblTotalTime.Location = new System.Drawing.Point(145, 204);
            this.lblTotalTime.Name = "lblTotalTime";
            this.lblTotalTime.Size = new System.Drawing.Size(103, 13);
            this.lblTotalTime.TabIndex = 18;
            this.lblTotalTime.Text = "Total time: 0.0 Min(s)";
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.lblFileName.Location = new System.Drawing.Point(18, 191);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(35, 13);
            this.lblFileName.TabIndex = 19;
            this.lblFileName.Text = "File:...";
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.lblSize.ForeColor = System.Drawing.Color.Gray;
            this.lblSize.Location = new System.Drawing.Point(111, 156);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(143, 13);
            this.lblSize.TabIndex = 20;
            this.lblSize.Text = "Converted file size: 0.0 Mb(s)";
            // 
            // bw
            // 
            this.bw.WorkerReportsProgress = true;
            this.bw.WorkerSupportsCancellation = true;
            this.bw.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bw_DoWork);
            this.bw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bw_RunWorkerCompleted);
            // 
            // picOpenDirectory
            // 
            this.picOpenDirectory.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picOpenDirectory.Image = global::FLVConverter.Properties.Resources.open_output_directory;
            this.picOpenDirectory.Location = new System.Drawing.Point(402, 132);
            this.picOpenDirectory.Name = "picOpenDirectory";
            this.picOpenDirectory.Size = new System.Drawing.Size(9, 9);
            this.picOpenDirectory.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picOpenDirectory.TabIndex = 21;
            this.picOpenDirectory.TabStop = false;
            this.picOpenDirectory.Click += new System.EventHandler(this.picOpenDirectory_Click);
            // 
            // picHeader
            // 
            this.picHeader.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.picHeader.Image = global::FLVConverter.Properties.Resources.flv;
            this.picHeader.Location = new System.Drawing.Point(0, 0);
            this.picHeader.Name = "picHeader";
            this.picHeader.Size = new System.Drawing.Size(432, 87);
            this.picHeader.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picHeader.TabIndex = 0;
            this.picHeader.TabStop = false;
            this.picHeader.Click += new System.EventHandler(this.picHeader_Click);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(432, 226);
            this.Controls.Add(this.picOpenDirectory);
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.lblFileName);
            this.Controls.Add(this.lblTotalTime);
            this.Controls.Add(this.lblConvertedTime);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lnkOutputDirectory);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.pb);
            this.Controls.Add(this.lblConverting);
            this.Controls.Add(this.rbMP3);
            this.Controls.Add(this.rbMP4);
            this.Controls.Add(this.rbAVI);
            this.Controls.Add(this.btnConvert);
            this.Controls.Add(this.lblConvertTo);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtSelectedFiles);
            this.Controls.Add(this.lblSelectFLVFile);
            this.Controls.Add(this.picHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.Text = "Free FLV Converter";
            this.Load += new System.EventHandler(this.frmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.visualStyler1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOpenDirectory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHeader)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private SkinSoft.VisualStyler.VisualStyler visualStyler1;
        private System.Windows.Forms.PictureBox picHeader;
        private System.Windows.Forms.Label lblSelectFLVFile;
        private System.Windows.Forms.TextBox txtSelectedFiles;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Label lblConvertTo;
        private System.Windows.Forms.Button btnConvert;
        private System.Windows.Forms.ProgressBar pb;
        private System.Windows.Forms.RadioButton rbAVI;
        private System.Windows.Forms.RadioButton rbMP4;
        private System.Windows.Forms.RadioButton rbMP3;
        private System.Windows.Forms.Label lblConverting;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.LinkLabel lnkOutputDirectory;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblConvertedTime;
        private System.Windows.Forms.Label lblTotalTime;
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.Label lblSize;
        private System.ComponentModel.BackgroundWorker bw;
        private System.Windows.Forms.PictureBox picOpenDirectory;
    }
}
