// Stand-in for Microsoft.Office.Interop.Excel, the COM interop assembly of an installed Excel,
// which cannot be had here. It holds only the members ToExcel.ExportToExcel calls and keeps the
// workbook's cells in memory; making the application visible prints the first sheet's cells to
// standard output, one row a line, tab-separated, then a line for each range given borders.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlWBATemplate { xlWBATWorksheet }
    public enum XlHAlign { xlHAlignCenter }
    public enum XlBordersIndex { xlInsideVertical, xlInsideHorizontal }
    public enum XlBorderWeight { xlMedium }

    public interface Application
    {
        Workbooks Workbooks { get; }
        bool Visible { get; set; }
    }

    public class ApplicationClass : Application
    {
        private readonly Workbooks workbooks = new Workbooks();
        private bool visible;

        public Workbooks Workbooks { get { return workbooks; } }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (value && workbooks.Items.Count > 0)
                    Console.Out.Write(((Worksheet)workbooks.Items[0].Worksheets[1]).Cells.ToText());
            }
        }
    }

    public class Workbooks
    {
        internal readonly List<Workbook> Items = new List<Workbook>();

        /// <summary>
        /// The template is ignored and each book gets one sheet, which is also what Excel's
        /// worksheet template gives.
        /// </summary>
        public Workbook Add(object template)
        {
            Workbook book = new Workbook();
            Items.Add(book);
            return book;
        }
    }

    public class Workbook
    {
        public Sheets Worksheets { get; } = new Sheets();
    }

    public class Sheets
    {
        private readonly List<Worksheet> sheets = new List<Worksheet> { new Worksheet() };

        // Sheets are numbered from 1.
        public object this[object index] { get { return sheets[Convert.ToInt32(index) - 1]; } }
    }

    public class Worksheet
    {
        public Range Cells { get; } = new Range(null, "");

        /// <summary>
        /// Always starts at the first cell, and a cell that was only read counts as used. Excel
        /// starts at the top-left cell in use and ignores mere reads.
        /// </summary>
        public Range UsedRange { get { return Cells.Used(); } }
    }

    public class Range
    {
        private readonly Dictionary<Tuple<int, int>, Range> cells;
        private readonly List<Range> areas;
        private readonly string address;

        internal Range(Range sheet, string address)
        {
            cells = sheet == null ? new Dictionary<Tuple<int, int>, Range>() : sheet.cells;
            areas = sheet == null ? new List<Range>() : sheet.areas;
            this.address = address;
        }

        private int LastRow { get { return cells.Keys.Select(k => k.Item1).DefaultIfEmpty(0).Max(); } }
        private int LastColumn { get { return cells.Keys.Select(k => k.Item2).DefaultIfEmpty(0).Max(); } }

        /// <summary>
        /// On a range of several cells, the value stays on that range object and its cells keep
        /// theirs, whereas Excel writes it into each cell.
        /// </summary>
        public object Value { get; set; }
        /// <summary>
        /// Kept but never printed, whereas Excel formats the cells with it, as it does with Font.
        /// </summary>
        public object HorizontalAlignment { get; set; }
        public Font Font { get; } = new Font();
        public Borders Borders { get; } = new Borders();

        // Rows and columns are numbered from 1; setting a cell stores its value.
        public object this[object row, object column]
        {
            get
            {
                Tuple<int, int> key = Tuple.Create(Convert.ToInt32(row), Convert.ToInt32(column));
                Range cell;
                if (!cells.TryGetValue(key, out cell)) cells[key] = cell = new Range(this, "R" + key.Item1 + "C" + key.Item2);
                return cell;
            }
            set { ((Range)this[row, column]).Value = value; }
        }

        // From the first cell to the last row and column that hold one; the first cell alone on an
        // empty sheet.
        internal Range Used()
        {
            Range area = new Range(this, "R1C1:R" + Math.Max(LastRow, 1) + "C" + Math.Max(LastColumn, 1));
            areas.Add(area);
            return area;
        }

        internal string ToText()
        {
            int rows = LastRow;
            int columns = LastColumn;
            var text = new System.Text.StringBuilder();
            for (int r = 1; r <= rows; r++)
            {
                var line = new List<string>();
                for (int c = 1; c <= columns; c++)
                {
                    Range cell;
                    line.Add(cells.TryGetValue(Tuple.Create(r, c), out cell) && cell.Value != null ? cell.Value.ToString() : "");
                }
                text.AppendLine(string.Join("\t", line));
            }
            foreach (Range range in cells.Values.Concat(areas).Where(r => r.Borders.Count > 0))
                text.AppendLine(range.address + " borders " + range.Borders);
            return text.ToString();
        }
    }

    public class Font
    {
        public object Bold { get; set; }
    }

    public class Borders
    {
        private readonly Dictionary<XlBordersIndex, Border> borders = new Dictionary<XlBordersIndex, Border>();

        public Border this[XlBordersIndex index]
        {
            get
            {
                Border border;
                if (!borders.TryGetValue(index, out border)) borders[index] = border = new Border();
                return border;
            }
        }

        internal int Count { get { return borders.Count; } }

        public override string ToString()
        {
            return string.Join(" ", borders.Select(b => b.Key + "=" + b.Value.Weight));
        }
    }

    public class Border
    {
        public object Weight { get; set; }
    }
}
