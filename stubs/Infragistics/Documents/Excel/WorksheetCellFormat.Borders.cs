// Stand-in for Infragistics' Infragistics.Documents.Excel cell format (commercial library, served by no registry): the
// alignment, thin borders and solid fill of a cell's own NPOI style, in the workbook palette's nearest colours.
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using Color = System.Drawing.Color;

namespace Infragistics.Documents.Excel
{
    internal partial class WorksheetCellFormat
    {
        private Color leftBorderColor, rightBorderColor, topBorderColor, bottomBorderColor, fillColor;

        private ICellStyle OwnStyle()
        {
            OwnFont();
            return cell.CellStyle;
        }

        private short PaletteIndex(Color color)
        {
            HSSFColor found = workbook.Document.GetCustomPalette().FindSimilarColor(color.R, color.G, color.B);
            return found == null ? HSSFColor.Black.Index : found.Indexed;
        }

        public HorizontalCellAlignment Alignment
        {
            // Only centre alignment is kept in this stub: other alignments, left and right
            // included, are written as General and read back as Default, unlike Infragistics,
            // which keeps each one.
            get { return cell.CellStyle != null && cell.CellStyle.Alignment == HorizontalAlignment.Center ? HorizontalCellAlignment.Center : HorizontalCellAlignment.Default; }
            set { OwnStyle().Alignment = value == HorizontalCellAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.General; }
        }

        public Color LeftBorderColor
        {
            get { return leftBorderColor; }
            set { leftBorderColor = value; ICellStyle style = OwnStyle(); style.BorderLeft = BorderStyle.Thin; style.LeftBorderColor = PaletteIndex(value); }
        }

        public Color RightBorderColor
        {
            get { return rightBorderColor; }
            set { rightBorderColor = value; ICellStyle style = OwnStyle(); style.BorderRight = BorderStyle.Thin; style.RightBorderColor = PaletteIndex(value); }
        }

        public Color TopBorderColor
        {
            get { return topBorderColor; }
            set { topBorderColor = value; ICellStyle style = OwnStyle(); style.BorderTop = BorderStyle.Thin; style.TopBorderColor = PaletteIndex(value); }
        }

        public Color BottomBorderColor
        {
            get { return bottomBorderColor; }
            set { bottomBorderColor = value; ICellStyle style = OwnStyle(); style.BorderBottom = BorderStyle.Thin; style.BottomBorderColor = PaletteIndex(value); }
        }

        public Color FillPatternForegroundColor
        {
            get { return fillColor; }
            set { fillColor = value; ICellStyle style = OwnStyle(); style.FillForegroundColor = PaletteIndex(value); style.FillPattern = FillPattern.SolidForeground; }
        }

        public ExcelDefaultableBoolean Italic
        {
            // Italic False is written as not italic and reads back as Default here, unlike
            // Infragistics, which returns False.
            get { return cell.CellStyle != null && cell.CellStyle.GetFont(workbook.Document).IsItalic ? ExcelDefaultableBoolean.True : ExcelDefaultableBoolean.Default; }
            set { OwnFont().IsItalic = value == ExcelDefaultableBoolean.True; }
        }
    }
}
