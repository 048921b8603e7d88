namespace ShoutConfigurator
{
    partial class fmMain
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
            this.lblUserName = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.chkIncludeGps = new System.Windows.Forms.CheckBox();
            this.lblEmergencyReportFlood = new System.Windows.Forms.Label();
            this.nudEmergencyReportFlood = new System.Windows.Forms.NumericUpDown();
            this.lblTimeBetweenReports = new System.Windows.Forms.Label();
            this.nudTimeBetweenReports = new System.Windows.Forms.NumericUpDown();
            this.lblTimeBetweenMailboxChecks = new System.Windows.Forms.Label();
            this.nudTimeBetweenMailboxChecks = new System.Windows.Forms.NumericUpDown();
            this.lblAddresses = new System.Windows.Forms.Label();
            this.lstAddresses = new System.Windows.Forms.ListBox();
            this.lblCannedMessages = new System.Windows.Forms.Label();
            this.lstCannedMessages = new System.Windows.Forms.ListBox();
            this.btnLoad = new System.Windows.Forms.Button();
            this.btnWrite = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudEmergencyReportFlood)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTimeBetweenReports)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTimeBetweenMailboxChecks)).BeginInit();
            this.SuspendLayout();
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(12, 15);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(120, 13);
            this.lblUserName.TabIndex = 0;
            this.lblUserName.Text = "User name";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(180, 12);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(200, 20);
            this.txtUserName.TabIndex = 1;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(12, 41);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(120, 13);
            this.lblPassword.TabIndex = 2;
            this.lblPassword.Text = "Password";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(180, 38);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(200, 20);
            this.txtPassword.TabIndex = 3;
            this.txtPassword.PasswordChar = '*';
            // 
            // chkIncludeGps
            // 
            this.chkIncludeGps.AutoSize = true;
            this.chkIncludeGps.Location = new System.Drawing.Point(12, 64);
            this.chkIncludeGps.Name = "chkIncludeGps";
            this.chkIncludeGps.Size = new System.Drawing.Size(160, 24);
            this.chkIncludeGps.TabIndex = 4;
            this.chkIncludeGps.Text = "Include GPS";
            // 
            // lblEmergencyReportFlood
            // 
            this.lblEmergencyReportFlood.AutoSize = true;
            this.lblEmergencyReportFlood.Location = new System.Drawing.Point(12, 95);
            this.lblEmergencyReportFlood.Name = "lblEmergencyReportFlood";
            this.lblEmergencyReportFlood.Size = new System.Drawing.Size(160, 13);
            this.lblEmergencyReportFlood.TabIndex = 5;
            this.lblEmergencyReportFlood.Text = "Emergency report flood";
            // 
            // nudEmergencyReportFlood
            // 
            this.nudEmergencyReportFlood.Location = new System.Drawing.Point(180, 93);
            this.nudEmergencyReportFlood.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.nudEmergencyReportFlood.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.nudEmergencyReportFlood.Name = "nudEmergencyReportFlood";
            this.nudEmergencyReportFlood.Size = new System.Drawing.Size(80, 20);
            this.nudEmergencyReportFlood.TabIndex = 6;
            // 
            // lblTimeBetweenReports
            // 
            this.lblTimeBetweenReports.AutoSize = true;
            this.lblTimeBetweenReports.Location = new System.Drawing.Point(12, 121);
            this.lblTimeBetweenReports.Name = "lblTimeBetweenReports";
            this.lblTimeBetweenReports.Size = new System.Drawing.Size(160, 13);
            this.lblTimeBetweenReports.TabIndex = 7;
            this.lblTimeBetweenReports.Text = "Time between reports";
            // 
            // nudTimeBetweenReports
            // 
            this.nudTimeBetweenReports.Location = new System.Drawing.Point(180, 119);
            this.nudTimeBetweenReports.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.nudTimeBetweenReports.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.nudTimeBetweenReports.Name = "nudTimeBetweenReports";
            this.nudTimeBetweenReports.Size = new System.Drawing.Size(80, 20);
            this.nudTimeBetweenReports.TabIndex = 8;
            // 
            // lblTimeBetweenMailboxChecks
            // 
            this.lblTimeBetweenMailboxChecks.AutoSize = true;
            this.lblTimeBetweenMailboxChecks.Location = new System.Drawing.Point(12, 147);
            this.lblTimeBetweenMailboxChecks.Name = "lblTimeBetweenMailboxChecks";
            this.lblTimeBetweenMailboxChecks.Size = new System.Drawing.Size(160, 13);
            this.lblTimeBetweenMailboxChecks.TabIndex = 9;
            this.lblTimeBetweenMailboxChecks.Text = "Time between mailbox checks";
            // 
            // nudTimeBetweenMailboxChecks
            // 
            this.nudTimeBetweenMailboxChecks.Location = new System.Drawing.Point(180, 145);
            this.nudTimeBetweenMailboxChecks.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.nudTimeBetweenMailboxChecks.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.nudTimeBetweenMailboxChecks.Name = "nudTimeBetweenMailboxChecks";
            this.nudTimeBetweenMailboxChecks.Size = new System.Drawing.Size(80, 20);
            this.nudTimeBetweenMailboxChecks.TabIndex = 10;
            // 
            // lblAddresses
            // 
            this.lblAddresses.AutoSize = true;
            this.lblAddresses.Location = new System.Drawing.Point(12, 177);
            this.lblAddresses.Name = "lblAddresses";
            this.lblAddresses.Size = new System.Drawing.Size(260, 13);
            this.lblAddresses.TabIndex = 11;
            this.lblAddresses.Text = "Addresses";
            // 
            // lstAddresses
            // 
            this.lstAddresses.FormattingEnabled = true;
            this.lstAddresses.Location = new System.Drawing.Point(12, 195);
            this.lstAddresses.Name = "lstAddresses";
            this.lstAddresses.Size = new System.Drawing.Size(260, 199);
            this.lstAddresses.TabIndex = 12;
            // 
            // lblCannedMessages
            // 
            this.lblCannedMessages.AutoSize = true;
            this.lblCannedMessages.Location = new System.Drawing.Point(284, 177);
            this.lblCannedMessages.Name = "lblCannedMessages";
            this.lblCannedMessages.Size = new System.Drawing.Size(260, 13);
            this.lblCannedMessages.TabIndex = 13;
            this.lblCannedMessages.Text = "Canned messages";
            // 
            // lstCannedMessages
            // 
            this.lstCannedMessages.FormattingEnabled = true;
            this.lstCannedMessages.Location = new System.Drawing.Point(284, 195);
            this.lstCannedMessages.Name = "lstCannedMessages";
            this.lstCannedMessages.Size = new System.Drawing.Size(260, 199);
            this.lstCannedMessages.TabIndex = 14;
            // 
            // btnLoad
            // 
            this.btnLoad.Location = new System.Drawing.Point(12, 405);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(100, 23);
            this.btnLoad.TabIndex = 15;
            this.btnLoad.Text = "Load";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnWrite
            // 
            this.btnWrite.Location = new System.Drawing.Point(118, 405);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new System.Drawing.Size(120, 23);
            this.btnWrite.TabIndex = 16;
            this.btnWrite.Text = "Write to device";
            this.btnWrite.UseVisualStyleBackColor = true;
            this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(12, 438);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(532, 20);
            this.lblStatus.TabIndex = 17;
            this.lblStatus.Text = "";
            this.lblStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            // 
            // fmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(556, 470);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnWrite);
            this.Controls.Add(this.btnLoad);
            this.Controls.Add(this.lstCannedMessages);
            this.Controls.Add(this.lblCannedMessages);
            this.Controls.Add(this.lstAddresses);
            this.Controls.Add(this.lblAddresses);
            this.Controls.Add(this.nudTimeBetweenMailboxChecks);
            this.Controls.Add(this.lblTimeBetweenMailboxChecks);
            this.Controls.Add(this.nudTimeBetweenReports);
            this.Controls.Add(this.lblTimeBetweenReports);
            this.Controls.Add(this.nudEmergencyReportFlood);
            this.Controls.Add(this.lblEmergencyReportFlood);
            this.Controls.Add(this.chkIncludeGps);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.lblUserName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "fmMain";
            this.Text = "EvmeVia SatTerm";
            ((System.ComponentModel.ISupportInitialize)(this.nudEmergencyReportFlood)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTimeBetweenReports)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTimeBetweenMailboxChecks)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.CheckBox chkIncludeGps;
        private System.Windows.Forms.Label lblEmergencyReportFlood;
        private System.Windows.Forms.NumericUpDown nudEmergencyReportFlood;
        private System.Windows.Forms.Label lblTimeBetweenReports;
        private System.Windows.Forms.NumericUpDown nudTimeBetweenReports;
        private System.Windows.Forms.Label lblTimeBetweenMailboxChecks;
        private System.Windows.Forms.NumericUpDown nudTimeBetweenMailboxChecks;
        private System.Windows.Forms.Label lblAddresses;
        private System.Windows.Forms.ListBox lstAddresses;
        private System.Windows.Forms.Label lblCannedMessages;
        private System.Windows.Forms.ListBox lstCannedMessages;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.Button btnWrite;
        private System.Windows.Forms.Label lblStatus;
    }
}
