// Stand-in for the Excel COM interop assembly (Microsoft.Office.Interop.Excel).
// Excel is a host program reached over COM; this assembly only declares the members the
// clipboard-paste export (ExcelPaster) uses so that the program compiles. Nothing here can
// create or reach Excel: the objects would come from COM activation, which Mono does not
// implement, so under Mono the paste export stops before any of these members is called.
namespace Microsoft.Office.Interop.Excel
{
    /// <summary>The running Excel program.</summary>
    public interface Application
    {
        bool Visible { get; set; }

        /// <summary>The active sheet; a worksheet or another kind of sheet, hence object.</summary>
        object ActiveSheet { get; }

        /// <summary>The active workbook, or null when none is open.</summary>
        Workbook ActiveWorkbook { get; }

        Workbooks Workbooks { get; }

        /// <summary>The selected cells.</summary>
        Range Selection { get; }

        Window ActiveWindow { get; }
    }

    /// <summary>The open workbooks.</summary>
    public interface Workbooks
    {
        /// <summary>Creates a new workbook.</summary>
        Workbook Add();
    }

    public interface Workbook
    {
        Sheets Sheets { get; }
    }

    /// <summary>The sheets of a workbook.</summary>
    public interface Sheets
    {
        /// <summary>Inserts a new worksheet and returns it.</summary>
        Worksheet Add();
    }

    public interface Worksheet
    {
        /// <summary>Pastes the clipboard at the current selection.</summary>
        void Paste();
    }

    /// <summary>A block of cells.</summary>
    public interface Range
    {
        /// <summary>The rows of the range; its Count is the row count.</summary>
        Range Rows { get; }

        int Count { get; }

        /// <summary>The cells of the range, indexed [row, column] from 1.</summary>
        Range Cells { get; }

        /// <summary>The cell at [row, column], counted from 1 within this range.</summary>
        object this[object RowIndex, object ColumnIndex] { get; }

        /// <summary>Offset[rows, columns]: the range moved by that many rows and columns.</summary>
        RangeOffset Offset { get; }

        void Select();
    }

    /// <summary>What Range.Offset returns, so that callers can write Offset[rows, columns].</summary>
    public interface RangeOffset
    {
        object this[object RowOffset, object ColumnOffset] { get; }
    }

    /// <summary>An Excel window.</summary>
    public interface Window
    {
        /// <summary>The window's handle.</summary>
        int Hwnd { get; }
    }
}
