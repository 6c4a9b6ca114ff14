namespace BELSAVEL
{
    partial class MainForm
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
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.退出登录ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.linkLabelTitle = new System.Windows.Forms.LinkLabel();
            this.myPictrueBox1 = new BELSAVEL.MyPictrueBox();
            this.skinDataGridView1 = new CCWin.SkinControl.SkinDataGridView();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.buttonItems = new System.Windows.Forms.Button();
            this.buttonFllow = new System.Windows.Forms.Button();
            this.buttonCoupon = new System.Windows.Forms.Button();
            this.textBoxLog = new System.Windows.Forms.TextBox();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinDataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.退出登录ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(784, 25);
            this.menuStrip1.TabIndex = 0;
            // 
            // 退出登录ToolStripMenuItem
            // 
            this.退出登录ToolStripMenuItem.Name = "退出登录ToolStripMenuItem";
            this.退出登录ToolStripMenuItem.Size = new System.Drawing.Size(68, 21);
            this.退出登录ToolStripMenuItem.Text = "退出登录";
            this.退出登录ToolStripMenuItem.Click += new System.EventHandler(this.退出登录ToolStripMenuItem_Click);
            // 
            // linkLabelTitle
            // 
            this.linkLabelTitle.AutoSize = true;
            this.linkLabelTitle.Location = new System.Drawing.Point(12, 34);
            this.linkLabelTitle.Name = "linkLabelTitle";
            this.linkLabelTitle.Size = new System.Drawing.Size(53, 12);
            this.linkLabelTitle.TabIndex = 1;
            this.linkLabelTitle.Text = "未登录";
            // 
            // myPictrueBox1
            // 
            this.myPictrueBox1.BackColor = System.Drawing.Color.OrangeRed;
            this.myPictrueBox1.Location = new System.Drawing.Point(742, 30);
            this.myPictrueBox1.Name = "myPictrueBox1";
            this.myPictrueBox1.Size = new System.Drawing.Size(20, 20);
            this.myPictrueBox1.TabIndex = 2;
            this.myPictrueBox1.TabStop = false;
            // 
            // skinDataGridView1
            // 
            this.skinDataGridView1.AllowUserToAddRows = false;
            this.skinDataGridView1.AllowUserToDeleteRows = false;
            this.skinDataGridView1.Location = new System.Drawing.Point(12, 56);
            this.skinDataGridView1.MultiSelect = false;
            this.skinDataGridView1.Name = "skinDataGridView1";
            this.skinDataGridView1.ReadOnly = true;
            this.skinDataGridView1.Size = new System.Drawing.Size(760, 300);
            this.skinDataGridView1.TabIndex = 3;
            this.skinDataGridView1.SelectionChanged += new System.EventHandler(this.skinDataGridView1_SelectionChanged);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Location = new System.Drawing.Point(12, 366);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(110, 28);
            this.buttonRefresh.TabIndex = 4;
            this.buttonRefresh.Text = "刷新直播列表";
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // buttonItems
            // 
            this.buttonItems.Location = new System.Drawing.Point(422, 366);
            this.buttonItems.Name = "buttonItems";
            this.buttonItems.Size = new System.Drawing.Size(110, 28);
            this.buttonItems.TabIndex = 5;
            this.buttonItems.Text = "直播宝贝";
            this.buttonItems.Click += new System.EventHandler(this.buttonItems_Click);
            // 
            // buttonFllow
            // 
            this.buttonFllow.Location = new System.Drawing.Point(542, 366);
            this.buttonFllow.Name = "buttonFllow";
            this.buttonFllow.Size = new System.Drawing.Size(110, 28);
            this.buttonFllow.TabIndex = 6;
            this.buttonFllow.Text = "推送关注";
            this.buttonFllow.Click += new System.EventHandler(this.buttonFllow_Click);
            // 
            // buttonCoupon
            // 
            this.buttonCoupon.Location = new System.Drawing.Point(662, 366);
            this.buttonCoupon.Name = "buttonCoupon";
            this.buttonCoupon.Size = new System.Drawing.Size(110, 28);
            this.buttonCoupon.TabIndex = 7;
            this.buttonCoupon.Text = "推送卡券";
            this.buttonCoupon.Click += new System.EventHandler(this.buttonCoupon_Click);
            // 
            // textBoxLog
            // 
            this.textBoxLog.Location = new System.Drawing.Point(12, 404);
            this.textBoxLog.Multiline = true;
            this.textBoxLog.Name = "textBoxLog";
            this.textBoxLog.ReadOnly = true;
            this.textBoxLog.Size = new System.Drawing.Size(760, 140);
            this.textBoxLog.TabIndex = 8;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 556);
            this.Controls.Add(this.textBoxLog);
            this.Controls.Add(this.buttonCoupon);
            this.Controls.Add(this.buttonFllow);
            this.Controls.Add(this.buttonItems);
            this.Controls.Add(this.buttonRefresh);
            this.Controls.Add(this.skinDataGridView1);
            this.Controls.Add(this.myPictrueBox1);
            this.Controls.Add(this.linkLabelTitle);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Location = new System.Drawing.Point(20, 20);
            this.Text = "直播助手";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinDataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 退出登录ToolStripMenuItem;
        private System.Windows.Forms.LinkLabel linkLabelTitle;
        private BELSAVEL.MyPictrueBox myPictrueBox1;
        private CCWin.SkinControl.SkinDataGridView skinDataGridView1;
        private System.Windows.Forms.Button buttonRefresh;
        private System.Windows.Forms.Button buttonItems;
        private System.Windows.Forms.Button buttonFllow;
        private System.Windows.Forms.Button buttonCoupon;
        private System.Windows.Forms.TextBox textBoxLog;
    }
}
