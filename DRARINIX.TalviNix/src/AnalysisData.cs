/*
 * Holds a flag, a measurement string and a color brush as plain get/set properties over private
 * fields, with no validation and no change notification.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;


namespace DRARINIX.TalviNix
{
    public class AnalysisData
    {
        private bool checkproperty; //inspection
        private string Measurementproperty; //Dimensionnum
        private SolidColorBrush brush; //color

        public bool check
        {
            get { return checkproperty; }
            set { checkproperty = value; }
        }

        public string Measurement
        {
            get { return Measurementproperty; }
            set { Measurementproperty = value; }
        }
        /// <summary>
        /// Stays null until assigned, like the string property.
        /// </summary>
        public SolidColorBrush solidclrBrush
        {
            get { return brush; }
            set { brush = value; }
        }
    }
}
