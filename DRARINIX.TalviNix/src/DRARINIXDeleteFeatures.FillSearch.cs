namespace DRARINIX.TalviNix
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DRARINIX.CADDocuments;
    using DRARINIX.EnSuiteUIUtility;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinListView;
    using Infragistics.Win.UltraWinTabControl;
    using Infragistics.Win;
    using DRARINIX.LorlaLio;
    public partial class DRARINIXDeleteFeatures : CADFeatureBase, IFeatureUI, ICADFeature
    {
        ///<summary>
        ///Fills the Search Fillet options.
        ///</summary>
        public void FillSearchFilletOptions()
        {
            ComboList searchoptions = null;
            // Clearing first keeps repeated calls from stacking duplicate entries.
            drarinixSearchFilletOptionComboBox.Items.Clear();
            // Fillet faces are collected only from visible bodies, so hidden bodies contribute no
            // radii.
            if (!IsFilenameCAA5(m_PartDocument.FileName))
            {
                //fill the search visible list
                m_VisibleFacesList = new List<DRARINIXFaceBody>();
                DRARINIXSearch.m_FacesWithSameSurfaceType(m_PartDocument.GetVisibleBodies(), EnumSurfaces.FILLET_SURFACE, m_VisibleFacesList);
                List<int> Radii = new List<int>();
                foreach (DRARINIXFaceBody cyinder in m_VisibleFacesList)
                {
                    EnumSurfaces facetype = cyinder.GetSurfaceType();
                    // The cast truncates the radius, so radii of 2.4 and 2.9 both list as 2.
                    if (facetype == EnumSurfaces.FILLET_SURFACE)
                        Radii.Add((int)cyinder.GetRadiusOrSemiAxisForRing());
                }
                // Sorting first puts equal radii side by side, so the loop below only has to
                // compare neighbours to remove duplicates.
                Radii.Sort();
                for (int i = 0; i < Radii.Count; i++)
                {
                    if (i != (Radii.Count - 1))
                    {
                        if (Radii[i] == Radii[i + 1])
                        {
                            Radii.RemoveAt(i + 1);
                            // Stepping back one keeps i on the same entry after a removal, so runs
                            // of three or more collapse fully. For example, [2,2,2,5] becomes
                            // [2,5].
                            i = i - 1;
                        }
                    }
                }
                bool flag = false;
                int index = 0;
                foreach (int Radius in Radii)
                {
                    ValueList searchoptionslist = null;
                    // FindListByValue is only asked once the combo holds items. While it is empty,
                    // the radius is added directly.
                    if(drarinixSearchFilletOptionComboBox.Items.Count != 0)
                        searchoptionslist = drarinixSearchFilletOptionComboBox.FindListByValue(Radius);
                    if (searchoptionslist == null)
                        drarinixSearchFilletOptionComboBox.Items.Add(Radius, Radius.ToString());

                    // This compares against the default before it is unit-converted further down,
                    // so the match uses the stored, unconverted value.
                    if (DRARINIXStringWork.Compare(Convert.ToString(m_SearchFilletDefaultValue), Convert.ToString(Radius)))
                    {
                        flag = true;
                        index = drarinixSearchFilletOptionComboBox.Items.Count - 1;
                    }
                    else
                        if (flag == false)
                        index = Radius;
                }
                // If the part has no visible fillets, the radius list is empty and index stays 0.
                drarinixSearchFilletOptionComboBox.SelectedIndex = index;
                m_SearchFilletDefaultValue = GetConvertedValue(m_SearchFilletDefaultValue);
                drarinixFilletNumericSpinControl.UnitName = m_PartDocument.LinearUnits.ToString();
                // The spin limits are scaled by LinearCoefficient so they follow the document's
                // linear units.
                drarinixFilletNumericSpinControl.MaxValue = LinearCoefficient * 10000.0;
                drarinixFilletNumericSpinControl.MinValue = LinearCoefficient * 0.001;
                drarinixFilletNumericSpinControl.MaxValueForRadius = 9999.999;
                drarinixFilletNumericSpinControl.Value = m_SearchFilletDefaultValue;

                // The named options are appended after the radius entries, so radius positions
                // found above keep their indices.
                searchoptions = new ComboList(null, "As_Is", DRARINIXAnalysis.STRING_ASIS);
                drarinixSearchFilletOptionComboBox.Items.Add(searchoptions, searchoptions.Ide.ToString());
                drarinixSearchFilletOptionComboBox.FindStringExact(Convert.ToString(drarinixSearchFilletOptionComboBox.SelectedItem));

                searchoptions = new ComboList(null, "Larger_Fillet", DRARINIXAnalysis.STRING_LARGER_FILLET);
                drarinixSearchFilletOptionComboBox.Items.Add(searchoptions, searchoptions.Ide.ToString());

                searchoptions = new ComboList(null, "All", DRARINIXAnalysis.STRING_ALL_FILLETS);
                drarinixSearchFilletOptionComboBox.Items.Add(searchoptions, searchoptions.Ide.ToString());

                // "As_Is" is offered only for documents that are not downlevel and whose base
                // document is not exploded. Either condition alone removes it.
                if (IsDownlevelDocument)
                    drarinixSearchFilletOptionComboBox.Items.Remove(drarinixSearchFilletOptionComboBox.FindByValueString("As_Is"));
                if(m_PartDocument != null)
                {
                    if(m_PartDocument.BasedOnDocument != null)
                        if(CCEMBDFile2.IsExploded(m_PartDocument.BasedOnDocument.FileName))
                            drarinixSearchFilletOptionComboBox.Items.Remove(drarinixSearchFilletOptionComboBox.FindByValueString("As_Is"));
                }
            }
            else
            {
                // For CAA5 files no face search runs, and only the "All" option is offered.
                m_SearchFilletDefaultValue = GetConvertedValue(m_SearchFilletDefaultValue);
                drarinixFilletNumericSpinControl.UnitName = m_PartDocument.LinearUnits.ToString();
                drarinixFilletNumericSpinControl.MaxValue = LinearCoefficient * DRARINIXInstance.MaxLengthValue();
                drarinixFilletNumericSpinControl.MinValue = LinearCoefficient * 0.001;
                drarinixFilletNumericSpinControl.MaxValueForRadius = 9999.999;
                drarinixFilletNumericSpinControl.Value = m_SearchFilletDefaultValue;
                searchoptions = new ComboList(null, "All", DRARINIXAnalysis.STRING_ALL_FILLETS);
                drarinixSearchFilletOptionComboBox.Items.Add(searchoptions, searchoptions.Ide.ToString());
            }
        }
    }
}
