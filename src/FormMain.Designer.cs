namespace ElectionParser
{
    partial class FormMain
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.btnStartDatafeed = new System.Windows.Forms.Button();
            this.bgWorkerReadFeed = new System.ComponentModel.BackgroundWorker();
            this.checkBoxUpdatePolls = new System.Windows.Forms.CheckBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.checkBoxDeclareElected = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxElectionEvent = new System.Windows.Forms.TextBox();
            this.bgWorkerReadBuffer = new System.ComponentModel.BackgroundWorker();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxConsortiumFeed = new System.Windows.Forms.ComboBox();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.preferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.diagnosticsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportABugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkForUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contactElrofenLakeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.releaseNotesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timerHeartbeat = new System.Windows.Forms.Timer(this.components);
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelCheckForUpdates = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelReportQueue = new System.Windows.Forms.ToolStripStatusLabel();
            this.timerStatus = new System.Windows.Forms.Timer(this.components);
            this.timerStartSocket = new System.Windows.Forms.Timer(this.components);
            this.bgWorkerLoading = new System.ComponentModel.BackgroundWorker();
            this.menuStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnStartDatafeed
            // 
            this.btnStartDatafeed.BackColor = System.Drawing.Color.Lime;
            this.btnStartDatafeed.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnStartDatafeed.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnStartDatafeed.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStartDatafeed.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStartDatafeed.Location = new System.Drawing.Point(394, 35);
            this.btnStartDatafeed.Name = "btnStartDatafeed";
            this.btnStartDatafeed.Size = new System.Drawing.Size(287, 55);
            this.btnStartDatafeed.TabIndex = 8;
            this.btnStartDatafeed.TabStop = false;
            this.btnStartDatafeed.Text = "Start Reading Datafeed";
            this.btnStartDatafeed.UseVisualStyleBackColor = false;
            this.btnStartDatafeed.Click += new System.EventHandler(this.btnStartDatafeed_Click);
            // 
            // bgWorkerReadFeed
            // 
            this.bgWorkerReadFeed.WorkerSupportsCancellation = true;
            this.bgWorkerReadFeed.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerReadFeed_DoWork);
            this.bgWorkerReadFeed.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerReadFeed_RunWorkerCompleted);
            // 
            // checkBoxUpdatePolls
            // 
            this.checkBoxUpdatePolls.AutoSize = true;
            this.checkBoxUpdatePolls.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxUpdatePolls.Checked = true;
            this.checkBoxUpdatePolls.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxUpdatePolls.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxUpdatePolls.Location = new System.Drawing.Point(15, 105);
            this.checkBoxUpdatePolls.Name = "checkBoxUpdatePolls";
            this.checkBoxUpdatePolls.Size = new System.Drawing.Size(118, 24);
            this.checkBoxUpdatePolls.TabIndex = 9;
            this.checkBoxUpdatePolls.Text = "Update Polls";
            this.checkBoxUpdatePolls.UseVisualStyleBackColor = false;
            this.checkBoxUpdatePolls.CheckedChanged += new System.EventHandler(this.checkBoxUpdatePolls_CheckedChanged);
            // 
            // checkBoxDeclareElected
            // 
            this.checkBoxDeclareElected.AutoSize = true;
            this.checkBoxDeclareElected.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxDeclareElected.Checked = true;
            this.checkBoxDeclareElected.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDeclareElected.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxDeclareElected.Location = new System.Drawing.Point(153, 105);
            this.checkBoxDeclareElected.Name = "checkBoxDeclareElected";
            this.checkBoxDeclareElected.Size = new System.Drawing.Size(141, 24);
            this.checkBoxDeclareElected.TabIndex = 10;
            this.checkBoxDeclareElected.Text = "Declare Elected";
            this.checkBoxDeclareElected.UseVisualStyleBackColor = false;
            this.checkBoxDeclareElected.CheckedChanged += new System.EventHandler(this.checkBoxDeclareElected_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 16);
            this.label1.TabIndex = 11;
            this.label1.Text = "Election Event";
            // 
            // textBoxElectionEvent
            // 
            this.textBoxElectionEvent.BackColor = System.Drawing.Color.LightYellow;
            this.textBoxElectionEvent.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxElectionEvent.Location = new System.Drawing.Point(127, 35);
            this.textBoxElectionEvent.Name = "textBoxElectionEvent";
            this.textBoxElectionEvent.ReadOnly = true;
            this.textBoxElectionEvent.Size = new System.Drawing.Size(250, 22);
            this.textBoxElectionEvent.TabIndex = 0;
            this.textBoxElectionEvent.TabStop = false;
            // 
            // bgWorkerReadBuffer
            // 
            this.bgWorkerReadBuffer.WorkerSupportsCancellation = true;
            this.bgWorkerReadBuffer.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerReadBuffer_DoWork);
            this.bgWorkerReadBuffer.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerReadBuffer_RunWorkerCompleted);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(11, 70);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(110, 16);
            this.label3.TabIndex = 15;
            this.label3.Text = "Consortium Feed";
            // 
            // comboBoxConsortiumFeed
            // 
            this.comboBoxConsortiumFeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxConsortiumFeed.FormattingEnabled = true;
            this.comboBoxConsortiumFeed.Items.AddRange(new object[] {
            "Manual Main",
            "Manual Backup",
            "Merge Main",
            "Merge Backup"});
            this.comboBoxConsortiumFeed.Location = new System.Drawing.Point(126, 69);
            this.comboBoxConsortiumFeed.Name = "comboBoxConsortiumFeed";
            this.comboBoxConsortiumFeed.Size = new System.Drawing.Size(250, 21);
            this.comboBoxConsortiumFeed.TabIndex = 0;
            this.comboBoxConsortiumFeed.SelectedIndexChanged += new System.EventHandler(this.comboBoxConsortiumFeed_SelectedIndexChanged);
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(693, 24);
            this.menuStrip.TabIndex = 17;
            this.menuStrip.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.preferencesToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // preferencesToolStripMenuItem
            // 
            this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
            this.preferencesToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.preferencesToolStripMenuItem.Text = "Preferences...";
            this.preferencesToolStripMenuItem.Click += new System.EventHandler(this.menuItemPrefs_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(141, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.diagnosticsToolStripMenuItem,
            this.checkForUpdatesToolStripMenuItem,
            this.contactElrofenLakeToolStripMenuItem,
            this.releaseNotesToolStripMenuItem,
            this.toolStripSeparator2,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // diagnosticsToolStripMenuItem
            // 
            this.diagnosticsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.readLogToolStripMenuItem,
            this.clearLogToolStripMenuItem,
            this.reportABugToolStripMenuItem});
            this.diagnosticsToolStripMenuItem.Name = "diagnosticsToolStripMenuItem";
            this.diagnosticsToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.diagnosticsToolStripMenuItem.Text = "Diagnostics";
            // 
            // readLogToolStripMenuItem
            // 
            this.readLogToolStripMenuItem.Name = "readLogToolStripMenuItem";
            this.readLogToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.readLogToolStripMenuItem.Text = "Read Log...";
            this.readLogToolStripMenuItem.Click += new System.EventHandler(this.readLogToolStripMenuItem_Click);
            // 
            // clearLogToolStripMenuItem
            // 
            this.clearLogToolStripMenuItem.Name = "clearLogToolStripMenuItem";
            this.clearLogToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.clearLogToolStripMenuItem.Text = "Clear Log";
            this.clearLogToolStripMenuItem.Click += new System.EventHandler(this.clearLogToolStripMenuItem_Click);
            // 
            // reportABugToolStripMenuItem
            // 
            this.reportABugToolStripMenuItem.Name = "reportABugToolStripMenuItem";
            this.reportABugToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.reportABugToolStripMenuItem.Text = "Report a Bug...";
            this.reportABugToolStripMenuItem.Click += new System.EventHandler(this.reportABugToolStripMenuItem_Click);
            // 
            // checkForUpdatesToolStripMenuItem
            // 
            this.checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
            this.checkForUpdatesToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.checkForUpdatesToolStripMenuItem.Text = "Check for Updates...";
            this.checkForUpdatesToolStripMenuItem.Click += new System.EventHandler(this.checkForUpdatesToolStripMenuItem_Click);
            // 
            // contactElrofenLakeToolStripMenuItem
            // 
            this.contactElrofenLakeToolStripMenuItem.Name = "contactElrofenLakeToolStripMenuItem";
            this.contactElrofenLakeToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.contactElrofenLakeToolStripMenuItem.Text = "Contact Elrofen Lake...";
            this.contactElrofenLakeToolStripMenuItem.Click += new System.EventHandler(this.contactElrofenLakeToolStripMenuItem_Click);
            // 
            // releaseNotesToolStripMenuItem
            // 
            this.releaseNotesToolStripMenuItem.Name = "releaseNotesToolStripMenuItem";
            this.releaseNotesToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.releaseNotesToolStripMenuItem.Text = "Open Release Notes...";
            this.releaseNotesToolStripMenuItem.Click += new System.EventHandler(this.releaseNotesToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(201, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // timerHeartbeat
            // 
            this.timerHeartbeat.Interval = 1000;
            this.timerHeartbeat.Tick += new System.EventHandler(this.timerHeartbeat_Tick);
            // 
            // statusStrip
            // 
            this.statusStrip.BackColor = System.Drawing.Color.Gainsboro;
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelCheckForUpdates,
            this.toolStripStatusLabelReportQueue});
            this.statusStrip.Location = new System.Drawing.Point(0, 136);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(693, 22);
            this.statusStrip.SizingGrip = false;
            this.statusStrip.TabIndex = 20;
            this.statusStrip.Text = "statusStrip1";
            // 
            // toolStripStatusLabelCheckForUpdates
            // 
            this.toolStripStatusLabelCheckForUpdates.Name = "toolStripStatusLabelCheckForUpdates";
            this.toolStripStatusLabelCheckForUpdates.Size = new System.Drawing.Size(0, 17);
            this.toolStripStatusLabelCheckForUpdates.Click += new System.EventHandler(this.toolStripStatusLabelCheckForUpdates_Click);
            // 
            // toolStripStatusLabelReportQueue
            // 
            this.toolStripStatusLabelReportQueue.Name = "toolStripStatusLabelReportQueue";
            this.toolStripStatusLabelReportQueue.Size = new System.Drawing.Size(0, 17);
            // 
            // timerStatus
            // 
            this.timerStatus.Enabled = true;
            this.timerStatus.Interval = 10000;
            this.timerStatus.Tick += new System.EventHandler(this.timerStatus_Tick);
            // 
            // timerStartSocket
            // 
            this.timerStartSocket.Interval = 60000;
            this.timerStartSocket.Tick += new System.EventHandler(this.timerStartSocket_Tick);
            // 
            // bgWorkerLoading
            // 
            this.bgWorkerLoading.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerLoading_DoWork);
            this.bgWorkerLoading.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerLoading_RunWorkerCompleted);
            // 
            // FormMain
            // 
            this.AcceptButton = this.btnStartDatafeed;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(693, 158);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.comboBoxConsortiumFeed);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxElectionEvent);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.checkBoxDeclareElected);
            this.Controls.Add(this.checkBoxUpdatePolls);
            this.Controls.Add(this.btnStartDatafeed);
            this.Controls.Add(this.menuStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.MaximizeBox = false;
            this.Name = "FormMain";
            this.Text = "Consortium Reader For Chameleon";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnStartDatafeed;
        private System.ComponentModel.BackgroundWorker bgWorkerReadFeed;
        private System.Windows.Forms.CheckBox checkBoxUpdatePolls;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.CheckBox checkBoxDeclareElected;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxElectionEvent;
        private System.ComponentModel.BackgroundWorker bgWorkerReadBuffer;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxConsortiumFeed;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem preferencesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem diagnosticsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem readLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportABugToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contactElrofenLakeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem releaseNotesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.Timer timerHeartbeat;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelCheckForUpdates;
        private System.Windows.Forms.Timer timerStatus;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.Timer timerStartSocket;
        private System.Windows.Forms.ToolStripMenuItem checkForUpdatesToolStripMenuItem;
        private System.ComponentModel.BackgroundWorker bgWorkerLoading;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelReportQueue;
    }
}
