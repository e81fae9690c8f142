// Stand-in for Infragistics' Infragistics.Documents.Excel cell format (commercial library, served by no registry): the
// cell's own NPOI style and font, made on the first change so that formatting one cell leaves the others alone.
using NPOI.SS.UserModel;

namespace Infragistics.Documents.Excel
{
    internal partial class WorksheetCellFormat : IWorksheetCellFormat, IWorkbookFont
    {
        private readonly Workbook workbook;
        private readonly ICell cell;

        internal WorksheetCellFormat(Workbook workbook, ICell cell)
        {
            this.workbook = workbook;
            this.cell = cell;
        }

        public IWorkbookFont Font
        {
            get { return this; }
        }

        private IFont OwnFont()
        {
            ICellStyle style = cell.CellStyle;
            if (style == null || style.Index == 0)
            {
                ICellStyle own = workbook.Document.CreateCellStyle();
                if (style != null)
                    own.CloneStyleFrom(style);
                IFont font = workbook.Document.CreateFont();
                own.SetFont(font);
                cell.CellStyle = own;
                return font;
            }
            return style.GetFont(workbook.Document);
        }

        public string Name
        {
            get { return cell.CellStyle == null ? null : cell.CellStyle.GetFont(workbook.Document).FontName; }
            set { OwnFont().FontName = value; }
        }

        public ExcelDefaultableBoolean Bold
        {
            get { return cell.CellStyle != null && cell.CellStyle.GetFont(workbook.Document).IsBold ? ExcelDefaultableBoolean.True : ExcelDefaultableBoolean.Default; }
            set { OwnFont().IsBold = value == ExcelDefaultableBoolean.True; }
        }
    }
}
