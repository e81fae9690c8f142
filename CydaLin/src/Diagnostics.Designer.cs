namespace CydaLin
{
    partial class Diagnostics
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Diagnostics));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Operating system");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Processor");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Network cards");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Physical address");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("System information", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4});
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Application type");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Registry permissions");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("Installation", new System.Windows.Forms.TreeNode[] {
            treeNode7});
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("Internet settings");
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("Connectivity to server");
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("Internet connection", new System.Windows.Forms.TreeNode[] {
            treeNode9,
            treeNode10});
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("License");
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("Components list");
            System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("Status of components");
            System.Windows.Forms.TreeNode treeNode15 = new System.Windows.Forms.TreeNode("Version information of components");
            System.Windows.Forms.TreeNode treeNode16 = new System.Windows.Forms.TreeNode("Components installed", new System.Windows.Forms.TreeNode[] {
            treeNode13,
            treeNode14,
            treeNode15});
            System.Windows.Forms.TreeNode treeNode17 = new System.Windows.Forms.TreeNode("Status of prerequisites");
            System.Windows.Forms.TreeNode treeNode18 = new System.Windows.Forms.TreeNode("Prerequisites", new System.Windows.Forms.TreeNode[] {
            treeNode17});
            System.Windows.Forms.TreeNode treeNode19 = new System.Windows.Forms.TreeNode("Product information", new System.Windows.Forms.TreeNode[] {
            treeNode6,
            treeNode8,
            treeNode11,
            treeNode12,
            treeNode16,
            treeNode18});
            System.Windows.Forms.TreeNode treeNode20 = new System.Windows.Forms.TreeNode("Privileges of current user");
            System.Windows.Forms.TreeNode treeNode21 = new System.Windows.Forms.TreeNode("User account control");
            System.Windows.Forms.TreeNode treeNode22 = new System.Windows.Forms.TreeNode("User credentials", new System.Windows.Forms.TreeNode[] {
            treeNode20,
            treeNode21});
            this.label9 = new System.Windows.Forms.Label();
            this.btnDiagnose = new System.Windows.Forms.Button();
            this.pnlDiagnose = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pnlDiagnosestats = new System.Windows.Forms.Panel();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnReset = new System.Windows.Forms.Button();
            this.btnclose = new System.Windows.Forms.Button();
            this.lblstatus = new System.Windows.Forms.Label();
            this.pnlDiagnose.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.pnlDiagnosestats.SuspendLayout();
            this.SuspendLayout();
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Arial", 9F);
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(39, 26);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(339, 21);
            this.label9.TabIndex = 0;
            this.label9.Text = "This wizard will diagnose the software and generate report.";
            // 
            // btnDiagnose
            // 
            this.btnDiagnose.Location = new System.Drawing.Point(368, 320);
            this.btnDiagnose.Name = "btnDiagnose";
            this.btnDiagnose.Size = new System.Drawing.Size(75, 23);
            this.btnDiagnose.TabIndex = 24;
            this.btnDiagnose.Text = "Next";
            this.btnDiagnose.UseVisualStyleBackColor = true;
            this.btnDiagnose.Click += new System.EventHandler(this.btnDiagnose_Click);
            // 
            // pnlDiagnose
            // 
            this.pnlDiagnose.BackColor = System.Drawing.Color.Transparent;
            this.pnlDiagnose.Controls.Add(this.groupBox1);
            this.pnlDiagnose.Location = new System.Drawing.Point(97, 63);
            this.pnlDiagnose.Name = "pnlDiagnose";
            this.pnlDiagnose.Size = new System.Drawing.Size(429, 242);
            this.pnlDiagnose.TabIndex = 22;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.groupBox1.Location = new System.Drawing.Point(6, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(417, 235);
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Diagnose";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(39, 206);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(316, 17);
            this.label2.TabIndex = 30;
            this.label2.Text = "Click \'Close\' to cancel";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(39, 189);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(316, 17);
            this.label1.TabIndex = 29;
            this.label1.Text = "Click \'Next\' to proceed";
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.DimGray;
            this.label8.Location = new System.Drawing.Point(189, 7);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(292, 45);
            this.label8.TabIndex = 21;
            this.label8.Text = "Software Diagnostics";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(129, 1);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(60, 60);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox2.TabIndex = 20;
            this.pictureBox2.TabStop = false;
            // 
            // pnlDiagnosestats
            // 
            this.pnlDiagnosestats.BackColor = System.Drawing.Color.Transparent;
            this.pnlDiagnosestats.Controls.Add(this.treeView1);
            this.pnlDiagnosestats.Location = new System.Drawing.Point(97, 63);
            this.pnlDiagnosestats.Name = "pnlDiagnosestats";
            this.pnlDiagnosestats.Size = new System.Drawing.Size(429, 234);
            this.pnlDiagnosestats.TabIndex = 23;
            this.pnlDiagnosestats.Visible = false;
            // 
            // treeView1
            // 
            this.treeView1.BackColor = System.Drawing.Color.White;
            this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            treeNode1.Name = "NodeOs";
            treeNode1.Text = "Operating system";
            treeNode2.Name = "nodeProcessor";
            treeNode2.Text = "Processor";
            treeNode3.Name = "nodeNetworkCards";
            treeNode3.Text = "Network cards";
            treeNode4.Name = "NodeCpuId";
            treeNode4.Text = "Physical address";
            treeNode5.Name = "nodeSysInfo";
            treeNode5.Text = "System information";
            treeNode6.Name = "nodeAppType";
            treeNode6.Text = "Application type";
            treeNode7.Name = "nodeR/wRegistry";
            treeNode7.Text = "Registry permissions";
            treeNode8.Name = "nodeInstall";
            treeNode8.Text = "Installation";
            treeNode9.Name = "nodeIsProxyenabled";
            treeNode9.Text = "Internet settings";
            treeNode10.Name = "nodeConnectivity";
            treeNode10.Text = "Connectivity to server";
            treeNode11.Name = "nodeInternet";
            treeNode11.Text = "Internet connection";
            treeNode12.Name = "nodeLicstatus";
            treeNode12.Text = "License";
            treeNode13.Name = "nodeInstalledComp";
            treeNode13.Text = "Components list";
            treeNode14.Name = "nodeInstalledCompstatus";
            treeNode14.Text = "Status of components";
            treeNode15.Name = "nodecompversion";
            treeNode15.Text = "Version information of components";
            treeNode16.Name = "nodeUpdate";
            treeNode16.Text = "Components installed";
            treeNode17.Name = "nodePrereqstatus";
            treeNode17.Text = "Status of prerequisites";
            treeNode18.Name = "nodePrerequisites";
            treeNode18.Text = "Prerequisites";
            treeNode19.Name = "nodeProdInfo";
            treeNode19.Text = "Product information";
            treeNode20.Name = "nodePrevilege";
            treeNode20.Text = "Privileges of current user";
            treeNode21.Name = "nodeUAC";
            treeNode21.Text = "User account control";
            treeNode22.Name = "nodeUserCred";
            treeNode22.Text = "User credentials";
            this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode5,
            treeNode19,
            treeNode22});
            this.treeView1.SelectedImageIndex = 4;
            this.treeView1.ShowNodeToolTips = true;
            this.treeView1.Size = new System.Drawing.Size(429, 234);
            this.treeView1.TabIndex = 17;
            this.treeView1.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeSelect);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Fail.png");
            this.imageList1.Images.SetKeyName(1, "Ok.png");
            this.imageList1.Images.SetKeyName(2, "InProgress.gif");
            this.imageList1.Images.SetKeyName(3, "systemInfo.gif");
            this.imageList1.Images.SetKeyName(4, "ProductInfo.gif");
            this.imageList1.Images.SetKeyName(5, "load.gif");
            this.imageList1.Images.SetKeyName(6, "load02.gif");
            this.imageList1.Images.SetKeyName(7, "InProgress2.gif");
            // 
            // btnReset
            // 
            this.btnReset.BackColor = System.Drawing.SystemColors.Control;
            this.btnReset.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnReset.Location = new System.Drawing.Point(290, 320);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(75, 23);
            this.btnReset.TabIndex = 26;
            this.btnReset.Text = "Back";
            this.btnReset.UseVisualStyleBackColor = false;
            this.btnReset.Visible = false;
            this.btnReset.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnclose
            // 
            this.btnclose.Location = new System.Drawing.Point(447, 320);
            this.btnclose.Name = "btnclose";
            this.btnclose.Size = new System.Drawing.Size(75, 23);
            this.btnclose.TabIndex = 25;
            this.btnclose.Text = "Close";
            this.btnclose.UseVisualStyleBackColor = true;
            this.btnclose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblstatus
            // 
            this.lblstatus.BackColor = System.Drawing.Color.Transparent;
            this.lblstatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblstatus.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblstatus.Location = new System.Drawing.Point(100, 300);
            this.lblstatus.Name = "lblstatus";
            this.lblstatus.Size = new System.Drawing.Size(316, 17);
            this.lblstatus.TabIndex = 32;
            this.lblstatus.Text = "Software Diagnostics is completed.";
            this.lblstatus.Visible = false;
            // 
            // Diagnostics
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(532, 371);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnclose);
            this.Controls.Add(this.btnDiagnose);
            this.Controls.Add(this.pnlDiagnose);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pnlDiagnosestats);
            this.Controls.Add(this.lblstatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Diagnostics";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "EnSuite";
            this.pnlDiagnose.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.pnlDiagnosestats.ResumeLayout(false);
            this.ResumeLayout(false);
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;

        }

        #endregion
       
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btnDiagnose;
        private System.Windows.Forms.Panel pnlDiagnose;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Panel pnlDiagnosestats;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Button btnclose;
        private System.Windows.Forms.Button btnReset;
        public System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblstatus;
    }
}
