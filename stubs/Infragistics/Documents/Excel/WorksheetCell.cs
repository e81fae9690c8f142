// Stand-in for Infragistics' Infragistics.Documents.Excel.WorksheetCell (commercial library, served by no registry):
// a cell's value (numbers stay numbers, anything else is written as text) and format.
using System;
using NPOI.SS.UserModel;

namespace Infragistics.Documents.Excel
{
    public class WorksheetCell
    {
        private readonly Worksheet worksheet;
        private readonly ICell cell;

        internal WorksheetCell(Worksheet worksheet, ICell cell)
        {
            this.worksheet = worksheet;
            this.cell = cell;
        }

        public object Value
        {
            get
            {
                switch (cell.CellType)
                {
                    case CellType.Numeric: return cell.NumericCellValue;
                    case CellType.Boolean: return cell.BooleanCellValue;
                    case CellType.Blank: return null;
                    default: return cell.StringCellValue;
                }
            }
            set
            {
                // A DateTime is stored as its ToString text in this stub and reads back as a
                // string, unlike Infragistics, which keeps it a date.
                if (value == null)
                    cell.SetBlank();
                else if (value is bool)
                    cell.SetCellValue((bool)value);
                else if (value is DateTime)
                    cell.SetCellValue(value.ToString());
                else if (value is IConvertible && IsNumber(value))
                    cell.SetCellValue(Convert.ToDouble(value));
                else
                    cell.SetCellValue(value.ToString());
            }
        }

        private static bool IsNumber(object value)
        {
            return value is byte || value is short || value is int || value is long || value is float || value is double || value is decimal;
        }

        public IWorksheetCellFormat CellFormat
        {
            get { return new WorksheetCellFormat(worksheet.Workbook, cell); }
        }
    }
}
