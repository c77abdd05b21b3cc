namespace com.eldenix.www.forms.dataMenu {
    partial class LoadInformation {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadInformation));
            this.dynamicLoadingPB1 = new com.eldenix.www.controls.userContrl.DynamicLoadingPB();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // dynamicLoadingPB1
            // 
            this.dynamicLoadingPB1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(180)))), ((int)(((byte)(250)))));
            this.dynamicLoadingPB1.DynamicText = "导入进度：0/0";
            this.dynamicLoadingPB1.DynamicTextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dynamicLoadingPB1.DynamicTextForeColor = System.Drawing.SystemColors.ControlText;
            this.dynamicLoadingPB1.Location = new System.Drawing.Point(0, 0);
            this.dynamicLoadingPB1.Maximum = 100;
            this.dynamicLoadingPB1.Minimum = 0;
            this.dynamicLoadingPB1.MinimumSize = new System.Drawing.Size(450, 105);
            this.dynamicLoadingPB1.Name = "dynamicLoadingPB1";
            this.dynamicLoadingPB1.ProgressBarValue = 0;
            this.dynamicLoadingPB1.Size = new System.Drawing.Size(450, 105);
            this.dynamicLoadingPB1.TabIndex = 0;
            this.dynamicLoadingPB1.TitleText = "正在导入人员信息。。。";
            this.dynamicLoadingPB1.TitleTextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dynamicLoadingPB1.TitleTextForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // LoadInformation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 105);
            this.Controls.Add(this.dynamicLoadingPB1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsResize = false;
            this.Name = "LoadInformation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "导入人员基本信息";
            this.ResumeLayout(false);

        }

        #endregion

        private controls.userContrl.DynamicLoadingPB dynamicLoadingPB1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
    }
}
