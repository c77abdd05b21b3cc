/*
 * Builds an editable form for one person record passed in, copies the edited values back into that
 * record, stores it, and recomputes its scores. The constructor loads the group and
 * extension-field definitions from the login database. initDisplayInterface then grows
 * tableLayoutPanel6 and fills it with label and text-box pairs, naming each text box after its
 * field key. getStudentsFromTableLayoutPanel6 later finds those boxes by name, validates them and
 * writes into oneStudent. myButton1_Click saves and grades the record, then calls
 * refStudentInfoToTableLayoutPanel6 to show the results. Building, reading and refreshing all
 * depend on the same control names, so a key renamed in one place must be renamed in all three.
 */
using com.eldenix.www.biz;
using com.eldenix.www.controls.customControl;
using com.eldenix.www.controls.customControl.seriesButtons;
using com.eldenix.www.controls.expandControl;
using com.eldenix.www.controls.userContrl;
using com.eldenix.www.dao;
using com.eldenix.www.entity;
using com.eldenix.www.forms.dialog;
using com.eldenix.www.resources.getTools;
using com.eldenix.www.tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace com.eldenix.www.forms.testDataTabEvent
{
    public partial class UpdateOnePersonalInfo : MyFormBase
    {

        /// <summary>
        /// Group definitions loaded in the constructor, or null if the connection could not be
        /// opened. The dictionary key becomes the text-box name, and Value.Label becomes the
        /// caption. Each entry takes one half of a grid row, so groups are laid out two per row.
        /// </summary>
        private Dictionary<string, Groupnames> dynamicGroups;
        /// <summary>
        /// Extension-field definitions keyed by field name, or null without a connection. Only the
        /// keys "expand1" to "expand5" are mapped to oneStudent properties. Any other key still
        /// gets a caption in initDisplayInterface but no text box, so reading and refreshing find
        /// nothing for it.
        /// </summary>
        private Dictionary<string, Expandlabel> expandlabelEnList;
        /// <summary>
        /// Path of a photo picked in pictureBox2_Click. It stays null until the user picks one, and
        /// a non-empty value makes myButton1_Click copy the file into the batch photo folder.
        /// </summary>
        private string personPhotoPath;
        /// <summary>
        /// The record being edited, changed in place. getStudentsFromTableLayoutPanel6 assigns
        /// fields one at a time and returns at the first invalid one. A failed validation can
        /// therefore leave earlier fields already overwritten in this object, although nothing is
        /// saved.
        /// </summary>
        private Students oneStudent;
        /// <summary>
        /// The order matters: InitializeComponent must create tableLayoutPanel6 before
        /// initDisplayInterface adds rows to it. Both definition dictionaries must also be loaded
        /// first, because the number of rows added depends on their counts.
        /// </summary>
        public UpdateOnePersonalInfo(Students oneStudent)
        {
            InitializeComponent();
            this.oneStudent = oneStudent;
            // If no connection is returned, both dictionaries stay null. The form then shows only
            // the fixed fields and the test items, and every later loop over groups or extension
            // fields is skipped.
            OleDbConnection conn = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
            if (conn != null)
            {
                // Both dictionaries are read over this one connection, which is closed right after
                // the second read.
                dynamicGroups = DynamicGroups.getDynamicGroupsForName(true, conn);
                expandlabelEnList = ExpandlabelEnList.getExpandlabelEnListForExpand(true, conn);
                AccessOperateTool.closeConnection(conn);
            }
            // Runs only after the definitions are loaded, since it sizes and fills the grid from
            // them and from oneStudent.
            initDisplayInterface();
        }
        /// <summary>
        /// Lays out tableLayoutPanel6 as a six-column grid with rows in this order: dynamic groups
        /// two per row, nine fixed rows, extension fields two per row, source, address and the two
        /// total scores, then test items three per row. rowIndex is advanced each time a new row
        /// starts, so the order of the blocks below decides each field's row. Any change to the row
        /// counts above must keep matching this placement.
        /// </summary>
        private void initDisplayInterface()
        {
            //显示人员头像
            if (File.Exists(GlobalData.BatchPhotoPath + oneStudent.Id + ".jpg"))
            {
                // The photo is looked up as BatchPhotoPath + Id + ".jpg". For example, Id "A01"
                // gives BatchPhotoPath + "A01.jpg". If the file does not exist, the designer's
                // default person image stays. Image.FromFile keeps the file open while the image
                // is in use, which is why pictureBox2_Click disposes the image before replacing
                // it.
                pictureBox2.Image = Image.FromFile(GlobalData.BatchPhotoPath + oneStudent.Id + ".jpg");
            }
            // Counts only the rows needed beyond the designer's nine. Those nine cover the fixed
            // rows: id/name, sex/gradeId, nation/birthday, idCard/remark, testTime/testAddress,
            // telephone/mailbox, source, address and the two score totals.
            int totalRowNum = 0;
            //计算动态分组列表TableLayoutPanel行数
            if (dynamicGroups != null && dynamicGroups.Count > 0)
            {
                // Rounds up count/2 because two groups share a row. For example, 5 groups give 5/2
                // = 2 with a remainder, so 3 rows, and 4 groups give exactly 2 rows.
                if (dynamicGroups.Count % 2 > 0)
                {
                    totalRowNum = totalRowNum + dynamicGroups.Count / 2 + 1;
                }
                else
                {
                    totalRowNum = totalRowNum + dynamicGroups.Count / 2;
                }
            }
            //计算扩展字段列表TableLayoutPanel行数
            if (expandlabelEnList != null && expandlabelEnList.Count > 0)
            {
                // Same rounding up for extension fields, two per row. For example, 3 fields need 2
                // rows.
                if (expandlabelEnList.Count % 2 > 0)
                {
                    totalRowNum = totalRowNum + expandlabelEnList.Count / 2 + 1;
                }
                else
                {
                    totalRowNum = totalRowNum + expandlabelEnList.Count / 2;
                }
            }
            //计算项目列表TableLayoutPanel行数
            if (oneStudent != null && oneStudent.Itemtemplets != null && oneStudent.Itemtemplets.Count > 0)
            {
                // Items sit three per row, so the count is rounded up over 3. For example, 7 items
                // give 7/3 = 2 plus 1, so 3 rows, and 6 items give 2 rows.
                if (oneStudent.Itemtemplets.Count % 3 > 0)
                {
                    totalRowNum = totalRowNum + oneStudent.Itemtemplets.Count / 3 + 1;
                }
                else
                {
                    totalRowNum = totalRowNum + oneStudent.Itemtemplets.Count / 3;
                }
            }
            //动态添加Row
            if (totalRowNum > 0)
            {
                // Raises RowCount and adds one 30-pixel absolute style for each extra row,
                // matching the designer rows. tableLayoutPanel6 is AutoSize and docked to the top
                // inside the auto-scrolling panel1, so a tall grid scrolls instead of being
                // squeezed.
                tableLayoutPanel6.RowCount += totalRowNum;
                for (int i = 0; i < totalRowNum; i++)
                {
                    tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Absolute, 30));
                }
            }

            // Starts at -1 so that the first "new row" step below lands on row 0.
            int rowIndex = -1;
            //动态添加多个分组
            if (dynamicGroups != null && dynamicGroups.Count > 0)
            {
                // Cycles through 1, 2, 1, 2 and so on. Slot 1 opens a new row and uses caption
                // column 0 and box column 1. Slot 2 reuses that row with caption column 3 and box
                // column 4. Boxes span two columns, so they fill columns 1-2 and 4-5.
                int tmpIndex = 0;
                foreach (KeyValuePair<string, Groupnames> kvp in dynamicGroups)
                {
                    string text = "";
                    // Groups the person has no value for are shown with an empty box.
                    if (oneStudent.DynamicGroups.ContainsKey(kvp.Key))
                    {
                        text = oneStudent.DynamicGroups[kvp.Key];
                    }
                    tmpIndex = tmpIndex + 1;
                    if (tmpIndex > 2)
                    {
                        tmpIndex = 1;
                    }
                    if (tmpIndex == 1)
                    {
                        rowIndex = rowIndex + 1;
                        // The group's dictionary key becomes the box's Name. The reading and
                        // refreshing methods look boxes up by Value.GroupName instead, so they
                        // find one only when that name matches the key.
                        addLabelToTableLayoutPanel6(kvp.Value.Label, 0, rowIndex);
                        addMyTextBoxToTableLayoutPanel6(kvp.Key, "", text, 1, rowIndex);
                    }
                    else if (tmpIndex == 2)
                    {
                        // Second group of the pair goes on the same row that slot 1 opened.
                        addLabelToTableLayoutPanel6(kvp.Value.Label, 3, rowIndex);
                        addMyTextBoxToTableLayoutPanel6(kvp.Key, "", text, 4, rowIndex);
                    }
                }
            }

            // Fixed fields always start on a new row. With an odd group count, the last group row
            // keeps its right half empty.
            rowIndex = rowIndex + 1;
            addLabelToTableLayoutPanel6("测试编号", 0, rowIndex);
            // The Name "id" makes addMyTextBoxToTableLayoutPanel6 mark this box read-only, so the
            // identifier can be shown but not edited.
            addMyTextBoxToTableLayoutPanel6("id", "", oneStudent.Id, 1, rowIndex);
            addLabelToTableLayoutPanel6("姓名", 3, rowIndex);
            addMyTextBoxToTableLayoutPanel6("name", "", oneStudent.Name, 4, rowIndex);

            rowIndex = rowIndex + 1;
            addLabelToTableLayoutPanel6("性别", 0, rowIndex);
            // The watermark hint lists the only two values getStudentsFromTableLayoutPanel6
            // accepts for sex; anything else is rejected on save.
            addMyTextBoxToTableLayoutPanel6("sex", "只能为‘男’或‘女’", oneStudent.Sex, 1, rowIndex);
            addLabelToTableLayoutPanel6("评分编号", 3, rowIndex);
            addMyTextBoxToTableLayoutPanel6("gradeId", "", oneStudent.GradeId, 4, rowIndex);

            rowIndex = rowIndex + 1;
            addLabelToTableLayoutPanel6("民族", 0, rowIndex);
            addMyTextBoxToTableLayoutPanel6("nation", "", oneStudent.Nation, 1, rowIndex);
            addLabelToTableLayoutPanel6("出生日期", 3, rowIndex);
            // Formats as yyyy/MM/dd, which DateTime.Parse reads back on save. A missing birthday
            // passes null, so only the watermark shows.
            if (oneStudent.Birthday.HasValue)
            {
                // For example, a birthday of 20 February 2020 is shown as "2020/02/20".
                addMyTextBoxToTableLayoutPanel6("birthday", "格式：2020/2/20", oneStudent.Birthday.Value.ToString("yyyy/MM/dd"), 4, rowIndex);
            }
            else
            {
                addMyTextBoxToTableLayoutPanel6("birthday", "格式：2020/2/20", null, 4, rowIndex);
            }

            rowIndex = rowIndex + 1;
            addLabelToTableLayoutPanel6("身份证号", 0, rowIndex);
            addMyTextBoxToTableLayoutPanel6("idCard", "", oneStudent.IdCard, 1, rowIndex);
            addLabelToTableLayoutPanel6("备注", 3, rowIndex);
            addMyTextBoxToTableLayoutPanel6("remark", "", oneStudent.Remark, 4, rowIndex);

            rowIndex = rowIndex + 1;
            addLabelToTableLayoutPanel6("预测时间", 0, rowIndex);
            if (oneStudent.TestTime.HasValue)
            {
                // Formats as yyyy/MM/dd HH:mm:ss, in 24-hour time, so the value parses back on
                // save. For example, a time of 8:20:20 in the evening appears as "2020/02/20
                // 20:20:20".
                addMyTextBoxToTableLayoutPanel6("testTime", "格式：2020/2/20 20:20:20", oneStudent.TestTime.Value.ToString("yyyy/MM/dd HH:mm:ss"), 1, rowIndex);
            }
            else
            {
                addMyTextBoxToTableLayoutPanel6("testTime", "格式：2020/2/20 20:20:20", null, 1, rowIndex);
            }
            addLabelToTableLayoutPanel6("预测地点", 3, rowIndex);
            addMyTextBoxToTableLayoutPanel6("testAddress", "", oneStudent.TestAddress, 4, rowIndex);

            rowIndex = rowIndex + 1;
            addLabelToTableLayoutPanel6("电话号码", 0, rowIndex);
            addMyTextBoxToTableLayoutPanel6("telephoneNumber", "", oneStudent.TelephoneNumber, 1, rowIndex);
            addLabelToTableLayoutPanel6("邮箱", 3, rowIndex);
            addMyTextBoxToTableLayoutPanel6("mailbox", "", oneStudent.Mailbox, 4, rowIndex);

            // Extension fields use the same two-per-row cycle as the groups, placed after the
            // fixed rows.
            if (expandlabelEnList != null && expandlabelEnList.Count > 0)
            {
                int tmpIndex = 0;
                foreach (KeyValuePair<string, Expandlabel> kvp in expandlabelEnList)
                {
                    tmpIndex = tmpIndex + 1;
                    if (tmpIndex > 2)
                    {
                        tmpIndex = 1;
                    }
                    if (tmpIndex == 1)
                    {
                        rowIndex = rowIndex + 1;
                        // The caption comes from the definition's Name, while the box's Name is
                        // the key, for example "expand3". Reading and refreshing use that key to
                        // find the box.
                        addLabelToTableLayoutPanel6(kvp.Value.Name, 0, rowIndex);
                        // Chooses which of the five fixed oneStudent properties to show. A key
                        // outside expand1 to expand5 adds no box, so its caption stands alone.
                        if ("expand1".Equals(kvp.Key))
                        {
                            addMyTextBoxToTableLayoutPanel6(kvp.Key, "", oneStudent.Expand1, 1, rowIndex);
                        }
                        else if ("expand2".Equals(kvp.Key))
                        {
                            addMyTextBoxToTableLayoutPanel6(kvp.Key, "", oneStudent.Expand2, 1, rowIndex);
                        }
                        else if ("expand3".Equals(kvp.Key))
                        {
                            addMyTextBoxToTableLayoutPanel6(kvp.Key, "", oneStudent.Expand3, 1, rowIndex);
                        }
                        else if ("expand4".Equals(kvp.Key))
                        {
                            addMyTextBoxToTableLayoutPanel6(kvp.Key, "", oneStudent.Expand4, 1, rowIndex);
                        }
                        else if ("expand5".Equals(kvp.Key))
                        {
                            addMyTextBoxToTableLayoutPanel6(kvp.Key, "", oneStudent.Expand5, 1, rowIndex);
                        }
                    }
                    else if (tmpIndex == 2)
                    {
                        // Second field of the pair, in caption column 3 and box column 4 of the
                        // same row.
                        addLabelToTableLayoutPanel6(kvp.Value.Name, 3, rowIndex);
                        if ("expand1".Equals(kvp.Key))
                        {
                            addMyTextBoxToTableLayoutPanel6(kvp.Key, "", oneStudent.Expand1, 4, rowIndex);
                        }
                        else if ("expand2".Equals(kvp.Key))
                        {
                            addMyTextBoxToTableLayoutPanel6(kvp.Key, "", oneStudent.Expand2, 4, rowIndex);
                        }
                        else if ("expand3".Equals(kvp.Key))
                        {
                            addMyTextBoxToTableLayoutPanel6(kvp.Key, "", oneStudent.Expand3, 4, rowIndex);
                        }
                        else if ("expand4".Equals(kvp.Key))
                        {
                            addMyTextBoxToTableLayoutPanel6(kvp.Key, "", oneStudent.Expand4, 4, rowIndex);
                        }
                        else if ("expand5".Equals(kvp.Key))
                        {
                            addMyTextBoxToTableLayoutPanel6(kvp.Key, "", oneStudent.Expand5, 4, rowIndex);
                        }
                    }
                }
            }

            // Source and address each take a full row. Their box starts in column 1 and spans five
            // columns, reaching the right edge.
            rowIndex = rowIndex + 1;
            addLabelToTableLayoutPanel6("来源", 0, rowIndex);
            addLengthMyTextBoxToTableLayoutPanel6("source", "", oneStudent.Source, 1, rowIndex);

            rowIndex = rowIndex + 1;
            addLabelToTableLayoutPanel6("家庭住址", 0, rowIndex);
            addLengthMyTextBoxToTableLayoutPanel6("address", "", oneStudent.Address, 1, rowIndex);

            // The total and the composite scores share one row and are read-only by name.
            rowIndex = rowIndex + 1;
            addLabelToTableLayoutPanel6("总成绩", 0, rowIndex);
            string tmpText = "";
            if (oneStudent.SumScore.HasValue)
            {
                // For example, a SumScore of 85 with a SumRank of "B" shows as "85分（B）". With no
                // score the text stays empty and any rank is ignored.
                tmpText = oneStudent.SumScore.ToString() + "分";
                if (!String.IsNullOrEmpty(oneStudent.SumRank))
                {
                    tmpText = tmpText + "（" + oneStudent.SumRank + "）";
                }
            }
            addMyTextBoxToTableLayoutPanel6("sumScore", "", tmpText, 1, rowIndex);
            addLabelToTableLayoutPanel6("综合成绩", 3, rowIndex);
            tmpText = "";
            if (oneStudent.Synthesize.HasValue)
            {
                tmpText = oneStudent.Synthesize.ToString() + "分";
                if (!String.IsNullOrEmpty(oneStudent.SyRank))
                {
                    tmpText = tmpText + "（" + oneStudent.SyRank + "）";
                }
            }
            addMyTextBoxToTableLayoutPanel6("synthesize", "", tmpText, 4, rowIndex);

            // Test items are placed three per row: captions in columns 0, 2 and 4, boxes in
            // columns 1, 3 and 5. These boxes do not span columns.
            if (oneStudent.Itemtemplets != null && oneStudent.Itemtemplets.Count > 0)
            {
                int tmpIndex = 0;
                foreach (KeyValuePair<int?, Itemtemplet> kvp in oneStudent.Itemtemplets)
                {
                    int? itemId = kvp.Key;
                    Itemtemplet itemtemplet = kvp.Value;
                    // Each item's name and unit come from the global item table, keyed by the same
                    // id as the person's item map.
                    string itemName = GlobalData.ItemListForID[itemId].Name;
                    string unit = GlobalData.ItemListForID[itemId].Unit;
                    tmpIndex = tmpIndex + 1;
                    // Cycles through 1, 2, 3. Only slot 1 opens a new row, so the third item of
                    // each row shares it with the first two.
                    if (tmpIndex > 3)
                    {
                        tmpIndex = 1;
                    }
                    if (tmpIndex == 1)
                    {
                        rowIndex = rowIndex + 1;
                        if (!String.IsNullOrEmpty(unit))
                        {
                            // The unit is added to the caption in ASCII parentheses, for example a
                            // name and a unit give "name(unit)". Items with no unit show the name
                            // alone.
                            addLabelToTableLayoutPanel6(itemName + "(" + unit + ")", 0, rowIndex);
                        }
                        else
                        {
                            addLabelToTableLayoutPanel6(itemName, 0, rowIndex);
                        }
                        // Shows the formatted score and, only if that text is non-empty and a
                        // grade exists, appends " （grade分" plus "，rank" when a rank is present,
                        // then "）". getStudentsFromTableLayoutPanel6 cuts the text at the first
                        // full-width "（", so this suffix is dropped again when reading.
                        tmpText = GlobalData.getStringFromFloatScore(itemName, unit, itemtemplet.Score);
                        if (!String.IsNullOrEmpty(tmpText))
                        {
                            if (itemtemplet.Grade.HasValue)
                            {
                                tmpText = tmpText + " （" + itemtemplet.Grade.ToString() + "分";
                                if (!String.IsNullOrEmpty(itemtemplet.Rank))
                                {
                                    tmpText = tmpText + "，" + itemtemplet.Rank + "）";
                                }
                                else
                                {
                                    tmpText = tmpText + "）";
                                }
                            }
                        }
                        // Named "itemTemplet" followed by the item id, for example
                        // "itemTemplet12". addMyTextBoxToTableLayoutPanel6R uses this name to
                        // decide read-only status, and the read and refresh loops use it to find
                        // the box.
                        addMyTextBoxToTableLayoutPanel6R("itemTemplet"+itemId, "", tmpText, 1, rowIndex);
                    }
                    else if (tmpIndex == 2)
                    {
                        if (!String.IsNullOrEmpty(unit))
                        {
                            addLabelToTableLayoutPanel6(itemName + "(" + unit + ")", 2, rowIndex);
                        }
                        else
                        {
                            addLabelToTableLayoutPanel6(itemName, 2, rowIndex);
                        }
                        // Same text building as slot 1; only the columns differ.
                        tmpText = GlobalData.getStringFromFloatScore(itemName, unit, itemtemplet.Score);
                        if (!String.IsNullOrEmpty(tmpText))
                        {
                            if (itemtemplet.Grade.HasValue)
                            {
                                tmpText = tmpText + " （" + itemtemplet.Grade.ToString() + "分";
                                if (!String.IsNullOrEmpty(itemtemplet.Rank))
                                {
                                    tmpText = tmpText + "，" + itemtemplet.Rank + "）";
                                }
                                else
                                {
                                    tmpText = tmpText + "）";
                                }
                            }
                        }
                        // Middle item of the row goes in box column 3.
                        addMyTextBoxToTableLayoutPanel6R("itemTemplet" + itemId, "", tmpText, 3, rowIndex);
                    }
                    else if (tmpIndex == 3)
                    {
                        if (!String.IsNullOrEmpty(unit))
                        {
                            addLabelToTableLayoutPanel6(itemName + "(" + unit + ")", 4, rowIndex);
                        }
                        else
                        {
                            addLabelToTableLayoutPanel6(itemName, 4, rowIndex);
                        }
                        // Same text building for the third slot of the row.
                        tmpText = GlobalData.getStringFromFloatScore(itemName, unit, itemtemplet.Score);
                        if (!String.IsNullOrEmpty(tmpText))
                        {
                            if (itemtemplet.Grade.HasValue)
                            {
                                tmpText = tmpText + " （" + itemtemplet.Grade.ToString() + "分";
                                if (!String.IsNullOrEmpty(itemtemplet.Rank))
                                {
                                    tmpText = tmpText + "，" + itemtemplet.Rank + "）";
                                }
                                else
                                {
                                    tmpText = tmpText + "）";
                                }
                            }
                        }
                        // Third item of the row goes in box column 5, the last column of the grid.
                        addMyTextBoxToTableLayoutPanel6R("itemTemplet" + itemId, "", tmpText, 5, rowIndex);
                    }
                }
            }
        }
        /// <summary>
        /// Adds a caption with a full-width colon appended. It is anchored right so the text sits
        /// against the box in the next column.
        /// </summary>
        private void addLabelToTableLayoutPanel6(string labelText, int column, int row)
        {
            Label label1 = new Label();
            label1.Anchor = AnchorStyles.Right;
            label1.AutoSize = true;
            label1.Text = labelText + "：";
            // Controls.Add with a column and row places the caption in that exact cell, not the
            // next free one.
            tableLayoutPanel6.Controls.Add(label1, column, row);
        }
        /// <summary>
        /// Creates a styled MyTextBox, sets its Name to the field key so Find can locate it, sets
        /// its Text, and places it across two columns. The names "id", "sumScore" and "synthesize"
        /// are made read-only here, so those values are shown but not edited.
        /// </summary>
        private void addMyTextBoxToTableLayoutPanel6(string controlName, string waterText, string text, int column, int row)
        {
            MyTextBox textBox1 = new MyTextBox();
            textBox1.AcceptsReturn = false;
            textBox1.AcceptsTab = false;
            textBox1.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
            textBox1.AutoCompleteMode = AutoCompleteMode.None;
            textBox1.AutoCompleteSource = AutoCompleteSource.None;
            textBox1.BackColor = System.Drawing.Color.Transparent;
            textBox1.CharacterCasing = CharacterCasing.Normal;
            // The icon and border images are loaded again for every box the method creates.
            textBox1.DownIcon = AssemblyHelper.GetImage("resources.textBox.downIcon.png");
            textBox1.IconIsButton = false;
            textBox1.IconText = null;
            textBox1.Lines = new string[0];
            textBox1.MaxLength = 32767;
            textBox1.MinimumSize = new System.Drawing.Size(61, 20);
            textBox1.MoveBorderImage = AssemblyHelper.GetImage("resources.textBox.move.png");
            textBox1.MoveIcon = AssemblyHelper.GetImage("resources.textBox.moveIcon.png");
            textBox1.Multiline = false;
            textBox1.MyFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            textBox1.MyForeColor = SystemColors.WindowText;
            textBox1.MySize = new Size(186, 20);
            textBox1.Name = controlName;
            textBox1.NormalBorderImage = AssemblyHelper.GetImage("resources.textBox.normal.png");
            textBox1.NormalIcon = AssemblyHelper.GetImage("resources.textBox.normalIcon.png");
            textBox1.PasswordChar = '\0';
            textBox1.ReadOnly = false;
            textBox1.ScrollBars = ScrollBars.None;
            textBox1.ShortcutsEnabled = true;
            textBox1.Size = new Size(186, 20);
            textBox1.TextAlign = HorizontalAlignment.Left;
            textBox1.UseSystemPasswordChar = false;
            textBox1.WaterColor = System.Drawing.Color.DarkGray;
            // An empty waterText means no hint is shown; birthday and test time pass a format
            // example.
            textBox1.WaterText = waterText;
            // Text may be null, for example an unset birthday, which leaves the box empty.
            textBox1.Text = text;
            textBox1.WordWrap = true;
            // Read-only status is decided by comparing the Name only. A new field that must not be
            // edited has to be added to this list.
            if ("id".Equals(controlName) || "sumScore".Equals(controlName) || "synthesize".Equals(controlName))
            {
                textBox1.ReadOnly = true;
            }
            // The span is set before the control is added; the grid applies it when the control is
            // placed at the given column and row.
            tableLayoutPanel6.SetColumnSpan(textBox1, 2);
            tableLayoutPanel6.Controls.Add(textBox1, column, row);
        }
        /// <summary>
        /// Same styling as addMyTextBoxToTableLayoutPanel6, but for item scores, so it uses one
        /// column and no span. Boxes whose Name is "itemTemplet" plus one of five GlobalData item
        /// ids are made read-only. Every other item box stays editable.
        /// </summary>
        private void addMyTextBoxToTableLayoutPanel6R(string controlName, string waterText, string text, int column, int row)
        {
            MyTextBox textBox1 = new MyTextBox();
            textBox1.AcceptsReturn = false;
            textBox1.AcceptsTab = false;
            textBox1.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
            textBox1.AutoCompleteMode = AutoCompleteMode.None;
            textBox1.AutoCompleteSource = AutoCompleteSource.None;
            textBox1.BackColor = System.Drawing.Color.Transparent;
            textBox1.CharacterCasing = CharacterCasing.Normal;
            textBox1.DownIcon = AssemblyHelper.GetImage("resources.textBox.downIcon.png");
            textBox1.IconIsButton = false;
            textBox1.IconText = null;
            textBox1.Lines = new string[0];
            textBox1.MaxLength = 32767;
            textBox1.MinimumSize = new System.Drawing.Size(61, 20);
            textBox1.MoveBorderImage = AssemblyHelper.GetImage("resources.textBox.move.png");
            textBox1.MoveIcon = AssemblyHelper.GetImage("resources.textBox.moveIcon.png");
            textBox1.Multiline = false;
            textBox1.MyFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            textBox1.MyForeColor = SystemColors.WindowText;
            textBox1.MySize = new Size(186, 20);
            textBox1.Name = controlName;
            textBox1.NormalBorderImage = AssemblyHelper.GetImage("resources.textBox.normal.png");
            textBox1.NormalIcon = AssemblyHelper.GetImage("resources.textBox.normalIcon.png");
            textBox1.PasswordChar = '\0';
            textBox1.ReadOnly = false;
            textBox1.ScrollBars = ScrollBars.None;
            textBox1.ShortcutsEnabled = true;
            textBox1.Size = new Size(186, 20);
            textBox1.TextAlign = HorizontalAlignment.Left;
            textBox1.UseSystemPasswordChar = false;
            textBox1.WaterColor = System.Drawing.Color.DarkGray;
            textBox1.WaterText = waterText;
            textBox1.Text = text;
            textBox1.WordWrap = true;
            // Builds each candidate name the same way the caller builds control names,
            // "itemTemplet" plus the id, so the two must stay in the same format.
            if (("itemTemplet" + GlobalData.HeightWeightIndexItemID).Equals(controlName) || ("itemTemplet" + GlobalData.VitalCapacityWeightIndexItemID).Equals(controlName) || ("itemTemplet" + GlobalData.GripPowerWeightIndexItemID).Equals(controlName) || ("itemTemplet" + GlobalData.BackStrengthWeightIndexItemID).Equals(controlName) || ("itemTemplet" + GlobalData.BodyFatRateItemID).Equals(controlName))
            {
                textBox1.ReadOnly = true;
            }
            // Added without SetColumnSpan, so three items fit in one row.
            tableLayoutPanel6.Controls.Add(textBox1, column, row);
        }
        /// <summary>
        /// Same styling again, but the box spans five columns. It is used for source and address,
        /// which start in column 1 and reach column 5. It has no read-only rule.
        /// </summary>
        private void addLengthMyTextBoxToTableLayoutPanel6(string controlName, string waterText, string text, int column, int row)
        {
            MyTextBox textBox1 = new MyTextBox();
            textBox1.AcceptsReturn = false;
            textBox1.AcceptsTab = false;
            textBox1.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
            textBox1.AutoCompleteMode = AutoCompleteMode.None;
            textBox1.AutoCompleteSource = AutoCompleteSource.None;
            textBox1.BackColor = System.Drawing.Color.Transparent;
            textBox1.CharacterCasing = CharacterCasing.Normal;
            textBox1.DownIcon = AssemblyHelper.GetImage("resources.textBox.downIcon.png");
            textBox1.IconIsButton = false;
            textBox1.IconText = null;
            textBox1.Lines = new string[0];
            textBox1.MaxLength = 32767;
            textBox1.MinimumSize = new System.Drawing.Size(61, 20);
            textBox1.MoveBorderImage = AssemblyHelper.GetImage("resources.textBox.move.png");
            textBox1.MoveIcon = AssemblyHelper.GetImage("resources.textBox.moveIcon.png");
            textBox1.Multiline = false;
            textBox1.MyFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            textBox1.MyForeColor = SystemColors.WindowText;
            textBox1.MySize = new Size(186, 20);
            textBox1.Name = controlName;
            textBox1.NormalBorderImage = AssemblyHelper.GetImage("resources.textBox.normal.png");
            textBox1.NormalIcon = AssemblyHelper.GetImage("resources.textBox.normalIcon.png");
            textBox1.PasswordChar = '\0';
            textBox1.ReadOnly = false;
            textBox1.ScrollBars = ScrollBars.None;
            textBox1.ShortcutsEnabled = true;
            textBox1.Size = new Size(186, 20);
            textBox1.TextAlign = HorizontalAlignment.Left;
            textBox1.UseSystemPasswordChar = false;
            textBox1.WaterColor = System.Drawing.Color.DarkGray;
            textBox1.WaterText = waterText;
            textBox1.Text = text;
            textBox1.WordWrap = true;
            // Columns 1 to 5 give 1 + 5 = 6, exactly the grid's width, so this box must start in
            // column 1.
            tableLayoutPanel6.SetColumnSpan(textBox1, 5);
            tableLayoutPanel6.Controls.Add(textBox1, column, row);
        }
        /// <summary>
        /// Drives the custom title buttons. ButtonIndex 0 minimizes, 1 switches between maximized
        /// and normal, and 2 closes the form. For button 1, FunctionIndex records which action the
        /// next click will perform.
        /// </summary>
        private void minMaxCloseSeriesButtons1_ClickEvent(object sender, MinMaxCloseSeriesButtons.ClickEventArgs e)
        {
            if (e.ButtonIndex == 0)
            {
                this.WindowState = FormWindowState.Minimized;
            }
            else if (e.ButtonIndex == 1)
            {
                if (e.FunctionIndex == 0)
                {
                    // After maximizing, FunctionIndex is set to 1 on the clicked button item, so
                    // the next click restores.
                    this.WindowState = FormWindowState.Maximized;
                    (((MinMaxCloseSeriesButtons)sender).ButtonItems.ElementAt(e.ButtonIndex)).FunctionIndex = 1;
                }
                else if (e.FunctionIndex == 1)
                {
                    // Restoring sets FunctionIndex back to 0, so the next click maximizes again.
                    this.WindowState = FormWindowState.Normal;
                    (((MinMaxCloseSeriesButtons)sender).ButtonItems.ElementAt(e.ButtonIndex)).FunctionIndex = 0;
                }
            }
            else if (e.ButtonIndex == 2)
            {
                this.Close();
            }
        }
        /// <summary>
        /// Copies the grid's text into oneStudent and returns false at the first invalid value,
        /// after showing an alert. Blank or whitespace-only optional fields become null, and name
        /// and sex are required. Dates go through DateTime.Parse. Item scores lose their grade
        /// suffix, are converted, and must fall within the item's minimum and maximum. Read-only
        /// boxes are never read, so the id and totals are not overwritten here.
        /// </summary>
        private bool getStudentsFromTableLayoutPanel6()
        {
            //获取动态分组信息
            if (dynamicGroups != null && dynamicGroups.Count > 0)
            {
                foreach (KeyValuePair<string, Groupnames> kvp in dynamicGroups)
                {
                    // Searching with false looks only at direct children of tableLayoutPanel6,
                    // which is where every created box lives. A group with no matching box is
                    // skipped and its stored value stays as it was.
                    Control[] control = tableLayoutPanel6.Controls.Find(kvp.Value.GroupName, false);
                    if (control != null && control.Length > 0)
                    {
                        MyTextBox textBox = (MyTextBox)control[0];
                        // Checking the trimmed text as well makes whitespace-only input count as
                        // empty.
                        if (!String.IsNullOrEmpty(textBox.Text) && !String.IsNullOrEmpty(textBox.Text.Trim()))
                        {
                            if (oneStudent.DynamicGroups.ContainsKey(kvp.Value.GroupName))
                            {
                                oneStudent.DynamicGroups[kvp.Value.GroupName] = textBox.Text.Trim();
                            }
                            else
                            {
                                // Adds the group if the person did not have it yet, so every group
                                // with a box ends up as a key.
                                oneStudent.DynamicGroups.Add(kvp.Value.GroupName, textBox.Text.Trim());
                            }
                        }
                        else
                        {
                            if (oneStudent.DynamicGroups.ContainsKey(kvp.Value.GroupName))
                            {
                                // A cleared group is stored as a null value and the key is kept,
                                // not removed.
                                oneStudent.DynamicGroups[kvp.Value.GroupName] = null;
                            }
                            else
                            {
                                oneStudent.DynamicGroups.Add(kvp.Value.GroupName, null);
                            }
                        }
                    }
                }
            }
            //获取人员基本信息
            Control[] tmpControl = tableLayoutPanel6.Controls.Find("name", false);
            // If no "name" box is found the check is skipped. When it is found, an empty name
            // stops the save.
            if (tmpControl != null && tmpControl.Length > 0)
            {
                MyTextBox textBox = (MyTextBox)tmpControl[0];
                if (!String.IsNullOrEmpty(textBox.Text) && !String.IsNullOrEmpty(textBox.Text.Trim()))
                {
                    oneStudent.Name = textBox.Text.Trim();
                }
                else
                {
                    // Returning false here makes myButton1_Click skip saving. Group values changed
                    // above are already in oneStudent.
                    new Alert("对不起，姓名不能为空！").ShowDialog();
                    return false;
                }
            }
            tmpControl = tableLayoutPanel6.Controls.Find("sex", false);
            if (tmpControl != null && tmpControl.Length > 0)
            {
                MyTextBox textBox = (MyTextBox)tmpControl[0];
                if (!String.IsNullOrEmpty(textBox.Text) && !String.IsNullOrEmpty(textBox.Text.Trim()))
                {
                    // Only an exact match to one of the two accepted values, after trimming, is
                    // stored.
                    if ("男".Equals(textBox.Text.Trim()) || "女".Equals(textBox.Text.Trim()))
                    {
                        oneStudent.Sex = textBox.Text.Trim();
                    }
                    else
                    {
                        new Alert("对不起，性别只能为‘男’或‘女’！").ShowDialog();
                        return false;
                    }
                }
                else
                {
                    // Sex is required: a blank box also stops the save.
                    new Alert("对不起，性别不能为空！").ShowDialog();
                    return false;
                }
            }
            tmpControl = tableLayoutPanel6.Controls.Find("gradeId", false);
            if (tmpControl != null && tmpControl.Length > 0)
            {
                MyTextBox textBox = (MyTextBox)tmpControl[0];
                if (!String.IsNullOrEmpty(textBox.Text) && !String.IsNullOrEmpty(textBox.Text.Trim()))
                {
                    // gradeId is optional: a blank box clears it to null.
                    oneStudent.GradeId = textBox.Text.Trim();
                }
                else
                {
                    oneStudent.GradeId = null;
                }
            }
            tmpControl = tableLayoutPanel6.Controls.Find("nation", false);
            if (tmpControl != null && tmpControl.Length > 0)
            {
                MyTextBox textBox = (MyTextBox)tmpControl[0];
                if (!String.IsNullOrEmpty(textBox.Text) && !String.IsNullOrEmpty(textBox.Text.Trim()))
                {
                    oneStudent.Nation = textBox.Text.Trim();
                }
                else
                {
                    oneStudent.Nation = null;
                }
            }
            tmpControl = tableLayoutPanel6.Controls.Find("birthday", false);
            if (tmpControl != null && tmpControl.Length > 0)
            {
                MyTextBox textBox = (MyTextBox)tmpControl[0];
                if (!String.IsNullOrEmpty(textBox.Text) && !String.IsNullOrEmpty(textBox.Text.Trim()))
                {
                    try
                    {
                        // DateTime.Parse uses the current culture, so the displayed yyyy/MM/dd
                        // form is expected to parse. A value such as "2020/2/30" throws and ends
                        // in the alert.
                        oneStudent.Birthday = DateTime.Parse(textBox.Text.Trim());
                    }
                    catch (Exception)
                    {
                        // The parse exception is swallowed and replaced by an alert; no part of
                        // the date is kept.
                        new Alert("对不起，出生日期格式不合法！").ShowDialog();
                        return false;
                    }
                }
                else
                {
                    oneStudent.Birthday = null;
                }
            }
            tmpControl = tableLayoutPanel6.Controls.Find("idCard", false);
            if (tmpControl != null && tmpControl.Length > 0)
            {
                MyTextBox textBox = (MyTextBox)tmpControl[0];
                if (!String.IsNullOrEmpty(textBox.Text) && !String.IsNullOrEmpty(textBox.Text.Trim()))
                {
                    oneStudent.IdCard = textBox.Text.Trim();
                }
                else
                {
                    oneStudent.IdCard = null;
                }
            }
            tmpControl = tableLayoutPanel6.Controls.Find("remark", false);
            if (tmpControl != null && tmpControl.Length > 0)
            {
                MyTextBox textBox = (MyTextBox)tmpControl[0];
                if (!String.IsNullOrEmpty(textBox.Text) && !String.IsNullOrEmpty(textBox.Text.Trim()))
                {
                    oneStudent.Remark = textBox.Text.Trim();
                }
                else
                {
                    oneStudent.Remark = null;
                }
            }
            tmpControl = tableLayoutPanel6.Controls.Find("testTime", false);
            if (tmpControl != null && tmpControl.Length > 0)
            {
                MyTextBox textBox = (MyTextBox)tmpControl[0];
                if (!String.IsNullOrEmpty(textBox.Text) && !String.IsNullOrEmpty(textBox.Text.Trim()))
                {
                    try
                    {
                        // Same parsing for the test time. For example, "2020/2/20 20:20:20" gives
                        // that date at 20:20:20, and a date without a time gives midnight.
                        oneStudent.TestTime = DateTime.Parse(textBox.Text.Trim());
                    }
                    catch (Exception)
                    {
                        new Alert("对不起，预测时间格式不合法！").ShowDialog();
                        return false;
                    }
                }
                else
                {
                    oneStudent.TestTime = null;
                }
            }
            tmpControl = tableLayoutPanel6.Controls.Find("testAddress", false);
            if (tmpControl != null && tmpControl.Length > 0)
            {
                MyTextBox textBox = (MyTextBox)tmpControl[0];
                if (!String.IsNullOrEmpty(textBox.Text) && !String.IsNullOrEmpty(textBox.Text.Trim()))
                {
                    oneStudent.TestAddress = textBox.Text.Trim();
                }
                else
                {
                    oneStudent.TestAddress = null;
                }
            }
            tmpControl = tableLayoutPanel6.Controls.Find("telephoneNumber", false);
            if (tmpControl != null && tmpControl.Length > 0)
            {
                MyTextBox textBox = (MyTextBox)tmpControl[0];
                if (!String.IsNullOrEmpty(textBox.Text) && !String.IsNullOrEmpty(textBox.Text.Trim()))
                {
                    oneStudent.TelephoneNumber = textBox.Text.Trim();
                }
                else
                {
                    oneStudent.TelephoneNumber = null;
                }
            }
            tmpControl = tableLayoutPanel6.Controls.Find("mailbox", false);
            if (tmpControl != null && tmpControl.Length > 0)
            {
                MyTextBox textBox = (MyTextBox)tmpControl[0];
                if (!String.IsNullOrEmpty(textBox.Text) && !String.IsNullOrEmpty(textBox.Text.Trim()))
                {
                    oneStudent.Mailbox = textBox.Text.Trim();
                }
                else
                {
                    oneStudent.Mailbox = null;
                }
            }
            //获取扩展字段内容
            if (expandlabelEnList != null && expandlabelEnList.Count > 0)
            {
                foreach (KeyValuePair<string, Expandlabel> kvp in expandlabelEnList)
                {
                    // Extension boxes are found by the dictionary key, which is the Name they were
                    // created with.
                    Control[] control = tableLayoutPanel6.Controls.Find(kvp.Key, false);
                    if (control != null && control.Length > 0)
                    {
                        MyTextBox textBox = (MyTextBox)control[0];
                        // Starts as null so a blank box clears the matching Expand property.
                        string tmpText = null;
                        if (!String.IsNullOrEmpty(textBox.Text) && !String.IsNullOrEmpty(textBox.Text.Trim()))
                        {
                            tmpText = textBox.Text.Trim();
                        }
                        // Keys other than expand1 to expand5 change nothing.
                        if ("expand1".Equals(kvp.Key))
                        {
                            oneStudent.Expand1 = tmpText;
                        }
                        else if ("expand2".Equals(kvp.Key))
                        {
                            oneStudent.Expand2 = tmpText;
                        }
                        else if ("expand3".Equals(kvp.Key))
                        {
                            oneStudent.Expand3 = tmpText;
                        }
                        else if ("expand4".Equals(kvp.Key))
                        {
                            oneStudent.Expand4 = tmpText;
                        }
                        else if ("expand5".Equals(kvp.Key))
                        {
                            oneStudent.Expand5 = tmpText;
                        }
                    }
                }
            }
            // Source and address are optional and become null when blank.
            tmpControl = tableLayoutPanel6.Controls.Find("source", false);
            if (tmpControl != null && tmpControl.Length > 0)
            {
                MyTextBox textBox = (MyTextBox)tmpControl[0];
                if (!String.IsNullOrEmpty(textBox.Text) && !String.IsNullOrEmpty(textBox.Text.Trim()))
                {
                    oneStudent.Source = textBox.Text.Trim();
                }
                else
                {
                    oneStudent.Source = null;
                }
            }
            tmpControl = tableLayoutPanel6.Controls.Find("address", false);
            if (tmpControl != null && tmpControl.Length > 0)
            {
                MyTextBox textBox = (MyTextBox)tmpControl[0];
                if (!String.IsNullOrEmpty(textBox.Text) && !String.IsNullOrEmpty(textBox.Text.Trim()))
                {
                    oneStudent.Address = textBox.Text.Trim();
                }
                else
                {
                    oneStudent.Address = null;
                }
            }

            // Every item in the person's map is processed, in map order, and the method stops at
            // the first invalid score.
            if (oneStudent.Itemtemplets != null && oneStudent.Itemtemplets.Count > 0)
            {
                //获取项目值
                foreach (KeyValuePair<int?, Itemtemplet> kvp in oneStudent.Itemtemplets)
                {
                    int? itemId = kvp.Key;
                    Itemtemplet itemtemplet = kvp.Value;
                    // GradeFlag is set for each item before its box is read, even when the box is
                    // blank or missing.
                    itemtemplet.GradeFlag = "否";
                    string itemName = GlobalData.ItemListForID[itemId].Name;
                    string unit = GlobalData.ItemListForID[itemId].Unit;
                    Control[] control = tableLayoutPanel6.Controls.Find("itemTemplet" + itemId, false);
                    if (control != null && control.Length > 0)
                    {
                        MyTextBox textBox = (MyTextBox)control[0];
                        if (!String.IsNullOrEmpty(textBox.Text) && !String.IsNullOrEmpty(textBox.Text.Trim()))
                        {
                            string itemValue = textBox.Text.Trim();
                            // Drops the display suffix added when the text was shown. For example,
                            // "3'45\"0 （80分）" splits at "（" into "3'45\"0". An ASCII "(" is
                            // handled the same way when no full-width one is present.
                            if (itemValue.Contains("（"))
                            {
                                String[] itemValues = itemValue.Split('（');
                                if (itemValues != null && itemValues.Length > 0)
                                {
                                    itemValue = itemValues[0].Trim();
                                }
                            }
                            else if (itemValue.Contains("("))
                            {
                                String[] itemValues = itemValue.Split('(');
                                if (itemValues != null && itemValues.Length > 0)
                                {
                                    itemValue = itemValues[0].Trim();
                                }
                            }
                            // The conversion uses the item's name and unit. A null result means
                            // the text could not be read, which leads to the format alert below.
                            float? floatItemValue = GlobalData.getFloatScoreFromString(itemName, unit, itemValue);
                            if (floatItemValue.HasValue)
                            {
                                // Both bounds are inclusive. For example, with a range of 0 to
                                // 100, both 0 and 100 are accepted and 100.5 is rejected.
                                if (floatItemValue >= GlobalData.ItemListForID[itemId].MinValue && floatItemValue <= GlobalData.ItemListForID[itemId].MaxValue)
                                {
                                    itemtemplet.Score = floatItemValue;
                                }
                                else
                                {
                                    // The bounds are formatted the same way scores are shown, so
                                    // the message uses the item's own notation.
                                    String tmpMinStr = GlobalData.getStringFromFloatScore(itemName, unit, GlobalData.ItemListForID[itemId].MinValue);
                                    String tmpMaxStr = GlobalData.getStringFromFloatScore(itemName, unit, GlobalData.ItemListForID[itemId].MaxValue);
                                    new Alert("对不起，【"+itemName+"】项目的成绩值合法范围是："+tmpMinStr+" 到 "+tmpMaxStr+"！").ShowDialog();
                                    return false;
                                }
                            }
                            else
                            {
                                new Alert("对不起，【" + itemName + "】项目的成绩值格式不合法！单位为“分.秒”的项目格式为：3'45\"0，其他种类项目可以填写纯数值。").ShowDialog();
                                return false;
                            }
                        }
                        else
                        {
                            // A cleared item box removes its score, setting it to null.
                            itemtemplet.Score = null;
                        }
                    }
                }
            }
            // Reached only when every checked field passed.
            return true;
        }
        /// <summary>
        /// Writes oneStudent's current values back into the existing boxes without creating
        /// controls. After a save it shows values recomputed by grading, such as totals, composite
        /// score, item grades and ranks. Boxes that cannot be found are skipped.
        /// </summary>
        private void refStudentInfoToTableLayoutPanel6()
        {
            //展示动态分组信息
            if (dynamicGroups != null && dynamicGroups.Count > 0)
            {
                foreach (KeyValuePair<string, Groupnames> kvp in dynamicGroups)
                {
                    // Looks up each group box by GroupName, the same way the reading method does.
                    Control[] control = tableLayoutPanel6.Controls.Find(kvp.Value.GroupName, false);
                    if (control != null && control.Length > 0)
                    {
                        MyTextBox textBox = (MyTextBox)control[0];
                        if (oneStudent.DynamicGroups.ContainsKey(kvp.Value.GroupName))
                        {
                            textBox.Text = oneStudent.DynamicGroups[kvp.Value.GroupName];
                        }
                        else
                        {
                            // A group the person lacks is shown empty.
                            textBox.Text = null;
                        }
                    }
                }
            }
            //展示人员基本信息
           Control[] tmpControl = tableLayoutPanel6.Controls.Find("id", false);
            if (tmpControl != null && tmpControl.Length > 0)
            {
                MyTextBox textBox = (MyTextBox)tmpControl[0];
                textBox.Text = oneStudent.Id;
            }
            tmpControl = tableLayoutPanel6.Controls.Find("name", false);
            if (tmpControl != null && tmpControl.Length > 0)
            {
                MyTextBox textBox = (MyTextBox)tmpControl[0];
                textBox.Text = oneStudent.Name;
            }
            tmpControl = tableLayoutPanel6.Controls.Find("sex", false);
            if (tmpControl != null && tmpControl.Length > 0)
            {
                MyTextBox textBox = (MyTextBox)tmpControl[0];
                textBox.Text = oneStudent.Sex;
            }
            tmpControl = tableLayoutPanel6.Controls.Find("gradeId", false);
            if (tmpControl != null && tmpControl.Length > 0)
            {
                MyTextBox textBox = (MyTextBox)tmpControl[0];
                textBox.Text = oneStudent.GradeId;
            }
            tmpControl = tableLayoutPanel6.Controls.Find("nation", false);
            if (tmpControl != null && tmpControl.Length > 0)
            {
                MyTextBox textBox = (MyTextBox)tmpControl[0];
                textBox.Text = oneStudent.Nation;
            }
            tmpControl = tableLayoutPanel6.Controls.Find("birthday", false);
            if (tmpControl != null && tmpControl.Length > 0)
            {
                MyTextBox textBox = (MyTextBox)tmpControl[0];
                if (oneStudent.Birthday.HasValue)
                {
                    textBox.Text = oneStudent.Birthday.Value.ToString("yyyy/MM/dd");
                }
                else
                {
                    textBox.Text = null;
                    // The watermark is set again so the format hint shows while the box is empty.
                    textBox.WaterText = "格式：2020/2/20";
                }
            }
            tmpControl = tableLayoutPanel6.Controls.Find("idCard", false);
            if (tmpControl != null && tmpControl.Length > 0)
            {
                MyTextBox textBox = (MyTextBox)tmpControl[0];
                textBox.Text = oneStudent.IdCard;
            }
            tmpControl = tableLayoutPanel6.Controls.Find("remark", false);
            if (tmpControl != null && tmpControl.Length > 0)
            {
                MyTextBox textBox = (MyTextBox)tmpControl[0];
                textBox.Text = oneStudent.Remark;
            }
            tmpControl = tableLayoutPanel6.Controls.Find("testTime", false);
            if (tmpControl != null && tmpControl.Length > 0)
            {
                MyTextBox textBox = (MyTextBox)tmpControl[0];
                if (oneStudent.TestTime.HasValue)
                {
                    textBox.Text = oneStudent.TestTime.Value.ToString("yyyy/MM/dd HH:mm:ss");
                }
                else
                {
                    textBox.Text = null;
                    // Same treatment for an unset test time.
                    textBox.WaterText = "格式：2020/2/20 20:20:20";
                }
            }
            tmpControl = tableLayoutPanel6.Controls.Find("testAddress", false);
            if (tmpControl != null && tmpControl.Length > 0)
            {
                MyTextBox textBox = (MyTextBox)tmpControl[0];
                textBox.Text = oneStudent.TestAddress;
            }
            tmpControl = tableLayoutPanel6.Controls.Find("telephoneNumber", false);
            if (tmpControl != null && tmpControl.Length > 0)
            {
                MyTextBox textBox = (MyTextBox)tmpControl[0];
                textBox.Text = oneStudent.TelephoneNumber;
            }
            tmpControl = tableLayoutPanel6.Controls.Find("mailbox", false);
            if (tmpControl != null && tmpControl.Length > 0)
            {
                MyTextBox textBox = (MyTextBox)tmpControl[0];
                textBox.Text = oneStudent.Mailbox;
            }
            //展示扩展字段内容
            if (expandlabelEnList != null && expandlabelEnList.Count > 0)
            {
                foreach (KeyValuePair<string, Expandlabel> kvp in expandlabelEnList)
                {
                    // Extension boxes are refreshed by key, matching how they were named.
                    Control[] control = tableLayoutPanel6.Controls.Find(kvp.Key, false);
                    if (control != null && control.Length > 0)
                    {
                        MyTextBox textBox = (MyTextBox)control[0];
                        if ("expand1".Equals(kvp.Key))
                        {
                            textBox.Text = oneStudent.Expand1;
                        }
                        else if ("expand2".Equals(kvp.Key))
                        {
                            textBox.Text = oneStudent.Expand2;
                        }
                        else if ("expand3".Equals(kvp.Key))
                        {
                            textBox.Text = oneStudent.Expand3;
                        }
                        else if ("expand4".Equals(kvp.Key))
                        {
                            textBox.Text = oneStudent.Expand4;
                        }
                        else if ("expand5".Equals(kvp.Key))
                        {
                            textBox.Text = oneStudent.Expand5;
                        }
                    }
                }
            }
            tmpControl = tableLayoutPanel6.Controls.Find("source", false);
            if (tmpControl != null && tmpControl.Length > 0)
            {
                MyTextBox textBox = (MyTextBox)tmpControl[0];
                textBox.Text = oneStudent.Source;
            }
            tmpControl = tableLayoutPanel6.Controls.Find("address", false);
            if (tmpControl != null && tmpControl.Length > 0)
            {
                MyTextBox textBox = (MyTextBox)tmpControl[0];
                textBox.Text = oneStudent.Address;
            }
            tmpControl = tableLayoutPanel6.Controls.Find("sumScore", false);
            if (tmpControl != null && tmpControl.Length > 0)
            {
                MyTextBox textBox = (MyTextBox)tmpControl[0];
                String tmpStr = "";
                if (oneStudent.SumScore.HasValue)
                {
                    // Same format used when the grid was built, for example "85分（B）". It is
                    // rebuilt so a recomputed total or rank appears.
                    tmpStr = oneStudent.SumScore.ToString() + "分";
                    if (!String.IsNullOrEmpty(oneStudent.SumRank))
                    {
                        tmpStr = tmpStr + "（" + oneStudent.SumRank + "）";
                    }
                }
                textBox.Text = tmpStr;
            }
            tmpControl = tableLayoutPanel6.Controls.Find("synthesize", false);
            if (tmpControl != null && tmpControl.Length > 0)
            {
                MyTextBox textBox = (MyTextBox)tmpControl[0];
                String tmpStr = "";
                if (oneStudent.Synthesize.HasValue)
                {
                    // Composite score shown the same way, with SyRank in full-width parentheses
                    // when present.
                    tmpStr = oneStudent.Synthesize.ToString() + "分";
                    if (!String.IsNullOrEmpty(oneStudent.SyRank))
                    {
                        tmpStr = tmpStr + "（" + oneStudent.SyRank + "）";
                    }
                }
                textBox.Text = tmpStr;
            }
            
            if (oneStudent.Itemtemplets != null && oneStudent.Itemtemplets.Count > 0)
            {
                //展示项目值
                foreach (KeyValuePair<int?, Itemtemplet> kvp in oneStudent.Itemtemplets)
                {
                    int? itemId = kvp.Key;
                    Itemtemplet itemtemplet = kvp.Value;
                    string itemName = GlobalData.ItemListForID[itemId].Name;
                    string unit = GlobalData.ItemListForID[itemId].Unit;
                    Control[] control = tableLayoutPanel6.Controls.Find("itemTemplet" + itemId, false);
                    if (control != null && control.Length > 0)
                    {
                        MyTextBox textBox = (MyTextBox)control[0];
                        // Item text is rebuilt with the same score, grade and rank format used in
                        // initDisplayInterface, so saving again strips it the same way.
                        string tmpText = GlobalData.getStringFromFloatScore(itemName, unit, itemtemplet.Score);
                        if (!String.IsNullOrEmpty(tmpText))
                        {
                            if (itemtemplet.Grade.HasValue)
                            {
                                tmpText = tmpText + " （" + itemtemplet.Grade.ToString() + "分";
                                if (!String.IsNullOrEmpty(itemtemplet.Rank))
                                {
                                    tmpText = tmpText + "，" + itemtemplet.Rank + "）";
                                }
                                else
                                {
                                    tmpText = tmpText + "）";
                                }
                            }
                        }
                        textBox.Text = tmpText;
                    }
                }
            }
        }
        /// <summary>
        /// Saves only after getStudentsFromTableLayoutPanel6 succeeds, so nothing is opened or
        /// written for invalid input. The steps run in this order: copy any new photo, update the
        /// record, grade it, report, then refresh the grid. An exception in any step skips the rest
        /// and shows one error alert. Both connections are closed in every case.
        /// </summary>
        private void myButton1_Click(object sender, EventArgs e)
        {
            if (getStudentsFromTableLayoutPanel6())
            {
                // Grading uses both this global connection and the login connection; the update
                // uses only the login connection.
                OleDbConnection globalConn = AccessOperateTool.getConnection(GlobalData.GlobalDataBaseName);
                OleDbConnection conn = AccessOperateTool.getConnection(GlobalData.LoginDataBaseName);
                try
                {
                    //首先保存或复制人员照片
                    if (!String.IsNullOrEmpty(personPhotoPath))
                    {
                        // Overwrites any existing file. The destination keeps the picked file's
                        // extension, for example a picked "x.JPG" is saved as BatchPhotoPath + Id
                        // + ".JPG". The copy happens before the update, so it remains even if the
                        // update fails.
                        File.Copy(personPhotoPath, GlobalData.BatchPhotoPath + oneStudent.Id + Path.GetExtension(personPhotoPath), true);
                    }
                    // A new record holding only the Id is passed to updateStudents as its first
                    // argument, with the edited record as the second.
                    Students oldStudent = new Students();
                    oldStudent.Id = oneStudent.Id;
                    //更新人员到数据库
                    Dictionary<int?, Itemtemplet> tmpItemtemplets = oneStudent.Itemtemplets;
                    // The update call gets the record with its item map detached, and the map is
                    // put back before scoring, because GradeTool reads the item results from
                    // oneStudent. It is put back even when updateStudents throws.
                    oneStudent.Itemtemplets = null;
                    try
                    {
                        StudentsDao.updateStudents(oldStudent, oneStudent, true, conn);
                    }
                    finally
                    {
                        oneStudent.Itemtemplets = tmpItemtemplets;
                    }

                    //计算成绩
                    GradeTool.gradeAction(oneStudent, globalConn, conn);

                    // Reached only when the update and grading both finish without an exception.
                    new Alert("更新完成！").ShowDialog();
                    // Refreshes the grid so the values changed by grading appear in the read-only
                    // boxes.
                    refStudentInfoToTableLayoutPanel6();
                }
                catch (Exception)
                {
                    // Any failure from copying, updating or grading ends here. oneStudent keeps
                    // the edited values, and the grid is not refreshed.
                    new Alert("更新出错！").ShowDialog();
                }
                finally
                {
                    AccessOperateTool.closeConnection(globalConn);
                    AccessOperateTool.closeConnection(conn);
                }
            }
        }

        private void myButton2_Click(object sender, EventArgs e)
        {
            // Closes the form without saving; edits already copied into oneStudent by an earlier
            // failed validation remain in that object.
            this.Close();
        }

        /// <summary>
        /// Lets the user pick a photo and shows it at once, but the file is only copied into the
        /// photo folder when the record is saved. Cancelling the dialog changes nothing.
        /// </summary>
        private void pictureBox2_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                String tmpPhotoPath = openFileDialog1.FileName;
                //显示头像Image
                if (pictureBox2.Image != null)
                {
                    // The old image is disposed before it is replaced, which releases any file
                    // Image.FromFile was holding.
                    pictureBox2.Image.Dispose();
                    pictureBox2.Image = null;
                }
                // This image is loaded straight from the picked file, and that file stays in use
                // while it is shown.
                pictureBox2.Image = Image.FromFile(tmpPhotoPath);
                // Stored only after the image loads, so a file that fails to load does not change
                // the path that will be copied.
                this.personPhotoPath = tmpPhotoPath;
            }
        }
    }
}
