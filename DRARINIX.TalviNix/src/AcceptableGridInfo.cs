/*
 * Holds one row of grid values: a checked flag, category and percentage text, a fill brush and
 * cell alignments, each exposed as a get/set property over a private field with no validation or
 * change notification.
 */
using System.Windows.Media;

namespace DRARINIX.TalviNix
{
    
    public class AcceptableGridInfo
    {
        private bool bIsChecked;
        private string category;
        /// <summary>
        /// Percentage is stored as text, so no numeric range or format is enforced here.
        /// </summary>
        private string percentage;
        public bool CheckStatus
        {
            get { return bIsChecked; }
            set { bIsChecked = value; }
        }
        public string Category
        {
            get { return category; }
            set { category = value; }
        }
        public string Percentage 
        {
            get { return percentage; }
            set { percentage = value; }
        }
        /// <summary>
        /// Both alignments start at Center unless a caller sets them; the brush starts null.
        /// </summary>
        private System.Windows.HorizontalAlignment horzAlignment = System.Windows.HorizontalAlignment.Center;
        private System.Windows.VerticalAlignment vertAlignment = System.Windows.VerticalAlignment.Center;

        private System.Windows.Media.SolidColorBrush brush;
        public System.Windows.Media.SolidColorBrush SolidClrBrush
        {
            get { return brush; }
            set { brush = value; }
        }
        public System.Windows.VerticalAlignment VertAlignment
        {
            get { return vertAlignment; }
            set { vertAlignment = value; }
        }
        public System.Windows.HorizontalAlignment HorzAlignment
        {
            get { return horzAlignment; }
            set { horzAlignment = value; }
        }
    }
}
