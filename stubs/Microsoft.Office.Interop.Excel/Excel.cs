// Stand-in for Microsoft.Office.Interop.Excel: Excel does not run here, and the interop library is
// not served by the package registry. It holds only the members the report calls. It keeps the
// cells written to each sheet, and when the application is made visible it prints every sheet to
// standard output, tab-separated, a row a line, each number shown in its cell's NumberFormat.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        private bool visible;

        public Workbooks Workbooks { get; } = new Workbooks();

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (!value) return;
                foreach (var sheet in Workbooks.Items.SelectMany(book => book.Worksheets.Items))
                {
                    sheet.Print();
                }
            }
        }
    }

    public class Workbooks
    {
        internal readonly List<Workbook> Items = new List<Workbook>();

        public Workbook Add()
        {
            var workbook = new Workbook();
            Items.Add(workbook);
            return workbook;
        }
    }

    public class Workbook
    {
        public Sheets Worksheets { get; } = new Sheets();
    }

    public class Sheets
    {
        // A new workbook has one sheet; indices start at 1, as in Excel.
        internal readonly List<Worksheet> Items = new List<Worksheet> { new Worksheet() };

        public object this[int index]
        {
            get { return Items[index - 1]; }
        }
    }

    public class Worksheet
    {
        private readonly Dictionary<Tuple<int, int>, Range> cells = new Dictionary<Tuple<int, int>, Range>();

        public Worksheet()
        {
            Cells = new Range(cells);
        }

        public Range Cells { get; }

        internal void Print()
        {
            if (cells.Count == 0) return;
            var rows = cells.Keys.Max(key => key.Item1);
            var columns = cells.Keys.Max(key => key.Item2);
            for (var row = 1; row <= rows; row++)
            {
                var line = Enumerable.Range(1, columns).Select(column =>
                {
                    Range cell;
                    return cells.TryGetValue(Tuple.Create(row, column), out cell) ? cell.Text : "";
                });
                Console.WriteLine(string.Join("\t", line));
            }
        }
    }

    public class Range
    {
        private readonly Dictionary<Tuple<int, int>, Range> cells;

        internal Range(Dictionary<Tuple<int, int>, Range> cells)
        {
            this.cells = cells;
        }

        public object Value2 { get; set; }

        public object NumberFormat { get; set; }

        // One cell of the sheet, counted from 1.
        public Range this[int row, int column]
        {
            get
            {
                var key = Tuple.Create(row, column);
                Range cell;
                if (!cells.TryGetValue(key, out cell))
                {
                    cell = new Range(cells);
                    cells.Add(key, cell);
                }
                return cell;
            }
        }

        internal string Text
        {
            get
            {
                var format = NumberFormat as string;
                if (Value2 is double && format != null)
                {
                    return ((double)Value2).ToString(format, CultureInfo.InvariantCulture);
                }
                return Convert.ToString(Value2, CultureInfo.InvariantCulture);
            }
        }
    }
}
