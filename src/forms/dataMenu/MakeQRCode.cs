/*
 * Builds the data for a printable card, with a QR code or a barcode, for each person matching a
 * query while a progress dialog is shown. startMakeQRCode starts a background worker and then
 * opens the form modally. The worker reads the people and fills one QRCodeOneInfo per person:
 * order number, group lines, ID, name and sex, merged test item names, a photo link, and a link to
 * a code image it saves to a cache folder. When the worker ends, the form closes itself,
 * ShowDialog returns, and the method hands back the list the worker filled. Failures while
 * building an entry are swallowed, so entries may have some fields unset.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using com.eldenix.www.dao;
using com.eldenix.www.biz;
using com.eldenix.www.tools;
using com.eldenix.www.entity;
using System.IO;
using System.Drawing.Imaging;
using System.Data.OleDb;

namespace com.eldenix.www.forms.dataMenu
{
    public partial class MakeQRCode : MyFormBase
    {
        /// <summary>
        /// Runs the card building off the UI thread. The designer wires it to DoWork,
        /// ProgressChanged and RunWorkerCompleted.
        /// </summary>
        private BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Only the worker fills this list, and startMakeQRCode reads it after the dialog has
        /// closed. Entries are added in query order and numbered from 1.
        /// </summary>
        List<QRCodeOneInfo> QRCodeOneInfoList = new List<QRCodeOneInfo>(); 
        /// <summary>
        /// Divisor for progress only; it does not limit how many people are read.
        /// </summary>
        private int allPersonInfoCnt;
        /// <summary>
        /// Query condition passed unchanged to StudentsDao.queryStudents.
        /// </summary>
        private string conditionsStr;
        private OleDbConnection oleDbConnection;
        /// <summary>
        /// Selects the code kind. 二维码 encodes a JSON of the person's fields as a QR code, and 条形码
        /// encodes only the ID as a barcode. Any other value leaves TestIdQRCode unset.
        /// </summary>
        private string makeQRCodeOrBarCodeFlag;

        /// <summary>
        /// Only stores the settings; nothing runs until startMakeQRCode is called.
        /// </summary>
        public MakeQRCode(string QRCodeOrBarCodeFlag, int allPersonInfoCnt, string conditionsStr, OleDbConnection oleDbConnection)
        {
            InitializeComponent();

            this.allPersonInfoCnt = allPersonInfoCnt;
            this.conditionsStr = conditionsStr;
            this.oleDbConnection = oleDbConnection;
            this.makeQRCodeOrBarCodeFlag = QRCodeOrBarCodeFlag;
        }

        /// <summary>
        /// Blocks the caller until the work is done. The worker starts before ShowDialog, and the
        /// dialog's message loop delivers its progress and completion events. The completion
        /// handler closes the form, which ends ShowDialog, so the list is complete when returned.
        /// If the worker is already busy, no new run starts.
        /// </summary>
        public List<QRCodeOneInfo> startMakeQRCode()
        {
            if (!backgroundWorker1.IsBusy)
            {
                List<object> mList = new List<object>();
                mList.Add("制作条码图片");
                backgroundWorker1.RunWorkerAsync(mList);
            }

            this.ShowDialog();

            return QRCodeOneInfoList;
        }
               
        /// <summary>
        /// Called from the worker thread once per person. The page numbers passed here are always 1
        /// and 1, so the text reads 制作进度：1/1. Sleep(0) yields the rest of the time slice.
        /// </summary>
        private void updateMakeQRCodeInfoPrompt(int currentPage, int allPage, int progressValue)
        {
            List<object> mList = new List<object>();
            mList.Add("制作条码图片");
            mList.Add("制作进度：" + currentPage + "/" + allPage);
            backgroundWorker1.ReportProgress(progressValue, mList);
            Thread.Sleep(0);
        }

        /// <summary>
        /// Runs on the worker thread. All work after the tag check sits in a try with an empty
        /// catch, so any exception ends the loop early and the run still completes with no Error.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            List<object> mList = (List<object>)e.Argument;

            string mFunction = (string)mList.ElementAt(0);

            if (("制作条码图片").Equals(mFunction))
            {
                try
                {
                    // Asks for page 1 with a page size of 500, so only that page of people is
                    // processed.
                    List<Students> studentsList = StudentsDao.queryStudents(conditionsStr, oleDbConnection, false, 1, 500);

                    if (studentsList != null && studentsList.Count > 0)
                    {
                        // Groups are keyed by name. Each value's Label is the caption written
                        // before the person's value.
                        Dictionary<string, Groupnames> DynamicGroupsForName = DynamicGroups.getDynamicGroupsForName(true, oleDbConnection);

                        int curCnt = 0;
                        foreach (Students s in studentsList)
                        {
                            curCnt++;
                            // Progress uses the running count; for example, the 50th of 200 people
                            // gives 50*100/200 = 25.
                            updateMakeQRCodeInfoPrompt(1, 1, curCnt * 100 / allPersonInfoCnt);
                            QRCodeOneInfo qrCodeOneInfo = new QRCodeOneInfo();
                            // The entry is added before its fields are filled, so a failure later
                            // in this loop body still leaves it in the list.
                            QRCodeOneInfoList.Add(qrCodeOneInfo);

                            qrCodeOneInfo.OrderNumber = curCnt;

                            if (DynamicGroupsForName != null && DynamicGroupsForName.Count > 0)
                            {
                                // Builds GroupContent as one Label：value line per group, joined by
                                // \r\n; the first line replaces null and later lines are appended.
                                // A group the person lacks still adds its label with nothing after
                                // the colon, so every card lists the same groups in the same
                                // order.
                                foreach (KeyValuePair<string, Groupnames> entry in DynamicGroupsForName)
                                {
                                    if (s.DynamicGroups != null && s.DynamicGroups.ContainsKey(entry.Key))
                                    {
                                        if (qrCodeOneInfo.GroupContent == null)
                                        {
                                            qrCodeOneInfo.GroupContent = entry.Value.Label + "：" + s.DynamicGroups[entry.Key];
                                        }
                                        else
                                        {
                                            qrCodeOneInfo.GroupContent += "\r\n" + entry.Value.Label + "：" + s.DynamicGroups[entry.Key];
                                        }
                                    }
                                    else
                                    {
                                        if (qrCodeOneInfo.GroupContent == null)
                                        {
                                            qrCodeOneInfo.GroupContent = entry.Value.Label + "：";
                                        }
                                        else
                                        {
                                            qrCodeOneInfo.GroupContent += "\r\n" + entry.Value.Label + "：";
                                        }
                                    }
                                }
                            }

                            qrCodeOneInfo.TesterID = s.Id;
                            qrCodeOneInfo.NameAndSex = s.Name + "(" + s.Sex + ")";

                            // ItemNameList is set to an empty string only when the person has item
                            // ids. It then grows by one line per entry, separated by \n.
                            List<int?> scoreItemIdSet = StudentsDao.sortOutTestItemIdSet(s);
                            if (scoreItemIdSet != null && scoreItemIdSet.Count > 0)
                            {
                                qrCodeOneInfo.ItemNameList = "";
                                foreach (int? itemid in scoreItemIdSet)
                                {
                                    // Ids missing from GlobalData.ItemListForID are skipped.
                                    // Related items collapse to one shared line: height or weight
                                    // gives 身高体重; left or right eye gives 视力; chest, waist or hip
                                    // gives 三围; blood pressure and bone density each give one
                                    // line. For example, a 左眼 item and a 右眼 item together yield a
                                    // single 视力 line.
                                    if (GlobalData.ItemListForID.ContainsKey(itemid))
                                    {
                                        string itemName = GlobalData.ItemListForID[itemid].Name;
                                        if (itemName.Contains("身高") || itemName.Contains("体重"))
                                        {
                                            if (!qrCodeOneInfo.ItemNameList.Contains("身高体重"))
                                            {
                                                if (!"".Equals(qrCodeOneInfo.ItemNameList))
                                                {
                                                    qrCodeOneInfo.ItemNameList += "\n身高体重";
                                                }
                                                else
                                                {
                                                    qrCodeOneInfo.ItemNameList = "身高体重";
                                                }
                                            }
                                        }
                                        else if (itemName.Contains("左眼") || itemName.Contains("右眼"))
                                        {
                                            if (!qrCodeOneInfo.ItemNameList.Contains("视力"))
                                            {
                                                if (!"".Equals(qrCodeOneInfo.ItemNameList))
                                                {
                                                    qrCodeOneInfo.ItemNameList += "\n视力";
                                                }
                                                else
                                                {
                                                    qrCodeOneInfo.ItemNameList = "视力";
                                                }
                                            }
                                        }
                                        else if (itemName.Contains("胸围") || itemName.Contains("腰围") || itemName.Contains("臀围"))
                                        {
                                            if (!qrCodeOneInfo.ItemNameList.Contains("三围"))
                                            {
                                                if (!"".Equals(qrCodeOneInfo.ItemNameList))
                                                {
                                                    qrCodeOneInfo.ItemNameList += "\n三围";
                                                }
                                                else
                                                {
                                                    qrCodeOneInfo.ItemNameList = "三围";
                                                }
                                            }
                                        }
                                        else if (itemName.Contains("血压"))
                                        {
                                            if (!qrCodeOneInfo.ItemNameList.Contains("血压"))
                                            {
                                                if (!"".Equals(qrCodeOneInfo.ItemNameList))
                                                {
                                                    qrCodeOneInfo.ItemNameList += "\n血压";
                                                }
                                                else
                                                {
                                                    qrCodeOneInfo.ItemNameList = "血压";
                                                }
                                            }
                                        }
                                        else if (itemName.Contains("骨密度"))
                                        {
                                            if (!qrCodeOneInfo.ItemNameList.Contains("骨密度"))
                                            {
                                                if (!"".Equals(qrCodeOneInfo.ItemNameList))
                                                {
                                                    qrCodeOneInfo.ItemNameList += "\n骨密度";
                                                }
                                                else
                                                {
                                                    qrCodeOneInfo.ItemNameList = "骨密度";
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Other items are added by name unless that name
                                            // already occurs anywhere in the list text. Because
                                            // this is a substring test, a name contained in an
                                            // earlier line is also left out.
                                            if (!qrCodeOneInfo.ItemNameList.Contains(itemName))
                                            {
                                                if (!"".Equals(qrCodeOneInfo.ItemNameList))
                                                {
                                                    qrCodeOneInfo.ItemNameList += "\n" + GlobalData.ItemListForID[itemid].Name;
                                                }
                                                else
                                                {
                                                    qrCodeOneInfo.ItemNameList = GlobalData.ItemListForID[itemid].Name;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            try
                            {
                                string studentPhotoPath = GlobalData.BatchPhotoPath + s.Id + ".jpg";
                                if (File.Exists(studentPhotoPath))
                                {
                                    qrCodeOneInfo.PersonalPhoto = "file:///" + studentPhotoPath;
                                }
                                else
                                {
                                    if (File.Exists(GlobalData.AppBaseDirectory + "person128x128.png"))
                                    {
                                        qrCodeOneInfo.PersonalPhoto = "file:///" + GlobalData.AppBaseDirectory + "person128x128.png";
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }

                            try
                            {
                                // Fields for the QR payload. 评分编号 is included only when not empty,
                                // and 出生日期 only when present, zero-padded as yyyy/MM/dd, for
                                // example 2005/03/07.
                                Dictionary<string, string> dic = new Dictionary<string, string>();
                                dic.Add("测试编号", s.Id);
                                dic.Add("姓名", s.Name);
                                dic.Add("性别", s.Sex);
                                if (!String.IsNullOrEmpty(s.GradeId))
                                {
                                    dic.Add("评分编号", s.GradeId);
                                }
                                if (s.Birthday != null)
                                {
                                    dic.Add("出生日期", ((DateTime)s.Birthday).ToString("yyyy/MM/dd"));
                                }
                                string jsonText = JsonStringAndObjectConverter.getJsonStringFromObject(dic);
                                // An empty JSON string produces no code image.
                                if (!String.IsNullOrEmpty(jsonText))
                                {
                                    if ("二维码".Equals(makeQRCodeOrBarCodeFlag))
                                    {
                                        // The image is saved in the cache folder as the ID plus
                                        // .png, and the QR code is 256 by 256 built from the JSON
                                        // text. The using block disposes the bitmap as soon as it
                                        // is saved.
                                        string qrCodeSavePath = GlobalData.AppBaseDirectory + "resources\\cacheFiles\\QRCodePictureCache\\" + s.Id + ".png";
                                        using (System.Drawing.Bitmap bm2d = MyZxingTool.encodeQRCode(jsonText, 256, 256))
                                        {
                                            MyZxingTool.saveImageToFile(bm2d, qrCodeSavePath, ImageFormat.Png);
                                        }

                                        // The link is set only if the file exists after the save,
                                        // so a failed save leaves TestIdQRCode unset.
                                        if (File.Exists(qrCodeSavePath))
                                        {
                                            qrCodeOneInfo.TestIdQRCode = "file:///" + qrCodeSavePath;
                                        }
                                    }
                                    else if ("条形码".Equals(makeQRCodeOrBarCodeFlag))
                                    {
                                        // The barcode encodes only the ID, at 256 by 128. It uses
                                        // the same path pattern as the QR code, so either kind
                                        // overwrites an earlier image for the same ID.
                                        string qrCodeSavePath = GlobalData.AppBaseDirectory + "resources\\cacheFiles\\QRCodePictureCache\\" + s.Id + ".png";
                                        using (System.Drawing.Bitmap bmBarCode = MyZxingTool.encodeBarCode(s.Id, 256, 128))
                                        {
                                            MyZxingTool.saveImageToFile(bmBarCode, qrCodeSavePath, ImageFormat.Png);
                                        }

                                        if (File.Exists(qrCodeSavePath))
                                        {
                                            qrCodeOneInfo.TestIdQRCode = "file:///" + qrCodeSavePath;
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }                
            }
        }

        /// <summary>
        /// Runs on the UI thread. Reports tagged 制作条码图片 set the bar from the percentage and the
        /// text from the message.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            List<object> mList = (List<object>)e.UserState;

            if (("制作条码图片").Equals(mList.ElementAt(0)))
            {
                int progressPercentage = e.ProgressPercentage;
                string dynamicMessage = (string)mList.ElementAt(1);

                dynamicLoadingPB1.ProgressBarValue = progressPercentage;
                dynamicLoadingPB1.DynamicText = dynamicMessage;
            }
        }

        /// <summary>
        /// Every outcome disposes and closes the form, which ends the ShowDialog call in
        /// startMakeQRCode. No DialogResult is set here, and exceptions inside DoWork's try never
        /// reach the error branch.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if ((e.Cancelled == true))
            {
                this.Dispose();
                this.Close();
            }
            else if (!(e.Error == null))
            {
                this.Dispose();
                this.Close();
            }
            else
            {
                this.Dispose();
                this.Close();
            }
        }
    }
}
