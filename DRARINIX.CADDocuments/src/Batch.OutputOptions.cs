/*
 * Sets up the batch form's output-option group for the chosen target format and loads saved
 * settings into it. InitializeOutputOptionGB first hides and empties every option control. It then
 * shows only the labels, combos and checkbox that the format uses, fills them (FillVersionInfo for
 * version lists from FileDialogs), and records the format in m_FileTypeEnum. ReadOutputOption then
 * switches on m_FileTypeEnum and selects combo entries to match BatchSettings.m_BatchSettings, so
 * it relies on the lists having been filled for the same format. The methods share
 * selectedOutputType, m_InputFileType and m_FileTypeEnum; SetInputOption separately sets the
 * entity-type checkboxes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Shared;
using System.Collections;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabControl;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using System.Linq;

namespace DRARINIX.CADDocuments
{
    public partial class Batch : DocumentBase, IDocument, ICCEProgressDialog, IUIElementCreationFilter
    {
        /// <summary>
        /// Resetting first keeps controls and entries from a previously chosen format from showing.
        /// A null type returns after the reset, so everything stays hidden and m_FileTypeEnum keeps
        /// its old value. Any string not listed, including a lowercase spelling, sets
        /// m_FileTypeEnum to None with all options hidden.
        /// </summary>
        private void InitializeOutputOptionGB(string m_fileType)
        {
            SetInitialVisibilityStateforOutputUIControls();

            if (m_fileType == null)
                return;

            // Make only the needed UI visible
            switch (m_fileType)
            {
                // Text versus binary is decided by a substring test on selectedOutputType, not on
                // m_fileType. For example, an output type containing "x_t" gives PARASOLIDTEXT,
                // and any other gives PARASOLIDBINARY.
                case "PARASOLID":
                    drarinixFirstLabel.Visible = true;
                    drarinixFirstLabel.Text = "Version";
                    drarinixFirstComboBox.Visible = true;
                    FillVersionInfo();

                    // Check if it is text according to the Output FileType selection
                    if (selectedOutputType.Contains("x_t"))
                        m_FileTypeEnum = OUTPUTFILETYPE.PARASOLIDTEXT;
                    else
                        m_FileTypeEnum = OUTPUTFILETYPE.PARASOLIDBINARY;
                    break;

                case "UNIGRAPHICS":
                    drarinixFirstLabel.Visible = true;
                    drarinixFirstLabel.Text = "Version";
                    drarinixSecondLabel.Visible = true;
                    drarinixSecondLabel.Text = "Units";
                    drarinixFirstComboBox.Visible = true;
                    FillVersionInfo();
                    drarinixSecondComboBox.Visible = true;
                    // Entries get data values 1 and 2, and index 0 (MM) is the default.
                    // ReadOutputOption relies on index 1 being INCH.
                    drarinixSecondComboBox.Items.Add(1, "MM");
                    drarinixSecondComboBox.Items.Add(2, "INCH");
                    drarinixSecondComboBox.SelectedIndex = 0;
                    m_FileTypeEnum = OUTPUTFILETYPE.UNIGRAPHICS;
                    break;

                case "CATIAV4":
                    drarinixFirstLabel.Visible = true;
                    drarinixFirstLabel.Text = "Units";
                    drarinixSecondLabel.Visible = true;
                    drarinixSecondLabel.Text = "Model Dimension";
                    drarinixFirstComboBox.Visible = true;
                    drarinixFirstComboBox.Items.Add(1, "MM");
                    drarinixFirstComboBox.Items.Add(2, "INCH");
                    drarinixFirstComboBox.SelectedIndex = 0;
                    drarinixSecondComboBox.Visible = true;
                    drarinixSecondComboBox.Items.Clear();
                    // ReadOutputOption matches these display texts exactly against
                    // CatiaV4Opt.ModelDimension, so a stored value must read like "5000 (MM)" to
                    // be selected. Otherwise the first entry is kept.
                    drarinixSecondComboBox.Items.Add(1, "10000 (MM)");
                    drarinixSecondComboBox.Items.Add(2, "5000 (MM)");
                    drarinixSecondComboBox.Items.Add(3, "2000 (MM)");
                    drarinixSecondComboBox.SelectedIndex = 0;

                    // An output type containing "exp" selects the export variant, and any other
                    // selects the model variant.
                    if (selectedOutputType.Contains("exp"))
                        m_FileTypeEnum = OUTPUTFILETYPE.CATIAV4EXPORT;
                    else
                        m_FileTypeEnum = OUTPUTFILETYPE.CATIAV4MODEL;
                    break;

                case "CATIAV5":
                    drarinixFirstLabel.Visible = true;
                    drarinixFirstLabel.Text = "Version";
                    drarinixFirstComboBox.Visible = true;
                    FillVersionInfo();
                    m_FileTypeEnum = OUTPUTFILETYPE.CATIAV5;
                    break;

                case "IGES":
                    drarinixFirstLabel.Visible = true;
                    drarinixFirstLabel.Text = "Version";
                    drarinixSecondLabel.Visible = true;
                    drarinixSecondLabel.Text = "Units";
                    // The third label and combo get their text and items here, but their
                    // visibility is not changed, so they stay as the reset left them.
                    // ReadOutputOption still sets the third combo's index from IGESOpt.TrimOption.
                    drarinixThirdLabel.Text = "Trim Option";
                    drarinixFourthLabel.Visible = true;
                    drarinixFourthLabel.Text = "Solid As";
                    drarinixFirstComboBox.Visible = true;
                    FillVersionInfo();
                    drarinixSecondComboBox.Visible = true;
                    drarinixSecondComboBox.Items.Add(1, "MM");
                    drarinixSecondComboBox.Items.Add(2, "INCH");
                    drarinixSecondComboBox.SelectedIndex = 0;
                    drarinixThirdComboBox.Items.Clear();
                    // Index 1 is XYZ, which ReadOutputOption selects when TrimOption is exactly
                    // "XYZ".
                    drarinixThirdComboBox.Items.Add(1, "UV");
                    drarinixThirdComboBox.Items.Add(2, "XYZ");
                    drarinixThirdComboBox.SelectedIndex = 0;
                    drarinixFourthComboBox.Visible = true;
                    // Index 0 is MSBO, so ReadOutputOption maps SolidAs "MSBO" to 0 and every
                    // other value to Trimmed Surfaces.
                    drarinixFourthComboBox.Items.Add(1, "MSBO");
                    drarinixFourthComboBox.Items.Add(2, "Trimmed Surfaces");
                    drarinixFourthComboBox.SelectedIndex = 0;
                    m_FileTypeEnum = OUTPUTFILETYPE.IGES;
                    break;

                case "SOLIDWORKS":
                    drarinixFirstLabel.Visible = true;
                    drarinixFirstLabel.Text = "Version";
                    drarinixFirstComboBox.Visible = true;
                    FillVersionInfo();
                    m_FileTypeEnum = OUTPUTFILETYPE.SOLIDWORKS;
                    break;

                case "STEP":
                    drarinixFirstLabel.Visible = true;
                    drarinixFirstLabel.Text = "Format";
                    drarinixFirstComboBox.Visible = true;
                    FillVersionInfo();
                    // The validate checkbox appears only for STEP output from a CATIAV5 input. It
                    // is moved onto the second label's position, a slot STEP leaves empty, so it
                    // fills that row. A null m_InputFileType would throw here, because CompareTo
                    // is called on it.
                    if (m_InputFileType.CompareTo("CATIAV5") == 0)
                    {
                        drarinixValidateBodyCheckBox.Visible = true;
                        drarinixValidateBodyCheckBox.Location = drarinixSecondLabel.Location;
                    }
                    m_FileTypeEnum = OUTPUTFILETYPE.STEP;
                    break;

                case "CGR":
                    drarinixFirstLabel.Visible = true;
                    drarinixFirstLabel.Text = "Version";
                    drarinixFirstComboBox.Visible = true;
                    FillVersionInfo();
                    m_FileTypeEnum = OUTPUTFILETYPE.CGR;
                    break;

                // These formats have no option controls, so they only set m_FileTypeEnum and the
                // group stays hidden.
                case "STLB":
                    m_FileTypeEnum = OUTPUTFILETYPE.STLB;
                    break;

                case "STLT":
                    m_FileTypeEnum = OUTPUTFILETYPE.STLT;
                    break;

                // "JT" and "JTG" both map to JTG.
                case "JT":
                case "JTG":
                    m_FileTypeEnum = OUTPUTFILETYPE.JTG;
                    break;

                case "JTV":
                    m_FileTypeEnum = OUTPUTFILETYPE.JTV;
                    break;

                case "PDF3D":
                    m_FileTypeEnum = OUTPUTFILETYPE.PDF3D;
                    break;

                case "VDA":
                    m_FileTypeEnum = OUTPUTFILETYPE.VDA;
                    break;

                case "DWF":
                    m_FileTypeEnum = OUTPUTFILETYPE.DWF;
                    break;

                case "DWFX":
                    m_FileTypeEnum = OUTPUTFILETYPE.DWFX;
                    break;

                default:
                    m_FileTypeEnum = OUTPUTFILETYPE.None;
                    break;
            }
        }

        /// <summary>
        /// Hides every option control and empties all four combos. Clearing matters because each
        /// case adds entries with Items.Add; without it, switching formats would append to the old
        /// lists.
        /// </summary>
        private void SetInitialVisibilityStateforOutputUIControls()
        {
            drarinixFirstLabel.Visible = false;
            drarinixSecondLabel.Visible = false;
            drarinixThirdLabel.Visible = false;
            drarinixFourthLabel.Visible = false;
            drarinixFirstComboBox.Visible = false;
            drarinixSecondComboBox.Visible = false;
            drarinixThirdComboBox.Visible = false;
            drarinixFourthComboBox.Visible = false;
            drarinixValidateBodyCheckBox.Visible = false;
            drarinixFirstComboBox.Items.Clear();
            drarinixSecondComboBox.Items.Clear();
            drarinixThirdComboBox.Items.Clear();
            drarinixFourthComboBox.Items.Clear();
        }

        /// <summary>
        /// Fills the first combo with the keys of the version dictionary that FileDialogs returns
        /// for selectedOutputType. The data values run from 1, and the key equal to the default
        /// version is selected. For example, keys "A","B","C" with default "B" give three entries
        /// with SelectedIndex 1. If no key matches, the first entry is selected. If the dictionary
        /// is null or empty, the combo stays empty with no selection.
        /// </summary>
        private void FillVersionInfo()
        {
            Dictionary<string, string> versions = FileDialogs.GetFilterVersions(selectedOutputType);
            string defaultVersion = FileDialogs.GetDefaultVersion(selectedOutputType);
            int selectedIndex = 0;

            if (versions != null && versions.Count > 0)
            {
                // Copying the keys into an ArrayList allows indexed access. Entries appear in the
                // dictionary's key enumeration order.
                ArrayList keys = new ArrayList(versions.Keys);
                for (int i = 0; i < versions.Count; i++)
                {
                    drarinixFirstComboBox.Items.Add(i + 1, keys[i].ToString());
                    if (defaultVersion == keys[i].ToString())
                        selectedIndex = i;
                }
                drarinixFirstComboBox.SelectedIndex = selectedIndex;
                versions.Clear();
                versions = null;
            }
        }

        /// <summary>
        /// Sets the five entity-type checkboxes directly from the arguments.
        /// </summary>
        private void SetInputOption(bool solid, bool sheet, bool wireframe, bool points, bool hidden)
        {
            drarinixSolidCheckBox.Checked = solid;
            drarinixSheetCheckBox.Checked = sheet;
            drarinixWireframeCheckBox.Checked = wireframe;
            drarinixPointsCheckBox.Checked = points;
            drarinixProcesshiddenentityCheckBox.Checked = hidden;
            // Called after all checkboxes are set, so the representation display reflects the new
            // combination at once.
            ShowHideRepresentations();
        }

        /// <summary>
        /// Applies the stored settings for the current m_FileTypeEnum to the controls
        /// InitializeOutputOptionGB prepared. Each version lookup first sets a fallback index and
        /// then looks for a matching entry, keeping the first match. Some formats match with
        /// Contains and others with exact string.Compare, so the same stored text can select
        /// differently.
        /// </summary>
        private void ReadOutputOption()
        {
            switch (m_FileTypeEnum)
            {
                case OUTPUTFILETYPE.PARASOLIDTEXT:
                case OUTPUTFILETYPE.PARASOLIDBINARY:
                    {
                        string version = BatchSettings.m_BatchSettings.ParasolidOpt.Version;
                        // The fourth entry is the fallback when no display text contains the
                        // stored version. Because Contains is a substring test, the first entry
                        // whose text includes the stored string wins, even if a later entry
                        // matches it more exactly.
                        drarinixFirstComboBox.SelectedIndex = 3;
                        for (int i = 0; i < drarinixFirstComboBox.Items.Count; i++)
                        {
                            if (drarinixFirstComboBox.Items[i].DisplayText.Contains(version))
                            {
                                drarinixFirstComboBox.SelectedIndex = i;
                                break;
                            }
                        }
                        // Only the exact string "Yes" checks the box. Any other value, including
                        // null, clears it.
                        drarinixValidateBodyCheckBox.Checked = BatchSettings.m_BatchSettings.ParasolidOpt.ValidateSolid == "Yes";
                        break;
                    }

                case OUTPUTFILETYPE.UNIGRAPHICS:
                    {
                        // Only exactly "INCH" selects index 1. Null or any other text selects MM.
                        if (BatchSettings.m_BatchSettings.UnigraphicsOpt.Units == "INCH")
                            drarinixSecondComboBox.SelectedIndex = 1;
                        else
                            drarinixSecondComboBox.SelectedIndex = 0;

                        // Unigraphics falls back to the second version entry before the substring
                        // search.
                        drarinixFirstComboBox.SelectedIndex = 1;
                        string version = BatchSettings.m_BatchSettings.UnigraphicsOpt.Version;
                        for (int i = 0; i < drarinixFirstComboBox.Items.Count; i++)
                        {
                            if (drarinixFirstComboBox.Items[i].DisplayText.Contains(version))
                            {
                                drarinixFirstComboBox.SelectedIndex = i;
                                break;
                            }
                        }
                        drarinixValidateBodyCheckBox.Checked = BatchSettings.m_BatchSettings.UnigraphicsOpt.ValidateSolid == "Yes";
                        break;
                    }

                case OUTPUTFILETYPE.CATIAV4MODEL:
                case OUTPUTFILETYPE.CATIAV4EXPORT:
                    {
                        if (BatchSettings.m_BatchSettings.CatiaV4Opt.Units == "INCH")
                            drarinixFirstComboBox.SelectedIndex = 1;
                        else
                            drarinixFirstComboBox.SelectedIndex = 0;

                        string modelDimension = BatchSettings.m_BatchSettings.CatiaV4Opt.ModelDimension;
                        // The model dimension is matched by exact, case-sensitive comparison, with
                        // the first entry as fallback.
                        int count = drarinixSecondComboBox.Items.Count;
                        drarinixSecondComboBox.SelectedIndex = 0;
                        for (int i = 0; i < count; i++)
                        {
                            if (string.Compare(drarinixSecondComboBox.Items[i].DisplayText, modelDimension) == 0)
                            {
                                drarinixSecondComboBox.SelectedIndex = i;
                                break;
                            }
                        }
                        break;
                    }

                case OUTPUTFILETYPE.CATIAV5:
                    {
                        string version = BatchSettings.m_BatchSettings.CatiaV5Opt.Version;
                        int count = drarinixFirstComboBox.Items.Count;
                        // CATIAV5 versions use exact comparison rather than Contains, so a stored
                        // partial version falls back to the first entry.
                        drarinixFirstComboBox.SelectedIndex = 0;
                        for (int i = 0; i < count; i++)
                        {
                            if (string.Compare(drarinixFirstComboBox.Items[i].DisplayText, version) == 0)
                            {
                                drarinixFirstComboBox.SelectedIndex = i;
                                break;
                            }
                        }
                        break;
                    }

                case OUTPUTFILETYPE.IGES:
                    {
                        if (BatchSettings.m_BatchSettings.IGESOpt.Units == "INCH")
                            drarinixSecondComboBox.SelectedIndex = 1;
                        else
                            drarinixSecondComboBox.SelectedIndex = 0;

                        // The combo index follows the item order set in InitializeOutputOptionGB
                        // for IGES: 0 is MSBO and 1 is Trimmed Surfaces.
                        if (BatchSettings.m_BatchSettings.IGESOpt.SolidAs == "MSBO")
                            drarinixFourthComboBox.SelectedIndex = 0;
                        else
                            drarinixFourthComboBox.SelectedIndex = 1;

                        // Exactly "XYZ" selects index 1, and anything else selects UV at index 0.
                        if (BatchSettings.m_BatchSettings.IGESOpt.TrimOption == "XYZ")
                            drarinixThirdComboBox.SelectedIndex = 1;
                        else
                            drarinixThirdComboBox.SelectedIndex = 0;

                        // The IGES version, like CATIAV5, is matched exactly, with the first entry
                        // as fallback.
                        string version = BatchSettings.m_BatchSettings.IGESOpt.Version;
                        int count = drarinixFirstComboBox.Items.Count;
                        drarinixFirstComboBox.SelectedIndex = 0;
                        for (int i = 0; i < count; i++)
                        {
                            if (string.Compare(drarinixFirstComboBox.Items[i].DisplayText, version) == 0)
                            {
                                drarinixFirstComboBox.SelectedIndex = i;
                                break;
                            }
                        }
                        break;
                    }

                case OUTPUTFILETYPE.SOLIDWORKS:
                    {
                        // SolidWorks falls back to the second entry and then searches by
                        // substring, like Parasolid and Unigraphics.
                        drarinixFirstComboBox.SelectedIndex = 1;
                        string version = BatchSettings.m_BatchSettings.SolidWorksOpt.Version;
                        for (int i = 0; i < drarinixFirstComboBox.Items.Count; i++)
                        {
                            if (drarinixFirstComboBox.Items[i].DisplayText.Contains(version))
                            {
                                drarinixFirstComboBox.SelectedIndex = i;
                                break;
                            }
                        }
                        drarinixValidateBodyCheckBox.Checked = BatchSettings.m_BatchSettings.SolidWorksOpt.ValidateSolid == "Yes";
                        break;
                    }

                case OUTPUTFILETYPE.STEP:
                    {
                        // The STEP format is chosen by position, not by text: exactly "AP 214"
                        // selects index 1, and anything else index 0. This assumes the list from
                        // FillVersionInfo has that format second.
                        if (BatchSettings.m_BatchSettings.StepOpt.Format == "AP 214")
                            drarinixFirstComboBox.SelectedIndex = 1;
                        else
                            drarinixFirstComboBox.SelectedIndex = 0;

                        // The checkbox is visible only for STEP output from CATIAV5 input, so the
                        // stored double-translation flag is applied only in that case.
                        if (drarinixValidateBodyCheckBox.Visible)
                            drarinixValidateBodyCheckBox.Checked = BatchSettings.m_BatchSettings.StepOpt.IsDoubleTranslation == "Yes";
                        break;
                    }

                case OUTPUTFILETYPE.CGR:
                    {
                        drarinixFirstComboBox.SelectedIndex = 1;
                        string version = BatchSettings.m_BatchSettings.CGROpt.Version;
                        // A null stored version keeps the fallback second entry. This check comes
                        // before the loop because Contains throws on a null argument.
                        if (version == null)
                            break;

                        for (int i = 0; i < drarinixFirstComboBox.Items.Count; i++)
                        {
                            if (drarinixFirstComboBox.Items[i].DisplayText.Contains(version))
                            {
                                drarinixFirstComboBox.SelectedIndex = i;
                                break;
                            }
                        }
                        break;
                    }

                // Formats without option controls, and None, have nothing to restore.
                default:
                    break;
            }
        }
    }
}
