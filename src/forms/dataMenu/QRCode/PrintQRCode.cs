/*
 * Shows the person entries it is given as a barcode or QR code sheet in an embedded local report.
 * The constructor stores the entry list, title and remark and picks the report layout. The load
 * handler packs the entries four to a table row in a typed data table, binds it as "DataSet1",
 * sets the title and remark parameters, and only then refreshes the viewer. On closing, the
 * report's resources are freed. The custom title-bar buttons minimize, toggle maximize and
 * restore, or close the form.
 */
using com.eldenix.www.controls.customControl;
using com.eldenix.www.entity;
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace com.eldenix.www.forms.dataMenu.QRCode
{
    /// <summary>
    /// 条码的制作与打印
    /// </summary>
    public partial class PrintQRCode : MyFormBase
    {

        #region 属性
        /// <summary>
        /// Read only in the load handler, so list order decides where each entry is printed: entry
        /// i*4+k goes to slot k+1 of row i.
        /// </summary>
        private List<QRCodeOneInfo> QRCodeOneInfoList;
        private string QRCodeTitleStr;
        private string QRCodeRemarkStr;
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="title"></param>
        public PrintQRCode(string QRCodeOrBarCodeFlag, List<QRCodeOneInfo> QRCodeOneInfoList, string QRCodeTitleStr, string QRCodeRemarkStr)
        {
            InitializeComponent();
            this.QRCodeOneInfoList = QRCodeOneInfoList;
            this.QRCodeTitleStr = QRCodeTitleStr;
   
            this.QRCodeRemarkStr = QRCodeRemarkStr;
            // Only this exact barcode flag swaps the layout; any other value, including null,
            // keeps the QR report set in the designer, because the QR branch does nothing.
            if ("条形码".Equals(QRCodeOrBarCodeFlag))
            {
                // Set in the constructor so the layout is fixed before the load handler attaches
                // data and parameters and refreshes.
                this.reportViewer1.LocalReport.ReportEmbeddedResource = "com.eldenix.www.forms.dataMenu.QRCode.PrintBarCodeReport.rdlc";
            }
            else if ("二维码".Equals(QRCodeOrBarCodeFlag))
            {
                //二维码报表已在设计器中设置
            }
            //允许报表外部图片
            this.reportViewer1.LocalReport.EnableExternalImages = true;
        }

        /// <summary>
        /// 自定义按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void minMaxCloseSeriesButtons1_ClickEvent(object sender, MinMaxCloseSeriesButtons.ClickEventArgs e)
        {
            // Button indexes 0, 1 and 2 mean minimize, maximize or restore, and close; any other
            // index is ignored.
            if (e.ButtonIndex == 0)
            {
                this.WindowState = FormWindowState.Minimized;
            }
            else if (e.ButtonIndex == 1)
            {
                // The middle button's FunctionIndex holds the toggle state: 0 means the next click
                // maximizes, 1 means it restores. Each branch writes the other value back into
                // ButtonItems so the next click does the opposite.
                if (e.FunctionIndex == 0)
                {
                    this.WindowState = FormWindowState.Maximized;
                    (sender as MinMaxCloseSeriesButtons).ButtonItems.ElementAt(e.ButtonIndex).FunctionIndex = 1;
                }
                else if (e.FunctionIndex == 1)
                {
                    this.WindowState = FormWindowState.Normal;
                    (sender as MinMaxCloseSeriesButtons).ButtonItems.ElementAt(e.ButtonIndex).FunctionIndex = 0;
                }
            }
            else if (e.ButtonIndex == 2)
            {
                // Closing raises FormClosing, whose handler releases the local report.
                this.Close();
            }
        }

        /// <summary>
        /// 窗口加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrintQRCode_Load(object sender, EventArgs e)
        {
            #region 报表数据加载

            /// <summary>
            /// 当前共有几行报表记录，每行四项
            /// </summary>
            int RecordCountRowWhole;
            /// <summary>
            /// 如果多出，多出几项
            /// </summary>
            int RecordCountItemRemainder;
            // Each row of this table has four slots, with column suffixes 01 to 04, so one row
            // carries four entries.
            PrintQRCodeDataSet.DataTable1DataTable printQRCodeDataSettable1 = new PrintQRCodeDataSet.DataTable1DataTable();
            //先计算一共有几个整行
            RecordCountRowWhole = this.QRCodeOneInfoList.Count / 4;
            // Integer division gives the number of full rows. For 10 entries that is 2 rows,
            // covering entries 0 to 7. An empty list gives 0 rows and no remainder, so the table
            // stays empty.
            if (RecordCountRowWhole > 0)
            {
                for (int i = 0; i < RecordCountRowWhole; i++)
                {
                    PrintQRCodeDataSet.DataTable1Row printQRCodeDataSettable1row = printQRCodeDataSettable1.NewDataTable1Row();
                    // orderNumber is the 1-based row number, not an entry index.
                    printQRCodeDataSettable1row["orderNumber"] = i + 1;
                    // Slot 01 of row i takes entry i*4; the next three blocks take i*4+1 to i*4+3.
                    printQRCodeDataSettable1row["groupContent01"] = this.QRCodeOneInfoList.ElementAt(i * 4).GroupContent;
                    printQRCodeDataSettable1row["testerID01"] = this.QRCodeOneInfoList.ElementAt(i * 4).TesterID;
                    printQRCodeDataSettable1row["nameAndSex01"] = this.QRCodeOneInfoList.ElementAt(i * 4).NameAndSex;
                    printQRCodeDataSettable1row["personalPhoto01"] = this.QRCodeOneInfoList.ElementAt(i * 4).PersonalPhoto;
                    printQRCodeDataSettable1row["testIdQRCode01"] = this.QRCodeOneInfoList.ElementAt(i * 4).TestIdQRCode;
                    printQRCodeDataSettable1row["itemNameList01"] = this.QRCodeOneInfoList.ElementAt(i * 4).ItemNameList;

                    printQRCodeDataSettable1row["groupContent02"] = this.QRCodeOneInfoList.ElementAt(i * 4 + 1).GroupContent;
                    printQRCodeDataSettable1row["testerID02"] = this.QRCodeOneInfoList.ElementAt(i * 4 + 1).TesterID;
                    printQRCodeDataSettable1row["nameAndSex02"] = this.QRCodeOneInfoList.ElementAt(i * 4 + 1).NameAndSex;
                    printQRCodeDataSettable1row["personalPhoto02"] = this.QRCodeOneInfoList.ElementAt(i * 4 + 1).PersonalPhoto;
                    printQRCodeDataSettable1row["testIdQRCode02"] = this.QRCodeOneInfoList.ElementAt(i * 4 + 1).TestIdQRCode;
                    printQRCodeDataSettable1row["itemNameList02"] = this.QRCodeOneInfoList.ElementAt(i * 4 + 1).ItemNameList;

                    printQRCodeDataSettable1row["groupContent03"] = this.QRCodeOneInfoList.ElementAt(i * 4 + 2).GroupContent;
                    printQRCodeDataSettable1row["testerID03"] = this.QRCodeOneInfoList.ElementAt(i * 4 + 2).TesterID;
                    printQRCodeDataSettable1row["nameAndSex03"] = this.QRCodeOneInfoList.ElementAt(i * 4 + 2).NameAndSex;
                    printQRCodeDataSettable1row["personalPhoto03"] = this.QRCodeOneInfoList.ElementAt(i * 4 + 2).PersonalPhoto;
                    printQRCodeDataSettable1row["testIdQRCode03"] = this.QRCodeOneInfoList.ElementAt(i * 4 + 2).TestIdQRCode;
                    printQRCodeDataSettable1row["itemNameList03"] = this.QRCodeOneInfoList.ElementAt(i * 4 + 2).ItemNameList;

                    printQRCodeDataSettable1row["groupContent04"] = this.QRCodeOneInfoList.ElementAt(i * 4 + 3).GroupContent;
                    printQRCodeDataSettable1row["testerID04"] = this.QRCodeOneInfoList.ElementAt(i * 4 + 3).TesterID;
                    printQRCodeDataSettable1row["nameAndSex04"] = this.QRCodeOneInfoList.ElementAt(i * 4 + 3).NameAndSex;
                    printQRCodeDataSettable1row["personalPhoto04"] = this.QRCodeOneInfoList.ElementAt(i * 4 + 3).PersonalPhoto;
                    printQRCodeDataSettable1row["testIdQRCode04"] = this.QRCodeOneInfoList.ElementAt(i * 4 + 3).TestIdQRCode;
                    printQRCodeDataSettable1row["itemNameList04"] = this.QRCodeOneInfoList.ElementAt(i * 4 + 3).ItemNameList;

                    // Each full row is added only after all four slots are filled.
                    printQRCodeDataSettable1.AddDataTable1Row(printQRCodeDataSettable1row);
                }
            }

            //再计算一共有多余几项
            RecordCountItemRemainder = this.QRCodeOneInfoList.Count % 4;
            // The remainder (0 to 3) goes into one extra row. For 10 entries the remainder is 2,
            // so row 3 gets entries 8 and 9 in slots 01 and 02. Slot 04 is never filled here, and
            // slots past the remainder keep the new row's defaults.
            if (RecordCountItemRemainder > 0)
            {
                PrintQRCodeDataSet.DataTable1Row printQRCodeDataSettable1row = printQRCodeDataSettable1.NewDataTable1Row();
                // Row numbering continues after the full rows, so this is 3 in the 10-entry
                // example.
                printQRCodeDataSettable1row["orderNumber"] = RecordCountRowWhole + 1;
                // RecordCountRowWhole * 4 is the index of the first entry left over after the full
                // rows.
                printQRCodeDataSettable1row["groupContent01"] = this.QRCodeOneInfoList.ElementAt(RecordCountRowWhole * 4).GroupContent;
                printQRCodeDataSettable1row["testerID01"] = this.QRCodeOneInfoList.ElementAt(RecordCountRowWhole * 4).TesterID;
                printQRCodeDataSettable1row["nameAndSex01"] = this.QRCodeOneInfoList.ElementAt(RecordCountRowWhole * 4).NameAndSex;
                printQRCodeDataSettable1row["personalPhoto01"] = this.QRCodeOneInfoList.ElementAt(RecordCountRowWhole * 4).PersonalPhoto;
                printQRCodeDataSettable1row["testIdQRCode01"] = this.QRCodeOneInfoList.ElementAt(RecordCountRowWhole * 4).TestIdQRCode;
                printQRCodeDataSettable1row["itemNameList01"] = this.QRCodeOneInfoList.ElementAt(RecordCountRowWhole * 4).ItemNameList;
                // Slots 02 and 03 are filled only when the remainder reaches 2 or 3, so ElementAt
                // stays inside the list.
                if (RecordCountItemRemainder > 1)
                {
                    printQRCodeDataSettable1row["groupContent02"] = this.QRCodeOneInfoList.ElementAt(RecordCountRowWhole * 4 + 1).GroupContent;
                    printQRCodeDataSettable1row["testerID02"] = this.QRCodeOneInfoList.ElementAt(RecordCountRowWhole * 4 + 1).TesterID;
                    printQRCodeDataSettable1row["nameAndSex02"] = this.QRCodeOneInfoList.ElementAt(RecordCountRowWhole * 4 + 1).NameAndSex;
                    printQRCodeDataSettable1row["personalPhoto02"] = this.QRCodeOneInfoList.ElementAt(RecordCountRowWhole * 4 + 1).PersonalPhoto;
                    printQRCodeDataSettable1row["testIdQRCode02"] = this.QRCodeOneInfoList.ElementAt(RecordCountRowWhole * 4 + 1).TestIdQRCode;
                    printQRCodeDataSettable1row["itemNameList02"] = this.QRCodeOneInfoList.ElementAt(RecordCountRowWhole * 4 + 1).ItemNameList;
                }
                if (RecordCountItemRemainder > 2)
                {
                    printQRCodeDataSettable1row["groupContent03"] = this.QRCodeOneInfoList.ElementAt(RecordCountRowWhole * 4 + 2).GroupContent;
                    printQRCodeDataSettable1row["testerID03"] = this.QRCodeOneInfoList.ElementAt(RecordCountRowWhole * 4 + 2).TesterID;
                    printQRCodeDataSettable1row["nameAndSex03"] = this.QRCodeOneInfoList.ElementAt(RecordCountRowWhole * 4 + 2).NameAndSex;
                    printQRCodeDataSettable1row["personalPhoto03"] = this.QRCodeOneInfoList.ElementAt(RecordCountRowWhole * 4 + 2).PersonalPhoto;
                    printQRCodeDataSettable1row["testIdQRCode03"] = this.QRCodeOneInfoList.ElementAt(RecordCountRowWhole * 4 + 2).TestIdQRCode;
                    printQRCodeDataSettable1row["itemNameList03"] = this.QRCodeOneInfoList.ElementAt(RecordCountRowWhole * 4 + 2).ItemNameList;
                }
                printQRCodeDataSettable1.AddDataTable1Row(printQRCodeDataSettable1row);
            }

            ReportDataSource reportDataSource1 = new ReportDataSource();
            // Must match the dataset name declared in the loaded report definition, whichever
            // layout was chosen, or the report finds no data.
            reportDataSource1.Name = "DataSet1";// 这里的DataSet1是报表的数据集名
            reportDataSource1.Value = printQRCodeDataSettable1;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);

            // The QRCodeTitle and QRCodeRemark parameter names must exist in both report layouts,
            // since either one may be loaded.
            ReportParameter QRCodeTitleWord = new ReportParameter("QRCodeTitle", this.QRCodeTitleStr);
            ReportParameter QRCodeRemarkWord = new ReportParameter("QRCodeRemark", this.QRCodeRemarkStr);
            this.reportViewer1.LocalReport.SetParameters(new[]{QRCodeTitleWord, QRCodeRemarkWord});
            #endregion
            // Rendering is refreshed last, after both the data source and the parameters are in
            // place.
            this.reportViewer1.RefreshReport();
        }

        /// <summary>
        /// 窗口关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrintQRCode_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The local report is disposed first, and then its sandbox app domain is released,
            // when the form closes.
            this.reportViewer1.LocalReport.Dispose();
            this.reportViewer1.LocalReport.ReleaseSandboxAppDomain();
        }






    }
}
