/*
 * Exports a DataTable to Excel in two ways. ExportToExcel drives Excel through COM interop: it
 * writes a bold centred header row and centred data cells from the table's default view, draws
 * medium inner borders, then shows the workbook in Excel without saving it. DataTableToExcel asks
 * for a file name, writes a legacy .xls workbook with NPOI, storing every value as text under a
 * bold 14-point header, and returns whether the file was written.
 */
using System;
using System.Data;
using Excel=Microsoft.Office.Interop.Excel;
using System.Windows.Forms;

using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using HorizontalAlignment = NPOI.SS.UserModel.HorizontalAlignment;

namespace SolbeVik
{
    public class ToExcel
    {
        /// <summary>
        /// 将传入的dt导出到Excel;首先会打开Excel的应用程序
        /// </summary>
        /// <param name="dt">要导出的dt</param>
        public void ExportToExcel(DataTable dt)
        {
            if (dt == null)
                return;
            Excel.Application excel = new Excel.ApplicationClass();
            if (excel == null)
            {
                MessageBox.Show("无法创建Excel对象，可能您的电脑未安装Excel");
                return;
            }
            //弹出保存文件对话框
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Excel|*.xls";
            sfd.Title = "导出为Excel文件";

            Excel.Workbooks workBooks= excel.Workbooks;
            Excel.Workbook workBook =workBooks.Add(Excel.XlWBATemplate.xlWBATWorksheet);
            // Excel collections and cells count from 1, so column 0 goes to cell A1.
            Excel.Worksheet workSheet = (Excel.Worksheet)workBook.Worksheets[1];
            Excel.Range range = null;
            long totalCount = dt.Rows.Count;
            string p = sfd.FileName;
            //写入表头
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                workSheet.Cells[1, i + 1] = dt.Columns[i].ColumnName;
                range = (Excel.Range)workSheet.Cells[1, i + 1];
                range.Font.Bold = true;
                range.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;//居中对齐
            }

            // DefaultView keeps the table's sort and filter; view row k lands on sheet row k + 2,
            // below the header.
            for (int k = 0; k < dt.DefaultView.Count; k++)
            {
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    workSheet.Cells[k+2, j+1] = dt.DefaultView[k][j];
                    range = (Excel.Range)workSheet.Cells[k + 2, j + 1];
                    range.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
                }
                // Lets pending window messages run after each row so the UI keeps responding
                // during a long export.
                System.Windows.Forms.Application.DoEvents();
            }
            //画线
            range = workSheet.UsedRange;
            range.Borders[Excel.XlBordersIndex.xlInsideHorizontal].Weight = Excel.XlBorderWeight.xlMedium;
            // Inside vertical borders lie between columns, so they are set only when there are at
            // least two.
            if (dt.Columns.Count > 1)
            {
                range.Borders[Excel.XlBordersIndex.xlInsideVertical].Weight = Excel.XlBorderWeight.xlMedium;
            }
            excel.Visible = true;
        }


        /// <summary>
        /// 将Datatable导出到用户选择的Excel文件
        /// </summary>
        /// <param name="dt">DataTable</param>
        /// <returns>导出是否成功</returns>
        public bool DataTableToExcel(DataTable dt)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "Excel|*.xls";
            saveFileDialog1.Title = "导出为Excel文件";
            // A cancelled dialog or an empty name returns false before any workbook is built.
            if (saveFileDialog1.ShowDialog() != DialogResult.OK || String.Empty.Equals(saveFileDialog1.FileName))
            {
                return false;
            }
            bool result = false;
            IWorkbook workbook = null;
            FileStream fs = null;
            IRow row = null;
            ISheet sheet = null;
            ICell cell = null;


            try
            {
                // A null or empty table leaves result false and writes no file, with no message.
                if (dt != null && dt.Rows.Count > 0) //如果DataTable中有数据
                {
                    workbook = new HSSFWorkbook();//声明一个工作簿
                    sheet = workbook.CreateSheet("BELDEBEX POWER");//创建一个工作表sheet

                    int rowCount = dt.Rows.Count;//DataTable中数据的行数
                    int colCount = dt.Columns.Count;//DataTable中数据的列数


                    //定义ICellStile，主要用于控制Excel表格的单元格格式以及字体
                    ICellStyle cellStyle = workbook.CreateCellStyle();
                    // Header style: centred, bold, 14 points; data rows get a separate centred
                    // style.
                    cellStyle.Alignment = HorizontalAlignment.Center;//表头标题居中显示
                    //字体样式设置
                    IFont dataFont = workbook.CreateFont();
                    dataFont.Boldweight = (short)FontBoldWeight.Bold;
                    dataFont.FontHeightInPoints = 14;//设置字体的大小为14
                    cellStyle.SetFont(dataFont);//表头单元格字体为默认黑色宇体

                    ICellStyle dataRowsStyle = workbook.CreateCellStyle();
                    dataRowsStyle.Alignment = HorizontalAlignment.Center;
                    dataRowsStyle.VerticalAlignment = VerticalAlignment.Center;//垂直居中
                    //数据正常显示为默认黑色宇体

                    //创建头部标题行  NPOI从0开始计算的哦
                    row = sheet.CreateRow(0);
                    for (int i = 0; i < colCount; i++)
                    {
                        cell = row.CreateCell(i);
                        cell.SetCellValue(dt.Columns[i].ColumnName);
                        cell.CellStyle = cellStyle;
                    }

                    //生成所有数据行
                    for (int currentRowIndex = 0; currentRowIndex < rowCount; currentRowIndex++)
                    {
                        // NPOI rows count from 0 and row 0 is the header, so table row r goes to
                        // sheet row r + 1.
                        row = sheet.CreateRow(currentRowIndex + 1);
                        for (int i = 0; i < colCount; i++)
                        {
                            cell = row.CreateCell(i);
                            // Every value is stored as text through ToString, so numbers arrive as
                            // strings and DBNull as an empty cell.
                            cell.SetCellValue(dt.Rows[currentRowIndex][i].ToString());

                            cell.CellStyle = dataRowsStyle;
                        }
                    }

                    //只保存数据到Excel文件中，没有其他的边框，表头颜色等设置

                    try
                    {
                        // File.Create replaces an existing file; result turns true only after
                        // Write returns.
                        using (fs = File.Create(saveFileDialog1.FileName))
                        {
                            workbook.Write(fs);
                            result = true;

                        }
                    }
                    catch (Exception ex)
                    {
                        // A file that cannot be created or written, for example one held open
                        // elsewhere, is reported and gives false.
                        MessageBox.Show("导出文件时出错,文件可能正被打开！\n" + ex.Message, "错误提示");
                        result = false;
                    }
                }
                return result;
            }
            catch
            {
                // Catches failures while building the workbook, closes the stream if one was made
                // and returns false.
                if (fs != null)
                {
                    fs.Close();
                }
                return false;
            }
        }

    }
}
