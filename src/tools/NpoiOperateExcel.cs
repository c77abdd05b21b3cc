/*
 * Reads and writes rectangular string grids in binary .xls workbooks through NPOI's HSSF model,
 * either row-wise (each inner list is one row, left to right) or column-wise (each inner list is
 * one column, top to bottom). Every position parameter is 1-based as in Excel and is converted to
 * NPOI's 0-based indexes inside each method. The create methods build a fresh workbook and
 * overwrite the target file. The update methods load an existing file, patch one sheet in memory
 * and write it back to the same path, and the read methods turn cells into text through cellText.
 * rowReadAll and colReadAll call rowORcolAllCount twice to size the used area and then delegate to
 * the section readers, and failures reach callers only as false, -1 or null after a console
 * message.
 */
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.IO;


namespace com.eldenix.www.tools
{
    /// <summary>
    /// Holds no state: every method is static, opens its own file streams and closes them in a
    /// finally block, so methods can be called in any order and no file handle outlives a call.
    /// </summary>
    class NpoiOperateExcel
    {
        /// <summary>
        /// 行创建excel,自动创建文件
        /// </summary>
        /// <param name="data">要保存到文件的数据</param>
        /// <param name="save_address">文件保存地址</param>
        /// <param name="start_row">开始行号(这里默认给出值1相当于excel的第一行)</param>
        /// <param name="sart_column">开始列号(这里默认给出值1相当于excel的第一列或者A列)</param>
        /// <param name="worksheet_name">该数据要保存到工作薄名称(这里默认给出Sheet1作为工作薄名称)</param>
        /// <returns>返回一个布尔值成功为True失败为False</returns>
        public static bool rowCreate(List<List<string>> data, string save_address, int start_row, int sart_column, string worksheet_name)
        {
            // Declared outside the try so the finally block can close it; it stays null if the
            // guard fails or the FileStream constructor throws, and then there is nothing to
            // close.
            FileStream fs = null;
            try
            {
                // Null data, an empty path, or a start row or column below 1 return false before
                // anything is built or written; worksheet_name may be null or empty and then falls
                // back to Sheet1.
                if (data != null && (!string.IsNullOrEmpty(save_address)) && start_row > 0 && sart_column > 0)
                {
                    string sheetName = "Sheet1";
                    if (!string.IsNullOrEmpty(worksheet_name))
                    {
                        sheetName = worksheet_name;
                    }

                    // HSSFWorkbook produces the binary .xls format, which is why the path is made
                    // to end in .xls further down.
                    IWorkbook workbook = new HSSFWorkbook();
                    ISheet sheet = workbook.CreateSheet(sheetName);
                    // Two empty sheets are added after the data sheet, so the data sheet is the
                    // first one and sheet_number 1 addresses it in the update and read methods.
                    workbook.CreateSheet("Sheet2");
                    workbook.CreateSheet("Sheet3");

                    // Converts the 1-based row number to NPOI's 0-based index. With start_row 3
                    // and sart_column 2, the first string lands in B3 (row index 2, column index
                    // 1), the next string in C3, and the second inner list starts at B4.
                    int start_row_index = start_row - 1;
                    foreach (List<string> r in data)
                    {
                        // A new row is created for each inner list, and an empty inner list still
                        // advances the counter and leaves a blank row. An empty outer list writes
                        // a workbook whose sheets are all empty and still returns true.
                        IRow row = sheet.CreateRow(start_row_index);
                        // Reset for every row so each inner list starts in the same column.
                        int start_column_index = sart_column - 1;
                        foreach (String c in r)
                        {
                            ICell cell = row.CreateCell(start_column_index);
                            cell.SetCellValue(c);
                            start_column_index++;

                        }
                        start_row_index++;
                    }
                    // The extension is appended only when it is missing. "out" becomes "out.xls",
                    // while "out.xls" and "out.XLS" are left as they are.
                    if (!save_address.EndsWith(".xls", StringComparison.OrdinalIgnoreCase))
                    {
                        save_address = save_address + ".xls";
                    }
                    // FileMode.Create truncates an existing file at this path, so earlier content
                    // is replaced rather than merged; rowUpdate and colUpdate are the methods that
                    // change an existing file.
                    fs = new FileStream(save_address, FileMode.Create);
                    workbook.Write(fs);
                    // The finally block closes the stream before true reaches the caller, so the
                    // file is completely written once the call returns.
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                Console.WriteLine("NpoiOperateExcel.rowCreate方法产生了异常！");
                return false;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// 列创建excel,自动创建文件
        /// </summary>
        /// <param name="data">要保存到文件的数据</param>
        /// <param name="save_address">文件保存地址</param>
        /// <param name="start_row">开始行号(这里默认给出值1相当于excel的第一行)</param>
        /// <param name="sart_column">开始列号(这里默认给出值1相当于excel的第一列或者A列)</param>
        /// <param name="worksheet_name">该数据要保存到工作薄名称(这里默认给出Sheet1作为工作薄名称)</param>
        /// <returns>返回一个布尔值成功为True失败为False</returns>
        public static bool colCreate(List<List<string>> data, string save_address, int start_row, int sart_column, string worksheet_name)
        {
            FileStream fs = null;
            try
            {
                // Same guard as rowCreate: invalid arguments return false without creating a file.
                if (data != null && (!string.IsNullOrEmpty(save_address)) && start_row > 0 && sart_column > 0)
                {
                    string sheetName = "Sheet1";
                    if (!string.IsNullOrEmpty(worksheet_name))
                    {
                        sheetName = worksheet_name;
                    }

                    IWorkbook workbook = new HSSFWorkbook();
                    ISheet sheet = workbook.CreateSheet(sheetName);
                    workbook.CreateSheet("Sheet2");
                    workbook.CreateSheet("Sheet3");

                    // The column index advances once per inner list, so each list fills one
                    // column. Example: data [[a,b],[c]] with start_row 1 and sart_column 1 puts a
                    // in A1, b in A2 and c in B1.
                    int start_column_index = sart_column - 1;

                    foreach (List<string> r in data)
                    {
                        // Reset for every column so each column starts on the same row.
                        int start_row_index = start_row - 1;
                        foreach (String c in r)
                        {
                            // Rows are shared by all columns, so an existing row is fetched and
                            // reused. Only the first column that reaches a row index creates that
                            // row, and later columns add their cells to it instead of starting a
                            // new row.
                            IRow row = sheet.GetRow(start_row_index);
                            if (row == null)
                            {
                                row = sheet.CreateRow(start_row_index);
                            }
                            ICell cell = row.CreateCell(start_column_index);
                            cell.SetCellValue(c);
                            start_row_index++;

                        }
                        start_column_index++;
                    }
                    // The same extension rule as in rowCreate applies, so both create methods
                    // write to a path ending in .xls.
                    if (!save_address.EndsWith(".xls", StringComparison.OrdinalIgnoreCase))
                    {
                        save_address = save_address + ".xls";
                    }
                    // Overwrites any existing file at the path, as rowCreate does.
                    fs = new FileStream(save_address, FileMode.Create);
                    workbook.Write(fs);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                Console.WriteLine("NpoiOperateExcel.colCreate方法产生了异常！");
                return false;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// 行更新excel
        /// </summary>
        /// <param name="data">要保存到文件的数据</param>
        /// <param name="save_address">文件保存地址</param>
        /// <param name="start_row">开始行号(这里默认给出值1相当于excel的第一行)</param>
        /// <param name="sart_column">开始列号(这里默认给出值1相当于excel的第一列或者A列)</param>
        /// <param name="sheet_number">要更新的工作薄序列(1代表第一个工作薄)</param>
        /// <returns>返回一个布尔值成功为True失败为False</returns>
        public static bool rowUpdate(List<List<string>> data, string save_address, int start_row, int sart_column, int sheet_number)
        {
            FileStream fs = null;
            try
            {
                // Besides the checks made by the create methods, sheet_number must be at least 1;
                // it is 1-based and becomes a 0-based sheet index below.
                if (data != null && (!string.IsNullOrEmpty(save_address)) && start_row > 0 && sart_column > 0 && sheet_number > 0)
                {
                    // A separate read stream and an inner try isolate loading. If the file is
                    // missing, unreadable or has fewer sheets than sheet_number, the message is
                    // printed, sheet stays null and the method returns false further down without
                    // writing.
                    FileStream fs2 = null;
                    HSSFWorkbook workbook = null;
                    ISheet sheet = null;
                    try
                    {
                        // Unlike the create methods, no .xls extension is appended here, so the
                        // path must name the existing file exactly.
                        fs2 = new FileStream(save_address, FileMode.Open, FileAccess.Read);
                        workbook = new HSSFWorkbook(fs2);
                        sheet = workbook.GetSheetAt(sheet_number - 1);
                    }
                    catch (Exception)
                    {
                        Console.WriteLine("NpoiOperateExcel.rowUpdate方法加载被更新文件时产生了异常！");
                    }
                    finally
                    {
                        if (fs2 != null)
                        {
                            // The read stream is closed here, before the same path is reopened for
                            // writing; the workbook is already loaded in memory, and FileStream's
                            // default read sharing would refuse a second, writing handle while
                            // this one stays open.
                            fs2.Close();
                        }
                    }

                    if (sheet != null)
                    {
                        int start_row_index = start_row - 1;
                        foreach (List<string> r in data)
                        {
                            // Existing rows and cells are reused, so only the targeted values
                            // change; cells outside the written block, the other sheets and the
                            // formatting of reused cells stay as they were loaded.
                            IRow row = sheet.GetRow(start_row_index);
                            if (row == null)
                            {
                                row = sheet.CreateRow(start_row_index);
                            }
                            // Reset for every row so each inner list starts at sart_column.
                            int start_column_index = sart_column - 1;
                            foreach (String c in r)
                            {
                                ICell cell = row.GetCell(start_column_index);
                                if (cell == null)
                                {
                                    cell = row.CreateCell(start_column_index);
                                }
                                cell.SetCellValue(c);
                                start_column_index++;

                            }
                            start_row_index++;
                        }
                        // Writes the whole modified workbook back over the source file; this is
                        // the only write, and it happens only after loading succeeded.
                        fs = new FileStream(save_address, FileMode.Create);
                        workbook.Write(fs);
                        return true;
                    }
                    else
                    {
                        // Reached when loading failed; the file on disk is left untouched.
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                Console.WriteLine("NpoiOperateExcel.rowUpdate方法产生了异常！");
                return false;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        ///  列更新excel
        /// </summary>
        /// <param name="data">要保存到文件的数据</param>
        /// <param name="save_address">文件保存地址</param>
        /// <param name="start_row">开始行号(这里默认给出值1相当于excel的第一行)</param>
        /// <param name="sart_column">开始列号(这里默认给出值1相当于excel的第一列或者A列)</param>
        /// <param name="sheet_number">要更新的工作薄序列(1代表第一个工作薄)</param>
        /// <returns>返回一个布尔值成功为True失败为False</returns>
        public static bool colUpdate(List<List<string>> data, string save_address, int start_row, int sart_column, int sheet_number)
        {
            FileStream fs = null;
            try
            {
                if (data != null && (!string.IsNullOrEmpty(save_address)) && start_row > 0 && sart_column > 0 && sheet_number > 0)
                {
                    // Loads the workbook exactly as rowUpdate does. A load failure leaves sheet
                    // null and leads to false without touching the file, and the read stream is
                    // closed before the path is reopened for writing.
                    FileStream fs2 = null;
                    HSSFWorkbook workbook = null;
                    ISheet sheet = null;
                    try
                    {
                        fs2 = new FileStream(save_address, FileMode.Open, FileAccess.Read);
                        workbook = new HSSFWorkbook(fs2);
                        sheet = workbook.GetSheetAt(sheet_number - 1);
                    }
                    catch (Exception)
                    {
                        Console.WriteLine("NpoiOperateExcel.colUpdate方法加载被更新文件时产生了异常！");
                    }
                    finally
                    {
                        if (fs2 != null)
                        {
                            fs2.Close();
                        }
                    }

                    if (sheet != null)
                    {
                        // Each inner list fills one column downward from start_row, and the column
                        // advances once per list. Example: start_row 2, sart_column 3 and data
                        // [[x,y],[z]] set C2 to x, C3 to y and D2 to z, keeping every other cell
                        // of the sheet.
                        int start_column_index = sart_column - 1;
                        foreach (List<string> r in data)
                        {
                            int start_row_index = start_row - 1;
                            foreach (String c in r)
                            {
                                // Both the row and the cell are looked up before being created, so
                                // content already in neighbouring cells of the same row survives.
                                IRow row = sheet.GetRow(start_row_index);
                                if (row == null)
                                {
                                    row = sheet.CreateRow(start_row_index);
                                }
                                ICell cell = row.GetCell(start_column_index);
                                if (cell == null)
                                {
                                    cell = row.CreateCell(start_column_index);
                                }
                                cell.SetCellValue(c);
                                start_row_index++;
                            }
                            start_column_index++;
                        }
                        // Overwrites the source file with the patched workbook, as rowUpdate does.
                        fs = new FileStream(save_address, FileMode.Create);
                        workbook.Write(fs);
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                Console.WriteLine("NpoiOperateExcel.colUpdate方法产生了异常！");
                return false;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// 行方式读取excel
        /// </summary>
        /// <param name="save_address">读取文件地址</param>
        /// <param name="start_row">开始读取行(1代表excel第一行)</param>
        /// <param name="stop_row">结束读取行(包含该行)</param>
        /// <param name="sart_column">开始读取列(1代表excel第一列)</param>
        /// <param name="stop_column">结束读取列(包含该列)</param>
        /// <param name="sheet_number">读取的工作薄(1代表第一个工作薄)</param>
        /// <returns>返回二维字符串列表</returns>
        public static List<List<String>> rowReadSection(string save_address, int start_row, int stop_row,
            int sart_column, int stop_column, int sheet_number)
        {
            // Stays null unless at least one row is read. The caller therefore gets null for
            // invalid arguments, when start_row exceeds stop_row, or on any exception; a returned
            // outer list is never empty.
            List<List<string>> data = null;
            FileStream fs = null;
            try
            {
                // Both bounds are 1-based and inclusive; they are only checked for being positive,
                // not for their order.
                if ((!string.IsNullOrEmpty(save_address)) && start_row > 0 && stop_row > 0 && sart_column > 0 && stop_column > 0
                 && sheet_number > 0)
                {
                    fs = new FileStream(save_address, FileMode.Open, FileAccess.Read);
                    HSSFWorkbook workbook = new HSSFWorkbook(fs);
                    ISheet sheet = workbook.GetSheetAt(sheet_number - 1);

                    if (sheet != null)
                    {
                        // Starting at start_row - 1 and stopping before stop_row covers the
                        // inclusive 1-based range. Example: start_row 2, stop_row 4, sart_column 1
                        // and stop_column 3 read A2:C4 and return three lists of three strings.
                        for (int i = start_row - 1; i < stop_row; i++)
                        {
                            IRow row = sheet.GetRow(i);
                            // Each returned row has exactly stop_column - sart_column + 1 entries.
                            // Missing cells and wholly missing rows are filled with empty strings,
                            // so the result is rectangular and positions line up with the sheet.
                            if (row != null)
                            {
                                List<String> columnValue = new List<String>();
                                for (int j = sart_column - 1; j < stop_column; j++)
                                {
                                    ICell cell = row.GetCell(j);
                                    if (cell != null)
                                    {
                                        // cellText reads the cell as text. Any exception raised
                                        // here is caught below.
                                        columnValue.Add(cellText(cell));
                                    }
                                    else {
                                        columnValue.Add("");
                                    }
                                }
                                if (data == null)
                                {
                                    data = new List<List<string>>();
                                }
                                data.Add(columnValue);

                            }
                            else
                            {
                                List<String> columnValue = new List<String>();
                                for (int j = sart_column - 1; j < stop_column; j++)
                                {
                                    columnValue.Add("");
                                }
                                if (data == null)
                                {
                                    data = new List<List<string>>();
                                }
                                data.Add(columnValue);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                Console.WriteLine("NpoiOperateExcel.rowReadSection方法产生了异常！");
                // A read that fails midway returns null, not the rows read before the failure.
                data = null;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }

            return data;
        }

        /// <summary>
        /// 列方式读取excel
        /// </summary>
        /// <param name="save_address">读取文件地址</param>
        /// <param name="start_row">开始读取行(1代表excel第一行)</param>
        /// <param name="stop_row">结束读取行(包含该行)</param>
        /// <param name="sart_column">开始读取列(1代表excel第一列)</param>
        /// <param name="stop_column">结束读取列(包含该列)</param>
        /// <param name="sheet_number">读取的工作薄(1代表第一个工作薄)</param>
        /// <returns>返回二维字符串列表</returns>
        public static List<List<String>> colReadSection(string save_address, int start_row, int stop_row,
            int sart_column, int stop_column, int sheet_number)
        {
            // Same null rules as rowReadSection: null for bad arguments, for an empty column
            // range, or after any exception.
            List<List<string>> data = null;
            FileStream fs = null;
            try
            {
                if ((!string.IsNullOrEmpty(save_address)) && start_row > 0 && stop_row > 0 && sart_column > 0 && stop_column > 0
                 && sheet_number > 0)
                {
                    fs = new FileStream(save_address, FileMode.Open, FileAccess.Read);
                    HSSFWorkbook workbook = new HSSFWorkbook(fs);
                    ISheet sheet = workbook.GetSheetAt(sheet_number - 1);

                    if (sheet != null)
                    {
                        // The outer loop runs over columns and the inner loop over rows, so each
                        // returned list is one column read top to bottom, transposed relative to
                        // rowReadSection. Example: the range A1:B3 gives two lists of three
                        // strings.
                        for (int j = sart_column - 1; j < stop_column; j++)
                        {
                            List<String> rowValue = new List<String>();
                            for (int i = start_row - 1; i < stop_row; i++)
                            {
                                // GetRow is repeated for every cell of every column; a missing row
                                // or cell yields an empty string, which keeps every column list
                                // the same length.
                                IRow row = sheet.GetRow(i);
                                if (row != null)
                                {
                                    ICell cell = row.GetCell(j);
                                    if (cell != null)
                                    {
                                        rowValue.Add(cellText(cell));
                                    }
                                    else {
                                        rowValue.Add("");
                                    }
                                }
                                else {
                                    rowValue.Add("");
                                }
                            }
                            if (data == null)
                            {
                                data = new List<List<string>>();
                            }
                            data.Add(rowValue);
                        }
                    }
                }
            }
            catch (Exception)
            {
                Console.WriteLine("NpoiOperateExcel.colReadSection方法产生了异常！");
                data = null;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }

            return data;
        }

        /// <summary>
        /// 单元格内容的文本：数字按其数值，日期按 yyyy-MM-dd HH:mm:ss，逻辑值与错误值按 Excel 显示的文字，公式按其计算结果
        /// </summary>
        private static string cellText(ICell cell)
        {
            // For a formula cell the cached result type is used, so the value returned is the
            // result saved with the file; the formula is not re-evaluated here, and its text is
            // never returned.
            CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
            if (type == CellType.Boolean)
            {
                // Booleans are rendered as TRUE or FALSE regardless of culture.
                return cell.BooleanCellValue ? "TRUE" : "FALSE";
            }
            if (type == CellType.Error)
            {
                // Converts the stored error code into its Excel text, such as #DIV/0!.
                return FormulaError.ForInt(cell.ErrorCellValue).String;
            }
            // Every remaining non-numeric type, including text and blank cells, is read as a
            // string.
            if (type != CellType.Numeric)
            {
                return cell.StringCellValue;
            }
            // Numbers with a date format become yyyy-MM-dd HH:mm:ss text. Other numbers use
            // double.ToString with the current culture, so 42 gives 42, and 3.5 gives 3.5 or 3,5
            // depending on that culture's decimal separator.
            return DateUtil.IsCellDateFormatted(cell) ? cell.DateCellValue.ToString("yyyy-MM-dd HH:mm:ss") : cell.NumericCellValue.ToString();
        }

        /// <summary>
        /// 得到指定文件的所有行数或列数
        /// </summary>
        /// <param name="save_address">文件地址</param>
        /// <param name="sheet_number">工作薄序列(1代表第一个工作薄)</param>
        /// <param name="readFlag">读取标记，true：读行；false:读列</param>
        /// <returns>返回文件行数或列数</returns>
        public static int rowORcolAllCount(string save_address, int sheet_number, bool readFlag)
        {
            // -1 is returned for invalid arguments or a load failure, and in column mode also for
            // a sheet with no cells, so callers must treat values below 1 as no data.
            int all_count = -1;
            FileStream fs = null;
            try
            {
                if ((!string.IsNullOrEmpty(save_address)) && sheet_number > 0)
                {
                    fs = new FileStream(save_address, FileMode.Open, FileAccess.Read);
                    HSSFWorkbook workbook = new HSSFWorkbook(fs);
                    ISheet sheet = workbook.GetSheetAt(sheet_number - 1);

                    if (sheet != null)
                    {
                        if (readFlag)
                        {
                            // LastRowNum is the 0-based index of the last row present, so adding 1
                            // gives a 1-based stop row that counts from row 1. If the last used
                            // row is row 10, the result is 10 even when rows 1 to 9 are empty.
                            all_count = sheet.LastRowNum + 1;
                        }
                        else
                        {
                            // Column mode takes the widest row. LastCellNum is one past the last
                            // cell's 0-based index, which equals its 1-based column number: rows
                            // with cells up to C and up to E give 3 and 5, so the result is 5.
                            for (int i = sheet.FirstRowNum; i <= sheet.LastRowNum; i++)
                            {
                                IRow row = sheet.GetRow(i);
                                // Rows that were never created come back null and are skipped, and
                                // rows without cells report -1, which never raises the maximum.
                                if (row != null)
                                {
                                    if (row.LastCellNum > all_count)
                                    {
                                        all_count = row.LastCellNum;
                                    }
                                }

                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // The exception is swallowed, and whatever all_count holds, normally the initial
                // -1, is returned.
                Console.WriteLine("NpoiOperateExcel.rowOrColumnAllCount方法产生了异常！");
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
            return all_count;
        }

        /// <summary>
        /// 以行方式读取指定文件的全部有效内容（最长的行，最长的列，最终格式化为最长的方阵）
        /// </summary>
        /// <param name="save_address">文件保存地址</param>
        /// <param name="sheet_number">工作薄序列</param>
        /// <returns>返回二维字符串列表数据</returns>
        public static List<List<String>> rowReadAll(string save_address, int sheet_number)
        {
            // Null when the arguments are invalid, or when either count is below 1, because
            // rowReadSection's guard then rejects the bounds.
            List<List<string>> data = null;
            if ((!string.IsNullOrEmpty(save_address)) && sheet_number > 0)
            {
                // The file is opened three times: twice to size the used area and once to read it.
                // Both counts run from row 1 and column A, so leading empty rows and columns are
                // included.
                int stop_row = rowORcolAllCount(save_address, sheet_number, true);
                int stop_column = rowORcolAllCount(save_address, sheet_number, false);
                // The result is padded to a rectangle. With used cells in A1:B1 and A3:D3, the
                // counts are 3 and 4, giving three lists of four strings whose middle list is all
                // empty.
                data = rowReadSection(save_address, 1, stop_row, 1, stop_column, sheet_number);
            }

            return data;
        }

        /// <summary>
        ///  以列方式读取指定文件的全部有效内容（最长的行，最长的列，最终格式化为最长的方阵）
        /// </summary>
        /// <param name="save_address">文件保存地址</param>
        /// <param name="sheet_number">工作薄序列</param>
        /// <returns>返回二维字符串列表数据</returns>
        public static List<List<String>> colReadAll(string save_address, int sheet_number)
        {
            List<List<string>> data = null;
            if ((!string.IsNullOrEmpty(save_address)) && sheet_number > 0)
            {
                // Sizes the area exactly like rowReadAll, so the same counts and null cases apply.
                int stop_row = rowORcolAllCount(save_address, sheet_number, true);
                int stop_column = rowORcolAllCount(save_address, sheet_number, false);
                // The result is column-major: the A1:B1 and A3:D3 example gives four lists of
                // three strings, one per column, with the middle entry of each list empty.
                data = colReadSection(save_address, 1, stop_row, 1, stop_column, sheet_number);
            }

            return data;
        }
    }
}
