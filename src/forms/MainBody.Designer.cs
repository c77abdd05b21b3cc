namespace com.eldenix.www.forms
{
    partial class MainBody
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
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.minMaxCloseSeriesButtons1 = new com.eldenix.www.controls.customControl.MinMaxCloseSeriesButtons();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.dataMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.importPersonInfoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importCardIdMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importTestDataMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importTestEnvironmentMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportPersonInfoPCMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportPersonInfoHostMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportTestDataMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportCountryReportDataMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.makeQRCodeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.makeBarCodeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gradeMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.importNationalGradeTemplateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importStandardGradeTemplateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importExercisePrescriptionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.emptyGradeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.itemMakeMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.importMakeItemMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportMakeItemMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.oneKeySetItemMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testDataMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.updatePersonMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteTestDataMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deletePersonMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.conditionPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.testTimePicker = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.signInTimePicker = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.remarkComboBox = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.leakComboBox = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.uploadComboBox = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.sexComboBox = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.idTextBox = new System.Windows.Forms.TextBox();
            this.queryButton = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.idColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sexColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gradeIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.birthdayColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.testTimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sumScoreColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.synthesizeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rankColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.previousPageButton = new System.Windows.Forms.Button();
            this.nextPageButton = new System.Windows.Forms.Button();
            this.pageLabel = new System.Windows.Forms.Label();
            this.openExcelFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveExcelFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.conditionPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::com.eldenix.www.Properties.Resources.symbol128x128;
            this.pictureBox1.Location = new System.Drawing.Point(2, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(30, 30);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(34, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(600, 30);
            this.label1.TabIndex = 1;
            this.label1.Text = "体质测试数据管理";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // minMaxCloseSeriesButtons1
            // 
            this.minMaxCloseSeriesButtons1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.minMaxCloseSeriesButtons1.BackColor = System.Drawing.Color.Transparent;
            this.minMaxCloseSeriesButtons1.ButtonSize = new System.Drawing.Size(40, 25);
            this.minMaxCloseSeriesButtons1.ItemSpace = 0;
            this.minMaxCloseSeriesButtons1.Location = new System.Drawing.Point(878, 0);
            this.minMaxCloseSeriesButtons1.Name = "minMaxCloseSeriesButtons1";
            this.minMaxCloseSeriesButtons1.Size = new System.Drawing.Size(120, 25);
            this.minMaxCloseSeriesButtons1.TabIndex = 2;
            this.minMaxCloseSeriesButtons1.ClickEvent += new com.eldenix.www.controls.customControl.MinMaxCloseSeriesButtons.ClickEventEntrust(this.minMaxCloseSeriesButtons1_ClickEvent);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dataMenu,
            this.gradeMenu,
            this.itemMakeMenu,
            this.testDataMenu});
            this.menuStrip1.Location = new System.Drawing.Point(2, 34);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(400, 24);
            this.menuStrip1.TabIndex = 3;
            // 
            // dataMenu
            // 
            this.dataMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importPersonInfoMenuItem,
            this.importCardIdMenuItem,
            this.importTestDataMenuItem,
            this.importTestEnvironmentMenuItem,
            new System.Windows.Forms.ToolStripSeparator(),
            this.exportPersonInfoPCMenuItem,
            this.exportPersonInfoHostMenuItem,
            this.exportTestDataMenuItem,
            this.exportCountryReportDataMenuItem,
            new System.Windows.Forms.ToolStripSeparator(),
            this.makeQRCodeMenuItem,
            this.makeBarCodeMenuItem});
            this.dataMenu.Name = "dataMenu";
            this.dataMenu.Text = "数据";
            this.importPersonInfoMenuItem.Image = global::com.eldenix.www.Properties.Resources.import16x16;
            this.importPersonInfoMenuItem.Name = "importPersonInfoMenuItem";
            this.importPersonInfoMenuItem.Text = "导入人员信息";
            this.importPersonInfoMenuItem.Click += new System.EventHandler(this.importMenuItem_Click);
            this.importCardIdMenuItem.Name = "importCardIdMenuItem";
            this.importCardIdMenuItem.Text = "导入卡号";
            this.importCardIdMenuItem.Click += new System.EventHandler(this.importMenuItem_Click);
            this.importTestDataMenuItem.Name = "importTestDataMenuItem";
            this.importTestDataMenuItem.Text = "导入测试数据";
            this.importTestDataMenuItem.Click += new System.EventHandler(this.importMenuItem_Click);
            this.importTestEnvironmentMenuItem.Name = "importTestEnvironmentMenuItem";
            this.importTestEnvironmentMenuItem.Text = "导入测试环境";
            this.importTestEnvironmentMenuItem.Click += new System.EventHandler(this.importMenuItem_Click);
            this.exportPersonInfoPCMenuItem.Image = global::com.eldenix.www.Properties.Resources.export16x16;
            this.exportPersonInfoPCMenuItem.Name = "exportPersonInfoPCMenuItem";
            this.exportPersonInfoPCMenuItem.Text = "导出人员信息（PC端）";
            this.exportPersonInfoPCMenuItem.Click += new System.EventHandler(this.exportMenuItem_Click);
            this.exportPersonInfoHostMenuItem.Name = "exportPersonInfoHostMenuItem";
            this.exportPersonInfoHostMenuItem.Text = "导出人员信息（主机端）";
            this.exportPersonInfoHostMenuItem.Click += new System.EventHandler(this.exportMenuItem_Click);
            this.exportTestDataMenuItem.Name = "exportTestDataMenuItem";
            this.exportTestDataMenuItem.Text = "导出测试数据";
            this.exportTestDataMenuItem.Click += new System.EventHandler(this.exportMenuItem_Click);
            this.exportCountryReportDataMenuItem.Name = "exportCountryReportDataMenuItem";
            this.exportCountryReportDataMenuItem.Text = "导出国家上报数据";
            this.exportCountryReportDataMenuItem.Click += new System.EventHandler(this.exportMenuItem_Click);
            this.makeQRCodeMenuItem.Name = "makeQRCodeMenuItem";
            this.makeQRCodeMenuItem.Text = "制作二维码";
            this.makeQRCodeMenuItem.Click += new System.EventHandler(this.makeQRCodeMenuItem_Click);
            this.makeBarCodeMenuItem.Image = global::com.eldenix.www.Properties.Resources.barcode16x16;
            this.makeBarCodeMenuItem.Name = "makeBarCodeMenuItem";
            this.makeBarCodeMenuItem.Text = "制作条形码";
            this.makeBarCodeMenuItem.Click += new System.EventHandler(this.makeQRCodeMenuItem_Click);
            // 
            // gradeMenu
            // 
            this.gradeMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importNationalGradeTemplateMenuItem,
            this.importStandardGradeTemplateMenuItem,
            this.importExercisePrescriptionMenuItem,
            new System.Windows.Forms.ToolStripSeparator(),
            this.emptyGradeMenuItem});
            this.gradeMenu.Name = "gradeMenu";
            this.gradeMenu.Text = "评分";
            this.importNationalGradeTemplateMenuItem.Name = "importNationalGradeTemplateMenuItem";
            this.importNationalGradeTemplateMenuItem.Text = "导入国民评分模板";
            this.importNationalGradeTemplateMenuItem.Click += new System.EventHandler(this.importGradeTemplateMenuItem_Click);
            this.importStandardGradeTemplateMenuItem.Name = "importStandardGradeTemplateMenuItem";
            this.importStandardGradeTemplateMenuItem.Text = "导入标准评分模板";
            this.importStandardGradeTemplateMenuItem.Click += new System.EventHandler(this.importGradeTemplateMenuItem_Click);
            this.importExercisePrescriptionMenuItem.Name = "importExercisePrescriptionMenuItem";
            this.importExercisePrescriptionMenuItem.Text = "导入运动处方";
            this.importExercisePrescriptionMenuItem.Click += new System.EventHandler(this.importExercisePrescriptionMenuItem_Click);
            this.emptyGradeMenuItem.Name = "emptyGradeMenuItem";
            this.emptyGradeMenuItem.Text = "清空评分";
            this.emptyGradeMenuItem.Click += new System.EventHandler(this.emptyGradeMenuItem_Click);
            // 
            // itemMakeMenu
            // 
            this.itemMakeMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importMakeItemMenuItem,
            this.exportMakeItemMenuItem,
            new System.Windows.Forms.ToolStripSeparator(),
            this.oneKeySetItemMenuItem});
            this.itemMakeMenu.Name = "itemMakeMenu";
            this.itemMakeMenu.Text = "定制项目";
            this.importMakeItemMenuItem.Name = "importMakeItemMenuItem";
            this.importMakeItemMenuItem.Text = "导入定制项目";
            this.importMakeItemMenuItem.Click += new System.EventHandler(this.importMakeItemMenuItem_Click);
            this.exportMakeItemMenuItem.Name = "exportMakeItemMenuItem";
            this.exportMakeItemMenuItem.Text = "导出定制项目";
            this.exportMakeItemMenuItem.Click += new System.EventHandler(this.exportMakeItemMenuItem_Click);
            this.oneKeySetItemMenuItem.Name = "oneKeySetItemMenuItem";
            this.oneKeySetItemMenuItem.Text = "一键设置项目";
            this.oneKeySetItemMenuItem.Click += new System.EventHandler(this.oneKeySetItemMenuItem_Click);
            // 
            // testDataMenu
            // 
            this.testDataMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.updatePersonMenuItem,
            this.deleteTestDataMenuItem,
            this.deletePersonMenuItem});
            this.testDataMenu.Name = "testDataMenu";
            this.testDataMenu.Text = "测试数据";
            this.updatePersonMenuItem.Image = global::com.eldenix.www.Properties.Resources.update16x16;
            this.updatePersonMenuItem.Name = "updatePersonMenuItem";
            this.updatePersonMenuItem.Text = "修改人员信息";
            this.updatePersonMenuItem.Click += new System.EventHandler(this.updatePersonMenuItem_Click);
            this.deleteTestDataMenuItem.Image = global::com.eldenix.www.Properties.Resources.cancel16x16;
            this.deleteTestDataMenuItem.Name = "deleteTestDataMenuItem";
            this.deleteTestDataMenuItem.Text = "删除测试数据";
            this.deleteTestDataMenuItem.Click += new System.EventHandler(this.deleteTestDataMenuItem_Click);
            this.deletePersonMenuItem.Name = "deletePersonMenuItem";
            this.deletePersonMenuItem.Text = "删除人员信息";
            this.deletePersonMenuItem.Click += new System.EventHandler(this.deletePersonMenuItem_Click);
            // 
            // conditionPanel
            // 
            this.conditionPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.conditionPanel.BackColor = System.Drawing.Color.Transparent;
            this.conditionPanel.Controls.Add(this.label2);
            this.conditionPanel.Controls.Add(this.testTimePicker);
            this.conditionPanel.Controls.Add(this.label3);
            this.conditionPanel.Controls.Add(this.signInTimePicker);
            this.conditionPanel.Controls.Add(this.label4);
            this.conditionPanel.Controls.Add(this.remarkComboBox);
            this.conditionPanel.Controls.Add(this.label5);
            this.conditionPanel.Controls.Add(this.leakComboBox);
            this.conditionPanel.Controls.Add(this.label6);
            this.conditionPanel.Controls.Add(this.uploadComboBox);
            this.conditionPanel.Controls.Add(this.label7);
            this.conditionPanel.Controls.Add(this.sexComboBox);
            this.conditionPanel.Controls.Add(this.label8);
            this.conditionPanel.Controls.Add(this.nameTextBox);
            this.conditionPanel.Controls.Add(this.label9);
            this.conditionPanel.Controls.Add(this.idTextBox);
            this.conditionPanel.Controls.Add(this.queryButton);
            this.conditionPanel.Location = new System.Drawing.Point(5, 60);
            this.conditionPanel.Name = "conditionPanel";
            this.conditionPanel.Size = new System.Drawing.Size(990, 64);
            this.conditionPanel.TabIndex = 4;
            this.label2.AutoSize = true;
            this.label2.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.label2.Text = "测试日期：";
            this.testTimePicker.Checked = false;
            this.testTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.testTimePicker.Name = "testTimePicker";
            this.testTimePicker.ShowCheckBox = true;
            this.testTimePicker.Size = new System.Drawing.Size(110, 21);
            this.label3.AutoSize = true;
            this.label3.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.label3.Text = "签到日期：";
            this.signInTimePicker.Checked = false;
            this.signInTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.signInTimePicker.Name = "signInTimePicker";
            this.signInTimePicker.ShowCheckBox = true;
            this.signInTimePicker.Size = new System.Drawing.Size(110, 21);
            this.label4.AutoSize = true;
            this.label4.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.label4.Text = "备注：";
            this.remarkComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.remarkComboBox.Items.AddRange(new object[] { "全部", "有备注", "无备注" });
            this.remarkComboBox.Name = "remarkComboBox";
            this.remarkComboBox.SelectedIndex = 0;
            this.remarkComboBox.Size = new System.Drawing.Size(70, 21);
            this.label5.AutoSize = true;
            this.label5.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.label5.Text = "异常：";
            this.leakComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.leakComboBox.Items.AddRange(new object[] { "全部", "有异常", "无异常" });
            this.leakComboBox.Name = "leakComboBox";
            this.leakComboBox.SelectedIndex = 0;
            this.leakComboBox.Size = new System.Drawing.Size(70, 21);
            this.label6.AutoSize = true;
            this.label6.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.label6.Text = "上传：";
            this.uploadComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uploadComboBox.Items.AddRange(new object[] { "全部", "已上传", "未上传" });
            this.uploadComboBox.Name = "uploadComboBox";
            this.uploadComboBox.SelectedIndex = 0;
            this.uploadComboBox.Size = new System.Drawing.Size(70, 21);
            this.label7.AutoSize = true;
            this.label7.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.label7.Text = "性别：";
            this.sexComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sexComboBox.Items.AddRange(new object[] { "全部", "男", "女" });
            this.sexComboBox.Name = "sexComboBox";
            this.sexComboBox.SelectedIndex = 0;
            this.sexComboBox.Size = new System.Drawing.Size(60, 21);
            this.label8.AutoSize = true;
            this.label8.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.label8.Text = "姓名：";
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(80, 21);
            this.label9.AutoSize = true;
            this.label9.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.label9.Text = "测试编号：";
            this.idTextBox.Name = "idTextBox";
            this.idTextBox.Size = new System.Drawing.Size(100, 21);
            this.queryButton.Image = global::com.eldenix.www.Properties.Resources.query16x16;
            this.queryButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.queryButton.Name = "queryButton";
            this.queryButton.Size = new System.Drawing.Size(70, 23);
            this.queryButton.Text = "查询";
            this.queryButton.Click += new System.EventHandler(this.queryButton_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.idColumn,
            this.nameColumn,
            this.sexColumn,
            this.gradeIdColumn,
            this.birthdayColumn,
            this.testTimeColumn,
            this.sumScoreColumn,
            this.synthesizeColumn,
            this.rankColumn});
            this.dataGridView1.Location = new System.Drawing.Point(5, 128);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(990, 480);
            this.dataGridView1.TabIndex = 5;
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.idColumn.HeaderText = "测试编号";
            this.idColumn.Name = "idColumn";
            this.nameColumn.HeaderText = "姓名";
            this.nameColumn.Name = "nameColumn";
            this.sexColumn.HeaderText = "性别";
            this.sexColumn.Name = "sexColumn";
            this.sexColumn.Width = 50;
            this.gradeIdColumn.HeaderText = "评分编号";
            this.gradeIdColumn.Name = "gradeIdColumn";
            this.birthdayColumn.HeaderText = "出生日期";
            this.birthdayColumn.Name = "birthdayColumn";
            this.testTimeColumn.HeaderText = "预测时间";
            this.testTimeColumn.Name = "testTimeColumn";
            this.testTimeColumn.Width = 140;
            this.sumScoreColumn.HeaderText = "总评分";
            this.sumScoreColumn.Name = "sumScoreColumn";
            this.sumScoreColumn.Width = 70;
            this.synthesizeColumn.HeaderText = "综合评分";
            this.synthesizeColumn.Name = "synthesizeColumn";
            this.synthesizeColumn.Width = 70;
            this.rankColumn.HeaderText = "等级";
            this.rankColumn.Name = "rankColumn";
            this.rankColumn.Width = 70;
            // 
            // previousPageButton
            // 
            this.previousPageButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.previousPageButton.Image = global::com.eldenix.www.Properties.Resources.resultset_previous16x16;
            this.previousPageButton.Location = new System.Drawing.Point(5, 614);
            this.previousPageButton.Name = "previousPageButton";
            this.previousPageButton.Size = new System.Drawing.Size(40, 25);
            this.previousPageButton.TabIndex = 6;
            this.previousPageButton.Click += new System.EventHandler(this.previousPageButton_Click);
            // 
            // nextPageButton
            // 
            this.nextPageButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.nextPageButton.Image = global::com.eldenix.www.Properties.Resources.resultset_next16x16;
            this.nextPageButton.Location = new System.Drawing.Point(50, 614);
            this.nextPageButton.Name = "nextPageButton";
            this.nextPageButton.Size = new System.Drawing.Size(40, 25);
            this.nextPageButton.TabIndex = 7;
            this.nextPageButton.Click += new System.EventHandler(this.nextPageButton_Click);
            // 
            // pageLabel
            // 
            this.pageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pageLabel.AutoSize = true;
            this.pageLabel.BackColor = System.Drawing.Color.Transparent;
            this.pageLabel.Location = new System.Drawing.Point(100, 620);
            this.pageLabel.Name = "pageLabel";
            this.pageLabel.TabIndex = 8;
            // 
            // openExcelFileDialog
            // 
            this.openExcelFileDialog.Filter = "Excel文件|*.xls";
            this.openExcelFileDialog.Title = "选择Excel文件";
            // 
            // saveExcelFileDialog
            // 
            this.saveExcelFileDialog.DefaultExt = "xls";
            this.saveExcelFileDialog.Filter = "Excel文件|*.xls";
            this.saveExcelFileDialog.Title = "保存为Excel文件";
            // 
            // MainBody
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 645);
            this.Controls.Add(this.pageLabel);
            this.Controls.Add(this.nextPageButton);
            this.Controls.Add(this.previousPageButton);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.conditionPanel);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.minMaxCloseSeriesButtons1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainBody";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "体质测试数据管理";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.conditionPanel.ResumeLayout(false);
            this.conditionPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private com.eldenix.www.controls.customControl.MinMaxCloseSeriesButtons minMaxCloseSeriesButtons1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem dataMenu;
        private System.Windows.Forms.ToolStripMenuItem importPersonInfoMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importCardIdMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importTestDataMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importTestEnvironmentMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportPersonInfoPCMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportPersonInfoHostMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportTestDataMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportCountryReportDataMenuItem;
        private System.Windows.Forms.ToolStripMenuItem makeQRCodeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem makeBarCodeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gradeMenu;
        private System.Windows.Forms.ToolStripMenuItem importNationalGradeTemplateMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importStandardGradeTemplateMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importExercisePrescriptionMenuItem;
        private System.Windows.Forms.ToolStripMenuItem emptyGradeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem itemMakeMenu;
        private System.Windows.Forms.ToolStripMenuItem importMakeItemMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportMakeItemMenuItem;
        private System.Windows.Forms.ToolStripMenuItem oneKeySetItemMenuItem;
        private System.Windows.Forms.ToolStripMenuItem testDataMenu;
        private System.Windows.Forms.ToolStripMenuItem updatePersonMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteTestDataMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deletePersonMenuItem;
        private System.Windows.Forms.FlowLayoutPanel conditionPanel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker testTimePicker;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker signInTimePicker;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox remarkComboBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox leakComboBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox uploadComboBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox sexComboBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox idTextBox;
        private System.Windows.Forms.Button queryButton;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn idColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn nameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn sexColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn gradeIdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn birthdayColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn testTimeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn sumScoreColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn synthesizeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn rankColumn;
        private System.Windows.Forms.Button previousPageButton;
        private System.Windows.Forms.Button nextPageButton;
        private System.Windows.Forms.Label pageLabel;
        private System.Windows.Forms.OpenFileDialog openExcelFileDialog;
        private System.Windows.Forms.SaveFileDialog saveExcelFileDialog;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
    }
}
