using System;
using PLMComponents.Parasolid.PK_.Unsafe;

namespace DRARINIX.TalviNix
{
    public partial class DRARINIXSearchFeatures
    {
        /// <summary>
        /// The fillet radius limit of the kernel's blend search, from the option combo (any, equal
        /// to, at most, at least, equal to selected) and the spin value in display units.
        /// </summary>
        private double_constraint_t GetFilletDoubleConstraint()
        {
            double_constraint_t constraint = new double_constraint_t();
            constraint.value = Convert.ToDouble(drarinixFilletNumericSpinControl.Value) / CADDocument.GetDisplayConverFactor();
            switch (drarinixSearchFilletOptionComboBox.SelectedIndex)
            {
                case 1:
                case 4:
                    constraint.comparison = comparison_t.equal;
                    break;
                case 2:
                    constraint.comparison = comparison_t.less;
                    break;
                case 3:
                    constraint.comparison = comparison_t.greater;
                    break;
                default:
                    constraint.comparison = comparison_t.greater;
                    constraint.value = 0.0;
                    break;
            }
            return constraint;
        }

        /// <summary>
        /// The hole limit of the kernel's detail search: every hole; the holes are then kept by
        /// CheckValueWithCond on their diameter, depth or taper angle.
        /// </summary>
        private double_constraint_t GetHoleDoubleConstraint()
        {
            double_constraint_t constraint = new double_constraint_t();
            constraint.comparison = comparison_t.greater;
            constraint.value = 0.0;
            return constraint;
        }
    }
}
