using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using System.Globalization;

namespace DRARINIX.LorlaLio
{
	/// <summary>
	/// Summary description for DRARINIXTextBox.
	/// </summary>
	public class DRARINIXTextBox : Infragistics.Win.UltraWinEditors.UltraTextEditor
	{
        /// <summary>
        /// Off by default, in which case every key goes to the base editor.
        /// </summary>
        bool isNumeric = false;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DRARINIXTextBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}

        /// <summary>
        /// Allows the control to only accept numeric input
        /// </summary>
        [Category("Behavior")]
        [Browsable(true)]
        [Description("Gets/sets whether the control supports numeric texts")]
        public bool IsNumeric
        {
            get
            { return isNumeric; }

            set
            { isNumeric = value; }
        }


        /// <summary>
        /// In numeric mode only digits, backspace (char 8), and the first character of the current
        /// culture's decimal separator and negative sign get through. Where or how often the
        /// separator and sign appear is not checked. Every other key is marked handled and dropped.
        /// Accepted keys return without calling base.OnKeyPress; base runs only when IsNumeric is
        /// false.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (isNumeric)
            {
                char chrEntered = e.KeyChar;

                if (Char.IsNumber(chrEntered) ||
                    chrEntered.Equals((char)8) ||
                    chrEntered.Equals(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0]) ||
                    chrEntered.Equals(CultureInfo.CurrentCulture.NumberFormat.NegativeSign.ToCharArray()[0]))
                {
                    // Both branches leave Handled false, so the key still reaches the editor.
                    if (chrEntered.Equals((char)8))
                    {
                        e.Handled = false;
                        return;
                    }
                    else
                    {
                        return;
                    }
                }

                e.Handled = true;
                return;
            }

            base.OnKeyPress(e);
        }


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
