namespace ReaderUtils
{
    partial class FormPrefs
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
            this.groupBoxDatabase = new System.Windows.Forms.GroupBox();
            this.labelMySQLServer = new System.Windows.Forms.Label();
            this.textBoxMySQLServer = new System.Windows.Forms.TextBox();
            this.labelMySQLPort = new System.Windows.Forms.Label();
            this.numericUpDownMySQLPort = new System.Windows.Forms.NumericUpDown();
            this.labelDatabaseName = new System.Windows.Forms.Label();
            this.textBoxDatabaseName = new System.Windows.Forms.TextBox();
            this.labelMySQLUserid = new System.Windows.Forms.Label();
            this.textBoxMySQLUserid = new System.Windows.Forms.TextBox();
            this.labelMySQLPassword = new System.Windows.Forms.Label();
            this.textBoxMySQLPassword = new System.Windows.Forms.TextBox();
            this.groupBoxFeed = new System.Windows.Forms.GroupBox();
            this.labelConsortiumManualMainIP = new System.Windows.Forms.Label();
            this.textBoxConsortiumManualMainIP = new System.Windows.Forms.TextBox();
            this.labelConsortiumManualBackupIP = new System.Windows.Forms.Label();
            this.textBoxConsortiumManualBackupIP = new System.Windows.Forms.TextBox();
            this.labelConsortiumMergeMainIP = new System.Windows.Forms.Label();
            this.textBoxConsortiumMergeMainIP = new System.Windows.Forms.TextBox();
            this.labelConsortiumMergeBackupIP = new System.Windows.Forms.Label();
            this.textBoxConsortiumMergeBackupIP = new System.Windows.Forms.TextBox();
            this.labelConsortiumPort = new System.Windows.Forms.Label();
            this.numericUpDownConsortiumPort = new System.Windows.Forms.NumericUpDown();
            this.labelConsortiumLogin = new System.Windows.Forms.Label();
            this.textBoxConsortiumLogin = new System.Windows.Forms.TextBox();
            this.labelConsortiumPassword = new System.Windows.Forms.Label();
            this.textBoxConsortiumPassword = new System.Windows.Forms.TextBox();
            this.labelElectionEvent = new System.Windows.Forms.Label();
            this.comboBoxElectionEvent = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBoxDatabase.SuspendLayout();
            this.groupBoxFeed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMySQLPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownConsortiumPort)).BeginInit();
            this.SuspendLayout();
            // 
            // labelMySQLServer
            // 
            this.labelMySQLServer.AutoSize = true;
            this.labelMySQLServer.Location = new System.Drawing.Point(10, 25);
            this.labelMySQLServer.Name = "labelMySQLServer";
            this.labelMySQLServer.Text = "Server";
            // 
            // textBoxMySQLServer
            // 
            this.textBoxMySQLServer.Location = new System.Drawing.Point(150, 22);
            this.textBoxMySQLServer.Name = "textBoxMySQLServer";
            this.textBoxMySQLServer.Size = new System.Drawing.Size(200, 20);
            this.textBoxMySQLServer.TabIndex = 0;
            // 
            // labelMySQLPort
            // 
            this.labelMySQLPort.AutoSize = true;
            this.labelMySQLPort.Location = new System.Drawing.Point(10, 51);
            this.labelMySQLPort.Name = "labelMySQLPort";
            this.labelMySQLPort.Text = "Port";
            // 
            // numericUpDownMySQLPort
            // 
            this.numericUpDownMySQLPort.Location = new System.Drawing.Point(150, 48);
            this.numericUpDownMySQLPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownMySQLPort.Name = "numericUpDownMySQLPort";
            this.numericUpDownMySQLPort.Size = new System.Drawing.Size(200, 20);
            this.numericUpDownMySQLPort.TabIndex = 1;
            // 
            // labelDatabaseName
            // 
            this.labelDatabaseName.AutoSize = true;
            this.labelDatabaseName.Location = new System.Drawing.Point(10, 77);
            this.labelDatabaseName.Name = "labelDatabaseName";
            this.labelDatabaseName.Text = "Database";
            // 
            // textBoxDatabaseName
            // 
            this.textBoxDatabaseName.Location = new System.Drawing.Point(150, 74);
            this.textBoxDatabaseName.Name = "textBoxDatabaseName";
            this.textBoxDatabaseName.Size = new System.Drawing.Size(200, 20);
            this.textBoxDatabaseName.TabIndex = 2;
            // 
            // labelMySQLUserid
            // 
            this.labelMySQLUserid.AutoSize = true;
            this.labelMySQLUserid.Location = new System.Drawing.Point(10, 103);
            this.labelMySQLUserid.Name = "labelMySQLUserid";
            this.labelMySQLUserid.Text = "User";
            // 
            // textBoxMySQLUserid
            // 
            this.textBoxMySQLUserid.Location = new System.Drawing.Point(150, 100);
            this.textBoxMySQLUserid.Name = "textBoxMySQLUserid";
            this.textBoxMySQLUserid.Size = new System.Drawing.Size(200, 20);
            this.textBoxMySQLUserid.TabIndex = 3;
            // 
            // labelMySQLPassword
            // 
            this.labelMySQLPassword.AutoSize = true;
            this.labelMySQLPassword.Location = new System.Drawing.Point(10, 129);
            this.labelMySQLPassword.Name = "labelMySQLPassword";
            this.labelMySQLPassword.Text = "Password";
            // 
            // textBoxMySQLPassword
            // 
            this.textBoxMySQLPassword.Location = new System.Drawing.Point(150, 126);
            this.textBoxMySQLPassword.Name = "textBoxMySQLPassword";
            this.textBoxMySQLPassword.Size = new System.Drawing.Size(200, 20);
            this.textBoxMySQLPassword.TabIndex = 4;
            this.textBoxMySQLPassword.UseSystemPasswordChar = true;
            // 
            // groupBoxDatabase
            // 
            this.groupBoxDatabase.Controls.Add(this.labelMySQLServer);
            this.groupBoxDatabase.Controls.Add(this.textBoxMySQLServer);
            this.groupBoxDatabase.Controls.Add(this.labelMySQLPort);
            this.groupBoxDatabase.Controls.Add(this.numericUpDownMySQLPort);
            this.groupBoxDatabase.Controls.Add(this.labelDatabaseName);
            this.groupBoxDatabase.Controls.Add(this.textBoxDatabaseName);
            this.groupBoxDatabase.Controls.Add(this.labelMySQLUserid);
            this.groupBoxDatabase.Controls.Add(this.textBoxMySQLUserid);
            this.groupBoxDatabase.Controls.Add(this.labelMySQLPassword);
            this.groupBoxDatabase.Controls.Add(this.textBoxMySQLPassword);
            this.groupBoxDatabase.Location = new System.Drawing.Point(12, 12);
            this.groupBoxDatabase.Name = "groupBoxDatabase";
            this.groupBoxDatabase.Size = new System.Drawing.Size(366, 156);
            this.groupBoxDatabase.TabStop = false;
            this.groupBoxDatabase.Text = "Database";
            // 
            // labelConsortiumManualMainIP
            // 
            this.labelConsortiumManualMainIP.AutoSize = true;
            this.labelConsortiumManualMainIP.Location = new System.Drawing.Point(10, 25);
            this.labelConsortiumManualMainIP.Name = "labelConsortiumManualMainIP";
            this.labelConsortiumManualMainIP.Text = "Manual Main Address";
            // 
            // textBoxConsortiumManualMainIP
            // 
            this.textBoxConsortiumManualMainIP.Location = new System.Drawing.Point(150, 22);
            this.textBoxConsortiumManualMainIP.Name = "textBoxConsortiumManualMainIP";
            this.textBoxConsortiumManualMainIP.Size = new System.Drawing.Size(200, 20);
            this.textBoxConsortiumManualMainIP.TabIndex = 5;
            // 
            // labelConsortiumManualBackupIP
            // 
            this.labelConsortiumManualBackupIP.AutoSize = true;
            this.labelConsortiumManualBackupIP.Location = new System.Drawing.Point(10, 51);
            this.labelConsortiumManualBackupIP.Name = "labelConsortiumManualBackupIP";
            this.labelConsortiumManualBackupIP.Text = "Manual Backup Address";
            // 
            // textBoxConsortiumManualBackupIP
            // 
            this.textBoxConsortiumManualBackupIP.Location = new System.Drawing.Point(150, 48);
            this.textBoxConsortiumManualBackupIP.Name = "textBoxConsortiumManualBackupIP";
            this.textBoxConsortiumManualBackupIP.Size = new System.Drawing.Size(200, 20);
            this.textBoxConsortiumManualBackupIP.TabIndex = 6;
            // 
            // labelConsortiumMergeMainIP
            // 
            this.labelConsortiumMergeMainIP.AutoSize = true;
            this.labelConsortiumMergeMainIP.Location = new System.Drawing.Point(10, 77);
            this.labelConsortiumMergeMainIP.Name = "labelConsortiumMergeMainIP";
            this.labelConsortiumMergeMainIP.Text = "Merge Main Address";
            // 
            // textBoxConsortiumMergeMainIP
            // 
            this.textBoxConsortiumMergeMainIP.Location = new System.Drawing.Point(150, 74);
            this.textBoxConsortiumMergeMainIP.Name = "textBoxConsortiumMergeMainIP";
            this.textBoxConsortiumMergeMainIP.Size = new System.Drawing.Size(200, 20);
            this.textBoxConsortiumMergeMainIP.TabIndex = 7;
            // 
            // labelConsortiumMergeBackupIP
            // 
            this.labelConsortiumMergeBackupIP.AutoSize = true;
            this.labelConsortiumMergeBackupIP.Location = new System.Drawing.Point(10, 103);
            this.labelConsortiumMergeBackupIP.Name = "labelConsortiumMergeBackupIP";
            this.labelConsortiumMergeBackupIP.Text = "Merge Backup Address";
            // 
            // textBoxConsortiumMergeBackupIP
            // 
            this.textBoxConsortiumMergeBackupIP.Location = new System.Drawing.Point(150, 100);
            this.textBoxConsortiumMergeBackupIP.Name = "textBoxConsortiumMergeBackupIP";
            this.textBoxConsortiumMergeBackupIP.Size = new System.Drawing.Size(200, 20);
            this.textBoxConsortiumMergeBackupIP.TabIndex = 8;
            // 
            // labelConsortiumPort
            // 
            this.labelConsortiumPort.AutoSize = true;
            this.labelConsortiumPort.Location = new System.Drawing.Point(10, 129);
            this.labelConsortiumPort.Name = "labelConsortiumPort";
            this.labelConsortiumPort.Text = "Port";
            // 
            // numericUpDownConsortiumPort
            // 
            this.numericUpDownConsortiumPort.Location = new System.Drawing.Point(150, 126);
            this.numericUpDownConsortiumPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownConsortiumPort.Name = "numericUpDownConsortiumPort";
            this.numericUpDownConsortiumPort.Size = new System.Drawing.Size(200, 20);
            this.numericUpDownConsortiumPort.TabIndex = 9;
            // 
            // labelConsortiumLogin
            // 
            this.labelConsortiumLogin.AutoSize = true;
            this.labelConsortiumLogin.Location = new System.Drawing.Point(10, 155);
            this.labelConsortiumLogin.Name = "labelConsortiumLogin";
            this.labelConsortiumLogin.Text = "Login";
            // 
            // textBoxConsortiumLogin
            // 
            this.textBoxConsortiumLogin.Location = new System.Drawing.Point(150, 152);
            this.textBoxConsortiumLogin.Name = "textBoxConsortiumLogin";
            this.textBoxConsortiumLogin.Size = new System.Drawing.Size(200, 20);
            this.textBoxConsortiumLogin.TabIndex = 10;
            // 
            // labelConsortiumPassword
            // 
            this.labelConsortiumPassword.AutoSize = true;
            this.labelConsortiumPassword.Location = new System.Drawing.Point(10, 181);
            this.labelConsortiumPassword.Name = "labelConsortiumPassword";
            this.labelConsortiumPassword.Text = "Password";
            // 
            // textBoxConsortiumPassword
            // 
            this.textBoxConsortiumPassword.Location = new System.Drawing.Point(150, 178);
            this.textBoxConsortiumPassword.Name = "textBoxConsortiumPassword";
            this.textBoxConsortiumPassword.Size = new System.Drawing.Size(200, 20);
            this.textBoxConsortiumPassword.TabIndex = 11;
            this.textBoxConsortiumPassword.UseSystemPasswordChar = true;
            // 
            // groupBoxFeed
            // 
            this.groupBoxFeed.Controls.Add(this.labelConsortiumManualMainIP);
            this.groupBoxFeed.Controls.Add(this.textBoxConsortiumManualMainIP);
            this.groupBoxFeed.Controls.Add(this.labelConsortiumManualBackupIP);
            this.groupBoxFeed.Controls.Add(this.textBoxConsortiumManualBackupIP);
            this.groupBoxFeed.Controls.Add(this.labelConsortiumMergeMainIP);
            this.groupBoxFeed.Controls.Add(this.textBoxConsortiumMergeMainIP);
            this.groupBoxFeed.Controls.Add(this.labelConsortiumMergeBackupIP);
            this.groupBoxFeed.Controls.Add(this.textBoxConsortiumMergeBackupIP);
            this.groupBoxFeed.Controls.Add(this.labelConsortiumPort);
            this.groupBoxFeed.Controls.Add(this.numericUpDownConsortiumPort);
            this.groupBoxFeed.Controls.Add(this.labelConsortiumLogin);
            this.groupBoxFeed.Controls.Add(this.textBoxConsortiumLogin);
            this.groupBoxFeed.Controls.Add(this.labelConsortiumPassword);
            this.groupBoxFeed.Controls.Add(this.textBoxConsortiumPassword);
            this.groupBoxFeed.Location = new System.Drawing.Point(12, 172);
            this.groupBoxFeed.Name = "groupBoxFeed";
            this.groupBoxFeed.Size = new System.Drawing.Size(366, 208);
            this.groupBoxFeed.TabStop = false;
            this.groupBoxFeed.Text = "Consortium Feed";
            // 
            // labelElectionEvent
            // 
            this.labelElectionEvent.AutoSize = true;
            this.labelElectionEvent.Location = new System.Drawing.Point(22, 395);
            this.labelElectionEvent.Name = "labelElectionEvent";
            this.labelElectionEvent.Text = "Election Event";
            // 
            // comboBoxElectionEvent
            // 
            this.comboBoxElectionEvent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxElectionEvent.Location = new System.Drawing.Point(162, 392);
            this.comboBoxElectionEvent.Name = "comboBoxElectionEvent";
            this.comboBoxElectionEvent.Size = new System.Drawing.Size(200, 21);
            this.comboBoxElectionEvent.TabIndex = 12;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(222, 428);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(303, 428);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FormPrefs
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(390, 463);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.comboBoxElectionEvent);
            this.Controls.Add(this.labelElectionEvent);
            this.Controls.Add(this.groupBoxFeed);
            this.Controls.Add(this.groupBoxDatabase);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPrefs";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Preferences";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMySQLPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownConsortiumPort)).EndInit();
            this.groupBoxDatabase.ResumeLayout(false);
            this.groupBoxDatabase.PerformLayout();
            this.groupBoxFeed.ResumeLayout(false);
            this.groupBoxFeed.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxDatabase;
        private System.Windows.Forms.Label labelMySQLServer;
        private System.Windows.Forms.TextBox textBoxMySQLServer;
        private System.Windows.Forms.Label labelMySQLPort;
        private System.Windows.Forms.NumericUpDown numericUpDownMySQLPort;
        private System.Windows.Forms.Label labelDatabaseName;
        private System.Windows.Forms.TextBox textBoxDatabaseName;
        private System.Windows.Forms.Label labelMySQLUserid;
        private System.Windows.Forms.TextBox textBoxMySQLUserid;
        private System.Windows.Forms.Label labelMySQLPassword;
        private System.Windows.Forms.TextBox textBoxMySQLPassword;
        private System.Windows.Forms.GroupBox groupBoxFeed;
        private System.Windows.Forms.Label labelConsortiumManualMainIP;
        private System.Windows.Forms.TextBox textBoxConsortiumManualMainIP;
        private System.Windows.Forms.Label labelConsortiumManualBackupIP;
        private System.Windows.Forms.TextBox textBoxConsortiumManualBackupIP;
        private System.Windows.Forms.Label labelConsortiumMergeMainIP;
        private System.Windows.Forms.TextBox textBoxConsortiumMergeMainIP;
        private System.Windows.Forms.Label labelConsortiumMergeBackupIP;
        private System.Windows.Forms.TextBox textBoxConsortiumMergeBackupIP;
        private System.Windows.Forms.Label labelConsortiumPort;
        private System.Windows.Forms.NumericUpDown numericUpDownConsortiumPort;
        private System.Windows.Forms.Label labelConsortiumLogin;
        private System.Windows.Forms.TextBox textBoxConsortiumLogin;
        private System.Windows.Forms.Label labelConsortiumPassword;
        private System.Windows.Forms.TextBox textBoxConsortiumPassword;
        private System.Windows.Forms.Label labelElectionEvent;
        private System.Windows.Forms.ComboBox comboBoxElectionEvent;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
