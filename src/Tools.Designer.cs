namespace SqlCeEditor {
    partial class Tools {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.lbFileCaption = new System.Windows.Forms.Label();
            this.lbFile = new System.Windows.Forms.Label();
            this.btVerify = new System.Windows.Forms.Button();
            this.btCompact = new System.Windows.Forms.Button();
            this.btRepair = new System.Windows.Forms.Button();
            this.btClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbFileCaption
            // 
            this.lbFileCaption.AutoSize = true;
            this.lbFileCaption.Location = new System.Drawing.Point(12, 12);
            this.lbFileCaption.Name = "lbFileCaption";
            this.lbFileCaption.Text = "Database file:";
            // 
            // lbFile
            // 
            this.lbFile.AutoEllipsis = true;
            this.lbFile.Location = new System.Drawing.Point(12, 32);
            this.lbFile.Name = "lbFile";
            this.lbFile.Size = new System.Drawing.Size(390, 17);
            // 
            // btVerify
            // 
            this.btVerify.Location = new System.Drawing.Point(12, 60);
            this.btVerify.Name = "btVerify";
            this.btVerify.Size = new System.Drawing.Size(90, 23);
            this.btVerify.TabIndex = 0;
            this.btVerify.Text = "&Verify";
            this.btVerify.Click += new System.EventHandler(this.btVerify_Click);
            // 
            // btCompact
            // 
            this.btCompact.Location = new System.Drawing.Point(112, 60);
            this.btCompact.Name = "btCompact";
            this.btCompact.Size = new System.Drawing.Size(90, 23);
            this.btCompact.TabIndex = 1;
            this.btCompact.Text = "&Compact";
            this.btCompact.Click += new System.EventHandler(this.btCompact_Click);
            // 
            // btRepair
            // 
            this.btRepair.Location = new System.Drawing.Point(212, 60);
            this.btRepair.Name = "btRepair";
            this.btRepair.Size = new System.Drawing.Size(90, 23);
            this.btRepair.TabIndex = 2;
            this.btRepair.Text = "&Repair";
            this.btRepair.Click += new System.EventHandler(this.btRepair_Click);
            // 
            // btClose
            // 
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Location = new System.Drawing.Point(312, 60);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(90, 23);
            this.btClose.TabIndex = 3;
            this.btClose.Text = "Close";
            // 
            // Tools
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(414, 95);
            this.Controls.Add(this.lbFileCaption);
            this.Controls.Add(this.lbFile);
            this.Controls.Add(this.btVerify);
            this.Controls.Add(this.btCompact);
            this.Controls.Add(this.btRepair);
            this.Controls.Add(this.btClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Tools";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Tools";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbFileCaption;
        private System.Windows.Forms.Label lbFile;
        private System.Windows.Forms.Button btVerify;
        private System.Windows.Forms.Button btCompact;
        private System.Windows.Forms.Button btRepair;
        private System.Windows.Forms.Button btClose;
    }
}
