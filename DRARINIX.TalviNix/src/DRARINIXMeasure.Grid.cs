using System;
using System.Collections.Generic;
using Infragistics.Win.UltraWinGrid;

namespace DRARINIX.TalviNix
{
    public partial class DRARINIXMeasure
    {
        /// <summary>
        /// A row's check box shows or hides that measure: the row's flag in measureInfoList and the
        /// measure's bit in m_nMeasureSelection follow the box, and the view is drawn again.
        /// </summary>
        private void measureInfoGrid_CellChange(object sender, CellEventArgs e)
        {
            int row = e.Cell.Row.Index;
            if (e.Cell.Column.Key != "Check" || row < 0 || row >= measureInfoList.Count)
                return;
            bool isChecked = Convert.ToBoolean(e.Cell.Text);
            List<object> info = (List<object>)measureInfoList[row];
            info[0] = isChecked;
            MeasureType type = MeasureType.None;
            switch ((string)info[1])
            {
                case "Point to Point": type = MeasureType.PointToPoint; break;
                case "Shortest Distance": type = MeasureType.ShortestDistance; break;
                case "Center Distance": type = MeasureType.CenterToCenter; break;
                case "Angle": type = MeasureType.Angle; break;
            }
            m_nMeasureSelection = isChecked ? (m_nMeasureSelection | type) : (m_nMeasureSelection & ~type);
            Document.RefreshDisplay();
        }
    }
}
