using com.eldenix.www.controls.userContrl;

namespace com.eldenix.www.forms.dataMenu
{
    partial class ExportTestData
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dynamicLoadingPB1 = new DynamicLoadingPB();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // dynamicLoadingPB1
            // 
            this.dynamicLoadingPB1.BackColor = System.Drawing.Color.FromArgb(140, 180, 250);
            this.dynamicLoadingPB1.DynamicText = "动态信息文本";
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
            this.dynamicLoadingPB1.TitleText = "导出测试数据。。。";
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
            // ExportTestData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 105);
            this.Controls.Add(this.dynamicLoadingPB1);
            this.IsResize = false;
            this.Name = "ExportTestData";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "导出测试数据";
            this.Load += new System.EventHandler(this.ExportTestData_Load);
            this.ResumeLayout(false);
        }
    }
}
