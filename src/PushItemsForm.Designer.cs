namespace BELSAVEL
{
    partial class PushItemsForm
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
            this.buttonRead = new System.Windows.Forms.Button();
            this.labelState = new System.Windows.Forms.Label();
            this.skinDataGridView1 = new CCWin.SkinControl.SkinDataGridView();
            this.ColumnPic = new System.Windows.Forms.DataGridViewImageColumn();
            ((System.ComponentModel.ISupportInitialize)(this.skinDataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonRead
            // 
            this.buttonRead.Location = new System.Drawing.Point(12, 12);
            this.buttonRead.Name = "buttonRead";
            this.buttonRead.Size = new System.Drawing.Size(100, 28);
            this.buttonRead.TabIndex = 0;
            this.buttonRead.Text = "读取宝贝";
            this.buttonRead.Click += new System.EventHandler(this.buttonRead_Click);
            // 
            // labelState
            // 
            this.labelState.AutoSize = true;
            this.labelState.Location = new System.Drawing.Point(124, 20);
            this.labelState.Name = "labelState";
            this.labelState.Size = new System.Drawing.Size(0, 12);
            this.labelState.TabIndex = 1;
            // 
            // skinDataGridView1
            // 
            this.skinDataGridView1.AllowUserToAddRows = false;
            this.skinDataGridView1.AllowUserToDeleteRows = false;
            this.skinDataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnPic});
            this.skinDataGridView1.Location = new System.Drawing.Point(12, 50);
            this.skinDataGridView1.Name = "skinDataGridView1";
            this.skinDataGridView1.ReadOnly = true;
            this.skinDataGridView1.Size = new System.Drawing.Size(760, 500);
            this.skinDataGridView1.TabIndex = 2;
            // 
            // ColumnPic
            // 
            this.ColumnPic.DataPropertyName = "Pic";
            this.ColumnPic.HeaderText = "图片";
            this.ColumnPic.Name = "ColumnPic";
            this.ColumnPic.ReadOnly = true;
            // 
            // PushItemsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.skinDataGridView1);
            this.Controls.Add(this.labelState);
            this.Controls.Add(this.buttonRead);
            this.Name = "PushItemsForm";
            this.Text = "直播宝贝";
            ((System.ComponentModel.ISupportInitialize)(this.skinDataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonRead;
        private System.Windows.Forms.Label labelState;
        private CCWin.SkinControl.SkinDataGridView skinDataGridView1;
        private System.Windows.Forms.DataGridViewImageColumn ColumnPic;
    }
}
