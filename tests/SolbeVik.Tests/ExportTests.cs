using System;
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace SolbeVik.Tests
{
    public class ExportTests
    {
        static DataTable Recording(int rows)
        {
            var table = new CA19303D11.UserChart().dt;
            // Row i holds time i, voltage 12 + i/2 and current 0.5, so row 1 gives 1, 12.5 and
            // 0.5.
            for (int i = 0; i < rows; i++) table.Rows.Add(i, 12.0 + i / 2.0, 0.5);
            return table;
        }

        static string[] Row(ISheet sheet, int index)
        {
            IRow row = sheet.GetRow(index);
            // LastCellNum is one past the last cell index, so it counts a row's cells from column
            // 0.
            var cells = new string[row.LastCellNum];
            for (int i = 0; i < cells.Length; i++) cells[i] = row.GetCell(i).StringCellValue;
            return cells;
        }

        [Fact]
        public void DataTableToExcelWritesTheHeaderAndRows()
        {
            // A larger file of the same name is there already.
            string path = Path.GetFullPath("recording.xls");
            // A 1 MiB file of zeros is written first, so the smaller size afterwards shows the
            // file was replaced rather than written over in place.
            File.WriteAllBytes(path, new byte[1 << 20]);
            Ui.SavePath = path;
            Assert.True(Ui.Run(() => new ToExcel().DataTableToExcel(Recording(2))));
            Assert.True(new FileInfo(path).Length < 1 << 20);
            using (FileStream file = File.OpenRead(path))
            {
                ISheet sheet = new HSSFWorkbook(file).GetSheetAt(0);
                // LastRowNum is zero-based, so the header and two rows give 2.
                Assert.Equal(2, sheet.LastRowNum);
                Assert.Equal(new[] { "Time", "Voltage", "Current" }, Row(sheet, 0));
                Assert.Equal(new[] { "0", "12", "0.5" }, Row(sheet, 1));
                Assert.Equal(new[] { "1", "12.5", "0.5" }, Row(sheet, 2));
                Assert.Equal(HorizontalAlignment.Center, sheet.GetRow(1).GetCell(0).CellStyle.Alignment);
            }
        }

        [Fact]
        public void DataTableToExcelWritesNothingOnCancelOrAnEmptyTable()
        {
            string path = Path.GetFullPath("empty.xls");
            File.Delete(path);
            // A null path makes the harness cancel the save dialog.
            Ui.SavePath = null;
            Assert.False(Ui.Run(() => new ToExcel().DataTableToExcel(Recording(2))));
            Ui.SavePath = path;
            // An empty table must fail even with a path given, and leave no file behind.
            Assert.False(Ui.Run(() => new ToExcel().DataTableToExcel(Recording(0))));
            Assert.False(File.Exists(path));
        }

        [Fact]
        public void ExportToExcelShowsTheHeaderRowsAndGrid()
        {
            Func<DataTable, string> shown = table =>
            {
                var output = new StringWriter();
                TextWriter console = Console.Out;
                Console.SetOut(output);
                try
                {
                    Ui.Run(() => new ToExcel().ExportToExcel(table));
                }
                finally
                {
                    Console.SetOut(console);
                }
                // Carriage returns are dropped so the expected text holds with either line ending.
                return output.ToString().Replace("\r", "");
            };
            // R1C1:R3C3 is the used range: a header and two rows, by three columns.
            Assert.Equal("Time\tVoltage\tCurrent\n0\t12\t0.5\n1\t12.5\t0.5\n" +
                "R1C1:R3C3 borders xlInsideHorizontal=xlMedium xlInsideVertical=xlMedium\n", shown(Recording(2)));
            // A table with no columns has no cells, and its grid goes to the first cell alone.
            Assert.Equal("R1C1:R1C1 borders xlInsideHorizontal=xlMedium\n", shown(new DataTable()));
        }
    }
}
