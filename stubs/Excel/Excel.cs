// Excel replacement: not Microsoft Excel. Just the automation members that 006 LogExcel calls,
// writing real .xls workbooks through NPOI. Sheets are numbered from 1, as in Excel; a new
// workbook holds Sheet1, Sheet2 and Sheet3; naming a sheet as another one throws.
using System;
using System.Collections;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Excel
{
    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1
    }

    public class Application
    {
        public bool Visible;
        public readonly Workbooks Workbooks = new Workbooks();

        /// <summary>
        /// Quit does nothing here, and the Visible field has no effect either; in Excel, Quit
        /// closes the application.
        /// </summary>
        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        /// <summary>
        /// Only Filename is used, and the file must be an .xls workbook; ReadOnly, Password and the
        /// other options that Excel honours are ignored.
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
            object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            using (FileStream file = File.OpenRead(Filename))
                return new Workbook(new HSSFWorkbook(file), Filename);
        }

        public Workbook Add(object Template)
        {
            HSSFWorkbook book = new HSSFWorkbook();
            for (int i = 1; i <= 3; i++)
                book.CreateSheet("Sheet" + i);
            return new Workbook(book, null);
        }
    }

    public class Workbook
    {
        internal readonly HSSFWorkbook Book;
        private string m_Path;

        internal Workbook(HSSFWorkbook book, string path)
        {
            Book = book;
            m_Path = path;
        }

        public Sheets Worksheets
        {
            get { return new Sheets(this); }
        }

        public Sheets Sheets
        {
            get { return Worksheets; }
        }

        /// <summary>
        /// The book is always written in the .xls format, whatever FileFormat says, and Password
        /// and the other options are ignored, unlike Excel.
        /// </summary>
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword,
            object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution,
            object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            m_Path = (string)Filename;
            Save();
        }

        public void Save()
        {
            using (FileStream file = File.Create(m_Path))
                Book.Write(file);
        }

        /// <summary>
        /// Filename is ignored, and the book is saved only when SaveChanges is true; Excel saves
        /// under Filename when one is given, and asks the user when SaveChanges is left out and the
        /// book has changed.
        /// </summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            if (SaveChanges is bool && (bool)SaveChanges)
                Save();
        }
    }

    public class Sheets : IEnumerable
    {
        private readonly Workbook m_Workbook;

        internal Sheets(Workbook workbook)
        {
            m_Workbook = workbook;
        }

        public int Count
        {
            get { return m_Workbook.Book.NumberOfSheets; }
        }

        public object this[object index]
        {
            get { return new Worksheet(m_Workbook, m_Workbook.Book.GetSheetAt(Convert.ToInt32(index) - 1)); }
        }

        /// <summary>Adds a sheet before Before, or after After, or else before the first sheet.</summary>
        public object Add(object Before, object After, object Count, object Type)
        {
            // Count and Type are ignored, so exactly one worksheet is added, where Excel adds
            // Count sheets.
            HSSFWorkbook book = m_Workbook.Book;
            int number = book.NumberOfSheets + 1;
            while (book.GetSheet("Sheet" + number) != null)
                number++;
            ISheet sheet = book.CreateSheet("Sheet" + number);
            int position = Before is Worksheet ? ((Worksheet)Before).Index - 1
                : After is Worksheet ? ((Worksheet)After).Index : 0;
            book.SetSheetOrder(sheet.SheetName, position);
            return new Worksheet(m_Workbook, sheet);
        }

        public IEnumerator GetEnumerator()
        {
            ArrayList sheets = new ArrayList();
            for (int i = 1; i <= Count; i++)
                sheets.Add(this[i]);
            return sheets.GetEnumerator();
        }
    }

    public class Worksheet
    {
        private readonly Workbook m_Workbook;
        internal readonly ISheet Sheet;

        internal Worksheet(Workbook workbook, ISheet sheet)
        {
            m_Workbook = workbook;
            Sheet = sheet;
        }

        public int Index
        {
            get { return m_Workbook.Book.GetSheetIndex(Sheet) + 1; }
        }

        public string Name
        {
            get { return Sheet.SheetName; }
            set { m_Workbook.Book.SetSheetName(Index - 1, value); }
        }

        public Range Cells
        {
            get { return new Range(this, 1, 1); }
        }

        public Range get_Range(object Cell1, object Cell2)
        {
            NPOI.SS.Util.CellReference reference = new NPOI.SS.Util.CellReference((string)Cell1);
            return new Range(this, reference.Row + 1, reference.Col + 1);
        }

        public Hyperlinks Hyperlinks
        {
            get { return new Hyperlinks(this); }
        }

        public void Delete()
        {
            m_Workbook.Book.RemoveSheetAt(Index - 1);
        }
    }

    /// <summary>A cell, or through its indexer the cell at a row and column counted from it.</summary>
    public class Range
    {
        private readonly Worksheet m_Sheet;
        private readonly int m_Row;
        private readonly int m_Column;

        internal Range(Worksheet sheet, int row, int column)
        {
            m_Sheet = sheet;
            m_Row = row;
            m_Column = column;
        }

        /// <summary>
        /// Every value is stored as text, where Excel keeps numbers and dates as numeric cells.
        /// </summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            set { new Range(m_Sheet, m_Row + Convert.ToInt32(RowIndex) - 1, m_Column + Convert.ToInt32(ColumnIndex) - 1).Cell.SetCellValue(Convert.ToString(value)); }
        }

        internal ICell Cell
        {
            get
            {
                IRow row = m_Sheet.Sheet.GetRow(m_Row - 1) ?? m_Sheet.Sheet.CreateRow(m_Row - 1);
                return row.GetCell(m_Column - 1) ?? row.CreateCell(m_Column - 1);
            }
        }
    }

    public class Hyperlinks
    {
        private readonly Worksheet m_Sheet;

        internal Hyperlinks(Worksheet sheet)
        {
            m_Sheet = sheet;
        }

        /// <summary>Links the anchor cell to a file, or with a SubAddress to a place in the workbook.</summary>
        public object Add(object Anchor, string Address, object SubAddress, object ScreenTip, object TextToDisplay)
        {
            string sub = Convert.ToString(SubAddress);
            HSSFHyperlink link = new HSSFHyperlink(sub.Length > 0 ? HyperlinkType.Document : HyperlinkType.File);
            link.Address = sub.Length > 0 ? sub : Address;
            ICell cell = ((Range)Anchor).Cell;
            cell.SetCellValue(Convert.ToString(TextToDisplay));
            cell.Hyperlink = link;
            return link;
        }
    }
}
