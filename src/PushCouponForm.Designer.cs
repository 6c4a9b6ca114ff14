namespace BELSAVEL
{
    partial class PushCouponForm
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
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxLink = new System.Windows.Forms.TextBox();
            this.buttonPush = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "券链接";
            // 
            // textBoxLink
            // 
            this.textBoxLink.Location = new System.Drawing.Point(72, 14);
            this.textBoxLink.Name = "textBoxLink";
            this.textBoxLink.Size = new System.Drawing.Size(400, 21);
            this.textBoxLink.TabIndex = 1;
            // 
            // buttonPush
            // 
            this.buttonPush.Location = new System.Drawing.Point(72, 48);
            this.buttonPush.Name = "buttonPush";
            this.buttonPush.Size = new System.Drawing.Size(100, 28);
            this.buttonPush.TabIndex = 2;
            this.buttonPush.Text = "推送卡券";
            this.buttonPush.Click += new System.EventHandler(this.buttonPush_Click);
            // 
            // PushCouponForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(490, 90);
            this.Controls.Add(this.buttonPush);
            this.Controls.Add(this.textBoxLink);
            this.Controls.Add(this.label1);
            this.Name = "PushCouponForm";
            this.Text = "推送卡券";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxLink;
        private System.Windows.Forms.Button buttonPush;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
