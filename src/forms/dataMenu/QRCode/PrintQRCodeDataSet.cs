/*
 * Builds a typed report table whose rows are DataTable1Row: NewRow, and so NewDataTable1Row,
 * creates rows through the NewRowFromBuilder override, and GetRowType reports that type. The
 * DataSet subclass puts no table into Tables itself, so a DataTable1DataTable appears there only
 * after it is added.
 */
using System;
using System.Data;

namespace com.eldenix.www.forms.dataMenu.QRCode
{
    /// <summary>
    /// 条码报表的数据集：DataTable1 每行四张卡片（报表中的数据集名为 DataSet1）
    /// </summary>
    public class PrintQRCodeDataSet : DataSet
    {
        /// <summary>
        /// 序号列之后，每张卡片（01…04）各有六列
        /// </summary>
        public class DataTable1DataTable : DataTable
        {
            public DataTable1DataTable()
            {
                this.TableName = "DataTable1";
                // Columns run in this order: orderNumber at index 0, then card k's six columns at
                // 6(k-1)+1 through 6k, so card 02 spans indexes 7 to 12.
                this.Columns.Add("orderNumber", typeof(int));
                for (int k = 1; k <= 4; k++)
                {
                    // "00" pads k to two digits, so k = 3 gives names such as testerID03.
                    string slot = k.ToString("00");
                    this.Columns.Add("groupContent" + slot, typeof(string));
                    this.Columns.Add("testerID" + slot, typeof(string));
                    this.Columns.Add("nameAndSex" + slot, typeof(string));
                    this.Columns.Add("personalPhoto" + slot, typeof(string));
                    this.Columns.Add("testIdQRCode" + slot, typeof(string));
                    this.Columns.Add("itemNameList" + slot, typeof(string));
                }
            }

            public DataTable1Row NewDataTable1Row()
            {
                // The cast holds because NewRow builds every row through the NewRowFromBuilder
                // override below.
                return (DataTable1Row)this.NewRow();
            }

            public void AddDataTable1Row(DataTable1Row row)
            {
                this.Rows.Add(row);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new DataTable1Row(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(DataTable1Row);
            }
        }

        /// <summary>
        /// DataTable1 的一行，列值经索引器按列名读写
        /// </summary>
        public class DataTable1Row : DataRow
        {
            internal DataTable1Row(DataRowBuilder builder) : base(builder)
            {
            }
        }
    }
}
