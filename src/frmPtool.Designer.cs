namespace PhotosTool
{
    partial class frmPtool
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.FolderBrowserDialog fbd;
        private System.ComponentModel.BackgroundWorker bgw;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPtool));
            this.fbd = new System.Windows.Forms.FolderBrowserDialog();
            this.bgw = new System.ComponentModel.BackgroundWorker();
            this.btnS = new System.Windows.Forms.Button();
            this.txtS = new System.Windows.Forms.TextBox();
            this.btnD = new System.Windows.Forms.Button();
            this.txtD = new System.Windows.Forms.TextBox();
            this.chkSub = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.llblTextAd = new System.Windows.Forms.LinkLabel();
            this.lblTreeShow = new System.Windows.Forms.Label();
            this.cbTreeType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.bgwAD = new System.ComponentModel.BackgroundWorker();
            this.llblSite = new System.Windows.Forms.LinkLabel();
            this.wbAD = new System.Windows.Forms.WebBrowser();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.rbtMove = new System.Windows.Forms.RadioButton();
            this.rbtCopy = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbtRename = new System.Windows.Forms.RadioButton();
            this.rbtReplace = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // bgw
            // 
            this.bgw.WorkerSupportsCancellation = true;
            this.bgw.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgw_DoWork);
            this.bgw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgw_RunWorkerCompleted);
            // 
            // btnS
            // 
            this.btnS.Location = new System.Drawing.Point(12, 23);
            this.btnS.Name = "btnS";
            this.btnS.Size = new System.Drawing.Size(75, 23);
            this.btnS.TabIndex = 1;
            this.btnS.Text = "原文件夹";
            this.btnS.UseVisualStyleBackColor = true;
            this.btnS.Click += new System.EventHandler(this.btnS_Click);
            // 
            // txtS
            // 
            this.txtS.Location = new System.Drawing.Point(92, 25);
            this.txtS.Name = "txtS";
            this.txtS.Size = new System.Drawing.Size(187, 21);
            this.txtS.TabIndex = 2;
            // 
            // btnD
            // 
            this.btnD.Location = new System.Drawing.Point(11, 72);
            this.btnD.Name = "btnD";
            this.btnD.Size = new System.Drawing.Size(75, 23);
            this.btnD.TabIndex = 3;
            this.btnD.Text = "目标文件夹";
            this.btnD.UseVisualStyleBackColor = true;
            this.btnD.Click += new System.EventHandler(this.btnD_Click);
            // 
            // txtD
            // 
            this.txtD.Location = new System.Drawing.Point(92, 74);
            this.txtD.Name = "txtD";
            this.txtD.Size = new System.Drawing.Size(187, 21);
            this.txtD.TabIndex = 4;
            // 
            // chkSub
            // 
            this.chkSub.AutoSize = true;
            this.chkSub.Checked = true;
            this.chkSub.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSub.Location = new System.Drawing.Point(92, 52);
            this.chkSub.Name = "chkSub";
            this.chkSub.Size = new System.Drawing.Size(84, 16);
            this.chkSub.TabIndex = 10;
            this.chkSub.Text = "处理子目录";
            this.chkSub.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.llblTextAd);
            this.panel1.Controls.Add(this.lblTreeShow);
            this.panel1.Controls.Add(this.cbTreeType);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 104);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(292, 136);
            this.panel1.TabIndex = 11;
            // 
            // llblTextAd
            // 
            this.llblTextAd.AutoSize = true;
            this.llblTextAd.Location = new System.Drawing.Point(13, 119);
            this.llblTextAd.Name = "llblTextAd";
            this.llblTextAd.Size = new System.Drawing.Size(0, 12);
            this.llblTextAd.TabIndex = 14;
            this.llblTextAd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbl_LinkClicked);
            // 
            // lblTreeShow
            // 
            this.lblTreeShow.AutoSize = true;
            this.lblTreeShow.Location = new System.Drawing.Point(91, 78);
            this.lblTreeShow.Name = "lblTreeShow";
            this.lblTreeShow.Size = new System.Drawing.Size(95, 36);
            this.lblTreeShow.TabIndex = 13;
            this.lblTreeShow.Text = "2007\r\n　└6\r\n　　└2007_6_23";
            // 
            // cbTreeType
            // 
            this.cbTreeType.FormattingEnabled = true;
            this.cbTreeType.Items.AddRange(new object[] {
            "年-日期",
            "年-月-日期",
            "年-月-日"});
            this.cbTreeType.Location = new System.Drawing.Point(93, 55);
            this.cbTreeType.Name = "cbTreeType";
            this.cbTreeType.Size = new System.Drawing.Size(121, 20);
            this.cbTreeType.TabIndex = 12;
            this.cbTreeType.SelectedIndexChanged += new System.EventHandler(this.cbTreeType_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 63);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 11;
            this.label1.Text = "目录树样式：";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(12, 91);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 10;
            this.btnOk.Text = "开始整理";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // bgwAD
            // 
            this.bgwAD.WorkerSupportsCancellation = true;
            this.bgwAD.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwAD_DoWork);
            this.bgwAD.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwAD_RunWorkerCompleted);
            // 
            // llblSite
            // 
            this.llblSite.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(136)))), ((int)(((byte)(136)))));
            this.llblSite.ForeColor = System.Drawing.Color.Red;
            this.llblSite.Location = new System.Drawing.Point(9, 6);
            this.llblSite.Name = "llblSite";
            this.llblSite.Size = new System.Drawing.Size(271, 14);
            this.llblSite.TabIndex = 12;
            this.llblSite.TabStop = true;
            this.llblSite.Text = "访问支持网站 当前版本V1.0(最新版本V1.0)";
            this.llblSite.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.llblSite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbl_LinkClicked);
            // 
            // wbAD
            // 
            this.wbAD.Location = new System.Drawing.Point(11, 101);
            this.wbAD.Name = "wbAD";
            this.wbAD.ScrollBarsEnabled = false;
            this.wbAD.Size = new System.Drawing.Size(0, 0);
            this.wbAD.TabIndex = 13;
            this.wbAD.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.wbAD_DocumentCompleted);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbtCopy);
            this.groupBox1.Controls.Add(this.rbtMove);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(12, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(130, 46);
            this.groupBox1.TabIndex = 16;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "照片分类方式";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(-2, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 12);
            this.label2.TabIndex = 16;
            // 
            // rbtMove
            // 
            this.rbtMove.AutoSize = true;
            this.rbtMove.Checked = true;
            this.rbtMove.Location = new System.Drawing.Point(16, 20);
            this.rbtMove.Name = "rbtMove";
            this.rbtMove.Size = new System.Drawing.Size(47, 16);
            this.rbtMove.TabIndex = 17;
            this.rbtMove.TabStop = true;
            this.rbtMove.Text = "移动";
            this.rbtMove.UseVisualStyleBackColor = true;
            // 
            // rbtCopy
            // 
            this.rbtCopy.AutoSize = true;
            this.rbtCopy.Location = new System.Drawing.Point(69, 20);
            this.rbtCopy.Name = "rbtCopy";
            this.rbtCopy.Size = new System.Drawing.Size(47, 16);
            this.rbtCopy.TabIndex = 18;
            this.rbtCopy.TabStop = true;
            this.rbtCopy.Text = "复制";
            this.rbtCopy.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbtRename);
            this.groupBox2.Controls.Add(this.rbtReplace);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Location = new System.Drawing.Point(150, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(130, 46);
            this.groupBox2.TabIndex = 17;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "重名文件";
            // 
            // rbtRename
            // 
            this.rbtRename.AutoSize = true;
            this.rbtRename.Location = new System.Drawing.Point(65, 20);
            this.rbtRename.Name = "rbtRename";
            this.rbtRename.Size = new System.Drawing.Size(59, 16);
            this.rbtRename.TabIndex = 18;
            this.rbtRename.TabStop = true;
            this.rbtRename.Text = "重命名";
            this.rbtRename.UseVisualStyleBackColor = true;
            // 
            // rbtReplace
            // 
            this.rbtReplace.AutoSize = true;
            this.rbtReplace.Checked = true;
            this.rbtReplace.Location = new System.Drawing.Point(12, 20);
            this.rbtReplace.Name = "rbtReplace";
            this.rbtReplace.Size = new System.Drawing.Size(47, 16);
            this.rbtReplace.TabIndex = 17;
            this.rbtReplace.TabStop = true;
            this.rbtReplace.Text = "覆盖";
            this.rbtReplace.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(-2, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(0, 12);
            this.label3.TabIndex = 16;
            // 
            // frmPtool
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 240);
            this.Controls.Add(this.wbAD);
            this.Controls.Add(this.llblSite);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.chkSub);
            this.Controls.Add(this.txtD);
            this.Controls.Add(this.btnD);
            this.Controls.Add(this.txtS);
            this.Controls.Add(this.btnS);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmPtool";
            this.Text = "数码照片按拍摄日期分类工具";
            this.Load += new System.EventHandler(this.frmPtool_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnS;
        private System.Windows.Forms.TextBox txtS;
        private System.Windows.Forms.Button btnD;
        private System.Windows.Forms.TextBox txtD;
        private System.Windows.Forms.CheckBox chkSub;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblTreeShow;
        private System.Windows.Forms.ComboBox cbTreeType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.LinkLabel llblTextAd;
        private System.ComponentModel.BackgroundWorker bgwAD;
        private System.Windows.Forms.LinkLabel llblSite;
        private System.Windows.Forms.WebBrowser wbAD;
        private int intPageHeight = 0;
        private int intPageWidth = 0;
        private string Ver = "";
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbtMove;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbtRename;
        private System.Windows.Forms.RadioButton rbtReplace;
        private System.Windows.Forms.RadioButton rbtCopy;
        private System.Windows.Forms.Label label3;
    }
}
