/*
 * Builds a fixed-size modal dialog with one radio button per density level, plus OK and Cancel.
 * When OK is pressed, CLOUD_DENSITY reports which button is checked. The button index doubles as
 * the density value, so the button order and the enum's numbering must stay in step.
 */
using System.Drawing;
using System.Windows.Forms;
using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.CADDocuments
{
    /// <summary>
    /// The point-cloud density dialog: how densely a CAD model's surfaces are sampled when it is
    /// saved as a point cloud. OK gives the chosen density in CLOUD_DENSITY.
    /// </summary>
    public class PointCloudUnits : Form
    {
        /// <summary>What the dialog is asked for.</summary>
        public enum POINTCLOUDDLGTYPE
        {
            SAVE_FROMCAD
        }

        /// <summary>
        /// Index i of this array stands for (DRARINIXCloudPntDensity)i, both when the default is
        /// preselected and when the choice is read back.
        /// </summary>
        private readonly RadioButton[] m_densityButtons;

        public PointCloudUnits(string title, POINTCLOUDDLGTYPE dialogType)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(240, 170);

            GroupBox densityGroup = new GroupBox();
            densityGroup.Text = "Point density";
            densityGroup.SetBounds(8, 8, 224, 118);
            // The order of these labels defines the mapping to the enum, so adding or reordering a
            // label shifts which density each button returns.
            string[] names = { "Coarse", "Medium", "Fine", "Very fine" };
            m_densityButtons = new RadioButton[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                m_densityButtons[i] = new RadioButton();
                m_densityButtons[i].Text = names[i];
                // Buttons are stacked 23 pixels apart from y = 20, so the four rows end at y =
                // 109, inside the 118-pixel-high group box.
                m_densityButtons[i].SetBounds(12, 20 + i * 23, 200, 20);
                densityGroup.Controls.Add(m_densityButtons[i]);
            }
            // The enum value is used as an array index here, so FINE is assumed to lie in the
            // range 0 to 3.
            m_densityButtons[(int)DRARINIXCloudPntDensity.FINE].Checked = true;

            Button okButton = new Button();
            okButton.Text = "OK";
            // Setting DialogResult makes the button close the modal dialog without a click
            // handler.
            okButton.DialogResult = DialogResult.OK;
            okButton.SetBounds(76, 136, 75, 25);
            Button cancelButton = new Button();
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.SetBounds(157, 136, 75, 25);
            // Enter acts as OK and Esc acts as Cancel.
            AcceptButton = okButton;
            CancelButton = cancelButton;
            Controls.AddRange(new Control[] { densityGroup, okButton, cancelButton });
        }

        /// <summary>The chosen density.</summary>
        public DRARINIXCloudPntDensity CLOUD_DENSITY
        {
            get
            {
                // Only one radio button in the group can be checked, so the first match is the
                // user's choice.
                for (int i = 0; i < m_densityButtons.Length; i++)
                {
                    if (m_densityButtons[i].Checked)
                        return (DRARINIXCloudPntDensity)i;
                }
                // Reached only if no button is checked, in which case the same FINE default as the
                // constructor is reported.
                return DRARINIXCloudPntDensity.FINE;
            }
        }
    }
}
