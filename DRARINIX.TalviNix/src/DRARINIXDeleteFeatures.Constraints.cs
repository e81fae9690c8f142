using System;
using PLMComponents.Parasolid.PK_.Unsafe;

namespace DRARINIX.TalviNix
{
    public partial class DRARINIXDeleteFeatures
    {
        /// <summary>
        /// The fillet radius limit of the kernel's blend search: none for all fillets, else from
        /// the search option (equal to, at most, at least, equal to selected) and the spin value
        /// in display units.
        /// </summary>
        private double_constraint_t GetFilletDoubleConstraint()
        {
            double_constraint_t constraint = new double_constraint_t();
            constraint.comparison = comparison_t.greater;
            if (FillettypeComboBox.SelectedIndex != (int)FILLET_SEARCH_TYPE.ALL_FILLETS_WITH_RADIUS)
                return constraint;
            constraint.value = Convert.ToDouble(drarinixFilletNumericSpinControl.Value) / CADDocument.GetDisplayConverFactor();
            switch ((FEATURE_SEARCH_OPTION)drarinixSearchFilletOptionComboBox.SelectedIndex)
            {
                case FEATURE_SEARCH_OPTION.LessThanOrEqualTo:
                    constraint.comparison = comparison_t.less;
                    break;
                case FEATURE_SEARCH_OPTION.GreateThanOrEqualTo:
                    constraint.comparison = comparison_t.greater;
                    break;
                default:
                    constraint.comparison = comparison_t.equal;
                    break;
            }
            return constraint;
        }

        /// <summary>
        /// The hole limit of the kernel's detail search: every hole; the holes are then kept by
        /// the chosen hole type on their diameter, depth or taper angle.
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
