/*
 * Pastes the clipboard into the active Excel worksheet through COM automation. The constructor
 * attaches to a running Excel instance, or starts a new one, and makes it visible. Each paste
 * first makes sure a worksheet exists and can move the selection below the current one so that
 * successive pastes stack downward. It then pastes at the selection and brings the Excel window to
 * the front.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Runtime.InteropServices;

namespace eXactScanning
{
    class ExcelPaster
    {
        public Application ExcelApp { get; private set; }

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        public ExcelPaster()
        {
            try
            {
                // GetActiveObject throws COMException when no instance is registered as running,
                // which triggers the fallback that creates a new instance from its class ID.
                ExcelApp = (Application)Marshal.GetActiveObject("Excel.Application");
            }
            catch (COMException)
            {
                Type t = Type.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046"));
                ExcelApp = (Application)Activator.CreateInstance(t);
            }

            ExcelApp.Visible = true;
        }

        internal void PasteFromClipboard(bool moveCursorDown = true)
        {
            Worksheet worksheet = ExcelApp.ActiveSheet as Worksheet;
            if (worksheet == null)
                worksheet = ObtainNewSheet();

            // The selection moves before the paste, so the new block lands just below the previous
            // one instead of over it.
            if (moveCursorDown)
                try
                {
                    MoveCursorDown();
                }
                catch (COMException e)
                {
                    throw new InvalidOperationException("Unable to move the Excel selection down. The selection may be too close to the bottom of the worksheet.", e);
                }

            worksheet.Paste();

            BringExcelWindowToFront();
        }

        private Worksheet ObtainNewSheet()
        {
            // The active sheet can be missing when no workbook is open, or be a non-worksheet such
            // as a chart; a workbook is added first if needed, and the active sheet is checked
            // again before a new sheet is added.
            Workbook workbook = ExcelApp.ActiveWorkbook;
            if (workbook == null)
                workbook = ExcelApp.Workbooks.Add();

            Worksheet worksheet = ExcelApp.ActiveSheet as Worksheet;
            if (worksheet == null)
                worksheet = workbook.Sheets.Add();

            return worksheet;
        }

        private void MoveCursorDown()
        {
            var selection = ExcelApp.Selection;
            // A 3-row selection moves the cursor 3 rows down.
            var selectionRowCount = selection.Rows.Count;

            Range firstCell = (Range)selection.Cells[1, 1];

            // Offsets from the top-left cell by the row count, e.g. a B5:D7 selection moves to B8;
            // an offset past the last row raises the COMException that the caller wraps.
            Range offsetCell = (Range)firstCell.Offset[selectionRowCount, 0];
            offsetCell.Select();
        }

        private void BringExcelWindowToFront()
        {
            IntPtr windowHandle = new IntPtr(ExcelApp.ActiveWindow.Hwnd);
            SetForegroundWindow(windowHandle);
        }
    }
}
