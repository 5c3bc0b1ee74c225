namespace SqlCeViewer2 {
    partial class mainForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mainForm));
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Tables", 1, 1);
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Indexes", 2, 2);
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Keys");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("Constraints");
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("Database", 0, 0, new System.Windows.Forms.TreeNode[] {
            treeNode5,
            treeNode6,
            treeNode7,
            treeNode8});
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.btOpen = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btTools = new System.Windows.Forms.ToolStripButton();
            this.btQuery = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btAbout = new System.Windows.Forms.ToolStripButton();
            this.splitterHorizontal = new System.Windows.Forms.SplitContainer();
            this.edQuery = new System.Windows.Forms.RichTextBox();
            this.pnlQueryButtons = new System.Windows.Forms.Panel();
            this.lbResultInfo = new System.Windows.Forms.Label();
            this.btClear = new System.Windows.Forms.Button();
            this.btExecute = new System.Windows.Forms.Button();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.treeDb = new System.Windows.Forms.TreeView();
            this.iconImages = new System.Windows.Forms.ImageList(this.components);
            this.dataGrid = new System.Windows.Forms.DataGridView();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.toolBar.SuspendLayout();
            this.splitterHorizontal.Panel1.SuspendLayout();
            this.splitterHorizontal.Panel2.SuspendLayout();
            this.splitterHorizontal.SuspendLayout();
            this.pnlQueryButtons.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // toolBar
            // 
            this.toolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btOpen,
            this.toolStripSeparator1,
            this.btTools,
            this.btQuery,
            this.toolStripSeparator2,
            this.btAbout});
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(751, 25);
            this.toolBar.TabIndex = 0;
            // 
            // btOpen
            // 
            this.btOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btOpen.Image = ((System.Drawing.Image)(resources.GetObject("btOpen.Image")));
            this.btOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btOpen.Name = "btOpen";
            this.btOpen.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.btOpen.Size = new System.Drawing.Size(32, 22);
            this.btOpen.Text = "Open";
            this.btOpen.ButtonClick += new System.EventHandler(this.btOpen_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btTools
            // 
            this.btTools.Image = ((System.Drawing.Image)(resources.GetObject("btTools.Image")));
            this.btTools.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btTools.Name = "btTools";
            this.btTools.Size = new System.Drawing.Size(52, 22);
            this.btTools.Text = "Tools";
            this.btTools.Click += new System.EventHandler(this.btTools_Click);
            // 
            // btQuery
            // 
            this.btQuery.CheckOnClick = true;
            this.btQuery.Enabled = false;
            this.btQuery.Image = ((System.Drawing.Image)(resources.GetObject("btQuery.Image")));
            this.btQuery.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btQuery.Name = "btQuery";
            this.btQuery.Size = new System.Drawing.Size(57, 22);
            this.btQuery.Text = "Query";
            this.btQuery.Click += new System.EventHandler(this.btQuery_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // btAbout
            // 
            this.btAbout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btAbout.Image = ((System.Drawing.Image)(resources.GetObject("btAbout.Image")));
            this.btAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btAbout.Name = "btAbout";
            this.btAbout.Size = new System.Drawing.Size(23, 22);
            this.btAbout.Text = "About";
            this.btAbout.Click += new System.EventHandler(this.btAbout_Click);
            // 
            // splitterHorizontal
            // 
            this.splitterHorizontal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitterHorizontal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitterHorizontal.Location = new System.Drawing.Point(0, 25);
            this.splitterHorizontal.Name = "splitterHorizontal";
            this.splitterHorizontal.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitterHorizontal.Panel1
            // 
            this.splitterHorizontal.Panel1.Controls.Add(this.edQuery);
            this.splitterHorizontal.Panel1.Controls.Add(this.pnlQueryButtons);
            this.splitterHorizontal.Panel1Collapsed = true;
            this.splitterHorizontal.Panel1MinSize = 200;
            // 
            // splitterHorizontal.Panel2
            // 
            this.splitterHorizontal.Panel2.Controls.Add(this.splitContainer2);
            this.splitterHorizontal.Size = new System.Drawing.Size(751, 440);
            this.splitterHorizontal.SplitterDistance = 200;
            this.splitterHorizontal.TabIndex = 1;
            // 
            // edQuery
            // 
            this.edQuery.AutoWordSelection = true;
            this.edQuery.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.edQuery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edQuery.Font = new System.Drawing.Font("Courier New", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.edQuery.Location = new System.Drawing.Point(0, 0);
            this.edQuery.Name = "edQuery";
            this.edQuery.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.edQuery.Size = new System.Drawing.Size(6, 198);
            this.edQuery.TabIndex = 1;
            this.edQuery.Text = "";
            this.edQuery.TextChanged += new System.EventHandler(this.edQuery_TextChanged);
            // 
            // pnlQueryButtons
            // 
            this.pnlQueryButtons.Controls.Add(this.lbResultInfo);
            this.pnlQueryButtons.Controls.Add(this.btClear);
            this.pnlQueryButtons.Controls.Add(this.btExecute);
            this.pnlQueryButtons.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlQueryButtons.Location = new System.Drawing.Point(6, 0);
            this.pnlQueryButtons.Name = "pnlQueryButtons";
            this.pnlQueryButtons.Size = new System.Drawing.Size(142, 198);
            this.pnlQueryButtons.TabIndex = 0;
            // 
            // lbResultInfo
            // 
            this.lbResultInfo.AutoEllipsis = true;
            this.lbResultInfo.BackColor = System.Drawing.SystemColors.Control;
            this.lbResultInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lbResultInfo.Location = new System.Drawing.Point(0, 100);
            this.lbResultInfo.Name = "lbResultInfo";
            this.lbResultInfo.Size = new System.Drawing.Size(142, 98);
            this.lbResultInfo.TabIndex = 2;
            this.lbResultInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btClear
            // 
            this.btClear.Image = ((System.Drawing.Image)(resources.GetObject("btClear.Image")));
            this.btClear.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btClear.Location = new System.Drawing.Point(6, 41);
            this.btClear.Name = "btClear";
            this.btClear.Size = new System.Drawing.Size(125, 23);
            this.btClear.TabIndex = 1;
            this.btClear.Text = "Clear";
            this.btClear.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btClear.UseVisualStyleBackColor = true;
            this.btClear.Click += new System.EventHandler(this.btClear_Click);
            // 
            // btExecute
            // 
            this.btExecute.Image = ((System.Drawing.Image)(resources.GetObject("btExecute.Image")));
            this.btExecute.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btExecute.Location = new System.Drawing.Point(6, 3);
            this.btExecute.Name = "btExecute";
            this.btExecute.Size = new System.Drawing.Size(125, 32);
            this.btExecute.TabIndex = 0;
            this.btExecute.Text = "E&xecute query (F5)";
            this.btExecute.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btExecute.UseVisualStyleBackColor = true;
            this.btExecute.Click += new System.EventHandler(this.btExecute_Click);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.treeDb);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.dataGrid);
            this.splitContainer2.Size = new System.Drawing.Size(749, 438);
            this.splitContainer2.SplitterDistance = 200;
            this.splitContainer2.TabIndex = 0;
            // 
            // treeDb
            // 
            this.treeDb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeDb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeDb.HotTracking = true;
            this.treeDb.ImageIndex = 0;
            this.treeDb.ImageList = this.iconImages;
            this.treeDb.Location = new System.Drawing.Point(0, 0);
            this.treeDb.Name = "treeDb";
            treeNode5.ImageIndex = 1;
            treeNode5.Name = "nodeTables";
            treeNode5.SelectedImageIndex = 1;
            treeNode5.Text = "Tables";
            treeNode6.ImageIndex = 2;
            treeNode6.Name = "nodeIndexes";
            treeNode6.SelectedImageIndex = 2;
            treeNode6.Text = "Indexes";
            treeNode7.ImageKey = "key";
            treeNode7.Name = "nodeKeys";
            treeNode7.SelectedImageKey = "key";
            treeNode7.Text = "Keys";
            treeNode8.ImageKey = "lock.png";
            treeNode8.Name = "nodeConstraints";
            treeNode8.SelectedImageKey = "lock.png";
            treeNode8.Text = "Constraints";
            treeNode9.ImageIndex = 0;
            treeNode9.Name = "rootNode";
            treeNode9.SelectedImageIndex = 0;
            treeNode9.Text = "Database";
            this.treeDb.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode9});
            this.treeDb.SelectedImageIndex = 0;
            this.treeDb.ShowNodeToolTips = true;
            this.treeDb.ShowRootLines = false;
            this.treeDb.Size = new System.Drawing.Size(200, 438);
            this.treeDb.TabIndex = 1;
            this.treeDb.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeDb_BeforeExpand);
            this.treeDb.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeDb_AfterSelect);
            this.treeDb.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeDb_NodeMouseClick);
            this.treeDb.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeDb_BeforeSelect);
            // 
            // iconImages
            // 
            this.iconImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iconImages.ImageStream")));
            this.iconImages.TransparentColor = System.Drawing.Color.Transparent;
            this.iconImages.Images.SetKeyName(0, "database.png");
            this.iconImages.Images.SetKeyName(1, "table");
            this.iconImages.Images.SetKeyName(2, "index.png");
            this.iconImages.Images.SetKeyName(3, "key");
            this.iconImages.Images.SetKeyName(4, "bullet");
            this.iconImages.Images.SetKeyName(5, "lock.png");
            this.iconImages.Images.SetKeyName(6, "bullet_yellow.png");
            // 
            // dataGrid
            // 
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dataGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGrid.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGrid.Location = new System.Drawing.Point(0, 0);
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.Size = new System.Drawing.Size(545, 438);
            this.dataGrid.TabIndex = 1;
            this.dataGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGrid_CellDoubleClick);
            this.dataGrid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGrid_DataError);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "SQL CE databases (*.sdf)|*.sdf|All files|*.*";
            this.openFileDialog1.Title = "Select SQL CE database";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // mainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(751, 465);
            this.Controls.Add(this.splitterHorizontal);
            this.Controls.Add(this.toolBar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "mainForm";
            this.Text = "SQL CE database viewer & editor v2";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.mainForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mainForm_KeyDown);
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.splitterHorizontal.Panel1.ResumeLayout(false);
            this.splitterHorizontal.Panel2.ResumeLayout(false);
            this.splitterHorizontal.ResumeLayout(false);
            this.pnlQueryButtons.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolBar;
        private System.Windows.Forms.ToolStripSplitButton btOpen;
        private System.Windows.Forms.ToolStripButton btTools;
        private System.Windows.Forms.ToolStripButton btQuery;
        private System.Windows.Forms.ToolStripButton btAbout;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.SplitContainer splitterHorizontal;
        private System.Windows.Forms.Panel pnlQueryButtons;
        private System.Windows.Forms.RichTextBox edQuery;
        private System.Windows.Forms.Button btExecute;
        private System.Windows.Forms.Button btClear;
        private System.Windows.Forms.Label lbResultInfo;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.TreeView treeDb;
        private System.Windows.Forms.ImageList iconImages;
        private System.Windows.Forms.DataGridView dataGrid;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
    }
}
