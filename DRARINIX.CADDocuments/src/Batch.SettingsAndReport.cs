/*
 * Copies the form's check boxes, combo boxes and output-folder choice into the shared
 * LoadSettings.m_LoadSettings and BatchSettings.m_BatchSettings objects, builds an HTML report of
 * a batch run, and adds buttons to tree cells through the IUIElementCreationFilter hooks. The
 * report walks processListView's items and looks up each item's Name in fileSet to get the output
 * path. Small cell helpers then turn that path into linked or plain table cells and derive the
 * log-file link from it. The creation filter reacts to each tree cell being laid out: it places an
 * Edit, Remove or Conflict button over the cell and pushes the existing child elements past the
 * button's right edge. A helper also resets the per-row progress bars hosted in the list view.
 */
#region Namespace Declartions

using System;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinProgressBar;
using Infragistics.Win.UltraWinTree;

using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using DRARINIX.EnSuiteUIUtility;

#endregion Namespace Declartions

namespace DRARINIX.CADDocuments
{
    /// <summary>
    ///  Batch translation document: saves the translation settings and builds the translation report.
    /// </summary>
    public partial class Batch : DocumentBase, IDocument, ICCEProgressDialog, IUIElementCreationFilter
    {
        /// <summary>
        /// The SaveBatchSettings method saves the CAD load settings, the output format options and the output folder options.
        /// </summary>
        private void SaveBatchSettings()
        {
            #region CAD Translation Setting Save

            // Both branches of each check-box test write a value, so clearing a box resets a flag
            // that was stored as true earlier.
            if (drarinixSolidCheckBox.Checked == true)
            {
                LoadSettings.m_LoadSettings.loadCADSettings.Solids = true;
            }
            else
            {
                LoadSettings.m_LoadSettings.loadCADSettings.Solids = false;
            }

            if (drarinixSheetCheckBox.Checked == true)
            {
                LoadSettings.m_LoadSettings.loadCADSettings.Sheets = true;
            }
            else
            {
                LoadSettings.m_LoadSettings.loadCADSettings.Sheets = false;
            }

            if (drarinixWireframeCheckBox.Checked == true)
            {
                LoadSettings.m_LoadSettings.loadCADSettings.Wireframe = true;
            }
            else
            {
                LoadSettings.m_LoadSettings.loadCADSettings.Wireframe = false;
            }

            if (drarinixPointsCheckBox.Checked == true)
            {
                LoadSettings.m_LoadSettings.loadCADSettings.Points = true;
            }
            else
            {
                LoadSettings.m_LoadSettings.loadCADSettings.Points = false;
            }

            if (drarinixProcesshiddenentityCheckBox.Checked == true)
            {
                LoadSettings.m_LoadSettings.loadCADSettings.ProcessHiddenEntities = true;
            }
            else
            {
                LoadSettings.m_LoadSettings.loadCADSettings.ProcessHiddenEntities = false;
            }

            #endregion CAD Translation Setting Save

            // The same combo boxes mean different things per output type. For UNIGRAPHICS and IGES
            // the second combo holds units, while for the CATIA V4 types the first combo holds
            // units. Any type without a case leaves BatchSettings untouched.
            switch (m_FileTypeEnum)
            {
                case OUTPUTFILETYPE.PARASOLIDTEXT:
                case OUTPUTFILETYPE.PARASOLIDBINARY:
                    // Both Parasolid variants share one option block, and the version is stored as
                    // the combo's displayed text, not its index.
                    BatchSettings.m_BatchSettings.ParasolidOpt.Version = drarinixFirstComboBox.Text;

                    if (drarinixValidateBodyCheckBox.Checked == true)
                    {
                        BatchSettings.m_BatchSettings.ParasolidOpt.ValidateSolid = "Yes";
                    }
                    else
                    {
                        BatchSettings.m_BatchSettings.ParasolidOpt.ValidateSolid = "No";
                    }
                    break;

                case OUTPUTFILETYPE.UNIGRAPHICS:
                    // Only index 1 maps to INCH; any other index, including -1 when nothing is
                    // selected, stores MM.
                    if (drarinixSecondComboBox.SelectedIndex == 1)
                    {
                        BatchSettings.m_BatchSettings.UnigraphicsOpt.Units = "INCH";
                    }
                    else
                    {
                        BatchSettings.m_BatchSettings.UnigraphicsOpt.Units = "MM";
                    }

                    BatchSettings.m_BatchSettings.UnigraphicsOpt.Version = drarinixFirstComboBox.Text;

                    if (drarinixValidateBodyCheckBox.Checked == true)
                    {
                        BatchSettings.m_BatchSettings.UnigraphicsOpt.ValidateSolid = "Yes";
                    }
                    else
                    {
                        BatchSettings.m_BatchSettings.UnigraphicsOpt.ValidateSolid = "No";
                    }
                    break;

                // The CATIA V4 model and export cases write the same CatiaV4Opt fields in the same
                // way, so both types share one stored units and dimension setting.
                case OUTPUTFILETYPE.CATIAV4MODEL:
                    if (drarinixFirstComboBox.SelectedIndex == 1)
                    {
                        BatchSettings.m_BatchSettings.CatiaV4Opt.Units = "INCH";
                    }
                    else
                    {
                        BatchSettings.m_BatchSettings.CatiaV4Opt.Units = "MM";
                    }

                    // The model dimension is kept as the second combo's text, exactly as
                    // displayed.
                    BatchSettings.m_BatchSettings.CatiaV4Opt.ModelDimension = drarinixSecondComboBox.Text;
                    break;

                case OUTPUTFILETYPE.CATIAV4EXPORT:
                    if (drarinixFirstComboBox.SelectedIndex == 1)
                    {
                        BatchSettings.m_BatchSettings.CatiaV4Opt.Units = "INCH";
                    }
                    else
                    {
                        BatchSettings.m_BatchSettings.CatiaV4Opt.Units = "MM";
                    }

                    BatchSettings.m_BatchSettings.CatiaV4Opt.ModelDimension = drarinixSecondComboBox.Text;
                    break;

                case OUTPUTFILETYPE.CATIAV5:
                    // CATIA V5 stores only a version string; no units or validation flag are saved
                    // for it.
                    BatchSettings.m_BatchSettings.CatiaV5Opt.Version = drarinixFirstComboBox.Text;
                    break;

                case OUTPUTFILETYPE.IGES:
                    if (drarinixSecondComboBox.SelectedIndex == 1)
                    {
                        BatchSettings.m_BatchSettings.IGESOpt.Units = "INCH";
                    }
                    else
                    {
                        BatchSettings.m_BatchSettings.IGESOpt.Units = "MM";
                    }

                    // Index 0 of the fourth combo gives MSBO; every other index, including -1,
                    // gives Trimmed Surfaces.
                    if (drarinixFourthComboBox.SelectedIndex == 0)
                    {
                        BatchSettings.m_BatchSettings.IGESOpt.SolidAs = "MSBO";
                    }
                    else
                    {
                        BatchSettings.m_BatchSettings.IGESOpt.SolidAs = "Trimmed Surfaces";
                    }

                    // Index 1 of the third combo gives XYZ trimming; anything else falls back to
                    // UV.
                    if (drarinixThirdComboBox.SelectedIndex == 1)
                    {
                        BatchSettings.m_BatchSettings.IGESOpt.TrimOption = "XYZ";
                    }
                    else
                    {
                        BatchSettings.m_BatchSettings.IGESOpt.TrimOption = "UV";
                    }

                    BatchSettings.m_BatchSettings.IGESOpt.Version = drarinixFirstComboBox.Text;
                    break;

                case OUTPUTFILETYPE.SOLIDWORKS:
                    if (drarinixValidateBodyCheckBox.Checked == true)
                    {
                        BatchSettings.m_BatchSettings.SolidWorksOpt.ValidateSolid = "Yes";
                    }
                    else
                    {
                        BatchSettings.m_BatchSettings.SolidWorksOpt.ValidateSolid = "No";
                    }

                    BatchSettings.m_BatchSettings.SolidWorksOpt.Version = drarinixFirstComboBox.Text;
                    break;

                case OUTPUTFILETYPE.STEP:
                    // Index 1 selects AP 214; any other index stores AP 203.
                    if (drarinixFirstComboBox.SelectedIndex == 1)
                    {
                        BatchSettings.m_BatchSettings.StepOpt.Format = "AP 214";
                    }
                    else
                    {
                        BatchSettings.m_BatchSettings.StepOpt.Format = "AP 203";
                    }

                    // For STEP the validate-body check box is read as the double-translation flag,
                    // stored as the strings Yes or No.
                    if (drarinixValidateBodyCheckBox.Checked == true)
                    {
                        BatchSettings.m_BatchSettings.StepOpt.IsDoubleTranslation = "Yes";
                    }
                    else
                    {
                        BatchSettings.m_BatchSettings.StepOpt.IsDoubleTranslation = "No";
                    }
                    break;

                case OUTPUTFILETYPE.CGR:
                    BatchSettings.m_BatchSettings.CGROpt.Version = drarinixFirstComboBox.Text;
                    break;
            }

            // The folder path is saved even when the same-as-input option is chosen, so the text
            // box value survives either choice.
            BatchSettings.m_BatchSettings.outputFolderOptions.FolderPath = outputDirTextBox.Text;
            // Only the first radio option (CheckedIndex 0) means same-as-input; any other index,
            // including -1, stores false.
            if (outputFolderOption.CheckedIndex == 0)
            {
                BatchSettings.m_BatchSettings.outputFolderOptions.bSameAsInputFolderPath = true;
            }
            else
            {
                BatchSettings.m_BatchSettings.outputFolderOptions.bSameAsInputFolderPath = false;
            }
        }

        /// <summary>
        ///  To Generate Report for Batch Translation
        /// </summary>
        private string GetBatchReportInHTML()
        {
            // Builds the whole page by string concatenation: a title table with the current time,
            // a summary line, then a bordered results table with one row per translated file.
            string htmlString = "<html>\n<head>\n</head>\n<body bgcolor='gainsboro'>";
            htmlString += "<div style='position: absolute; top: 15; left: 60'>";
            htmlString += "<table width='1000'>";
            htmlString += "<tr>";
            htmlString += "<td height = '45' width='1000'><b><p align = 'center'><font face='Verdana' size='4'>";
            htmlString += "Batch&nbspTranslation&nbspReport";
            htmlString += "</font></b></p></td>";
            htmlString += "<td width='20%'><p align = 'right'><font face='Verdana' size='2'>";
            // The local time is appended using its default string conversion, so its format
            // follows the current culture.
            htmlString += DateTime.Now.ToLocalTime();
            htmlString += "</font></p></td></tr></table>";

            htmlString += "</tr></td>";
            htmlString += "<table width='1000'>";
            htmlString += "<tr>";
            htmlString += "<td width='70%'><p align = 'left'><font face='Segoe UI Light' size='3'>";
            // The summary counts come from successCount and fileSet.Count rather than from the
            // rows written below. For example, successCount 3 and five entries in fileSet read "3
            // file(s) of 5 file(s) successfully translated."
            htmlString += successCount + "&nbspfile(s)&nbspof&nbsp" + fileSet.Count + "&nbspfile(s)&nbspsuccessfully&nbsptranslated.";
            htmlString += "</font></p></td>";
            htmlString += "<tr height ='10'><td></td></tr>";
            htmlString += "<tr><td>";
            htmlString += "<table  width='" + 1000 + "' border='1' cellspacing='0' cellpadding='5'>";
            htmlString += "<tr>";

            htmlString += GetTableColumnTag("SNo.", "40");
            htmlString += GetTableColumnTag("Input File", "440");
            htmlString += GetTableColumnTag("Output File", "440");
            htmlString += GetTableColumnTag("Result", "80");
            htmlString += GetTableColumnTag("Log File", "80");
            htmlString += "</tr>";
            // sno is increased only when a row is written, so serial numbers stay contiguous when
            // list items are skipped.
            int sno = 0;
            foreach (ListViewItem lvItem in processListView.Items)
            {
                // The list item's Name is the key into fileSet, and the value found is the output
                // file path. Items missing from fileSet produce no row at all.
                string keyValue = lvItem.Name;
                string valueStr = string.Empty;
                bool isExist = fileSet.TryGetValue(keyValue, out valueStr);

                if (isExist == true)
                {
                    // The result defaults to Failed. It becomes Successful only when
                    // GetTranslationResult returns exactly "Success"; a null, empty or any other
                    // string stays Failed.
                    string result = "Failed";
                    string isSuccess = GetTranslationResult(lvItem);
                    if (!string.IsNullOrEmpty(isSuccess))
                    {
                        result = isSuccess == "Success" ? "Successful" : "Failed";
                    }
                    sno++;
                    htmlString += "<tr>";
                    htmlString += GetTableRowTag(sno.ToString());
                    htmlString += GetTableRowTagWithLink1(keyValue, keyValue);
                    // A successful output path is passed through the link helper, which links it
                    // if the file exists. A failed one is shown as plain text.
                    switch (result)
                    {
                        case ("Successful"):
                            htmlString += GetTableRowTagWithLink1(valueStr, valueStr);
                            break;
                        case ("Failed"):
                            htmlString += GetTableRowTag(valueStr);
                            break;
                    }
                    htmlString += GetTableRowTag1(result);
                    // The log column is derived from the output path, not from the input path.
                    htmlString += GetTableRowTagWithLink("View", valueStr);
                    htmlString += "</tr>";
                }
            }

            htmlString += "</body></html>";
            return htmlString;
        }

        /// <summary>
        /// To Get all Table Column headers to be constructed
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="widthStr"></param>
        /// <returns></returns>
        private string GetTableColumnTag(string columnName, string widthStr)
        {
            // widthStr goes into the width attribute and the column name is padded with a
            // non-breaking space on each side, on a light blue header cell.
            return string.Format("<td  bgcolor='lightblue' width='{0}' height='24'><p align = 'center'><b><font face='Verdana' size='2'>&nbsp{1}&nbsp</font></b></p></td>", widthStr, columnName);
        }

        /// <summary>
        /// To Construct cell tag in HTML report with dynamic content
        /// </summary>
        /// <param name="cellText"></param>
        /// <returns></returns>
        private string GetTableRowTag(string cellText)
        {
            // fileColor stays empty and fills the width attribute, so data cells are written with
            // width='' and take their width from the header row.
            string fileColor = string.Empty;
            return string.Format("<td  bgcolor='white' width='{0}' height='10'><p align = 'left'><font face='Verdana' size='2'>{1}</font></p></td>", fileColor, cellText);
        }

        /// <summary>
        /// Formats the Result cell: text is red (#FF0000) when it is exactly "Failed" and dark
        /// green (#003322) for any other value. The empty linkPath fills the width attribute.
        /// </summary>
        private string GetTableRowTag1(string cellText)
        {
            string fileColor = "#003322";
            switch (cellText)
            {
                case ("Failed"):
                    fileColor = "#FF0000";
                    break;
            }
            string linkPath = string.Empty;
            return string.Format("<td  bgcolor='white' width='{0}' height='10'><p align = 'left'><font color = '{1}' face='Verdana' size='2'>{2}</font></p></td>", linkPath, fileColor, cellText);
        }

        /// <summary>
        /// To Construct cell with Link in HTML report with dynamic content
        /// </summary>
        /// <param name="cellText"></param>
        /// <param name="linkPath"></param>
        /// <returns></returns>
        private string GetTableRowTagWithLink1(string cellText, string linkPath)
        {
            string fileColor = string.Empty;
            // When a file exists at linkPath the cell shows an anchor to it with cellText as the
            // label. Otherwise the label is replaced by linkPath itself, so the plain path is
            // shown. The caller passes the same string for both arguments, so the visible text
            // matches either way.
            if (File.Exists(linkPath))
            {
                cellText = string.Format("<a href=\"{0}\">{1}</a>", linkPath, cellText);
            }
            else
            {
                cellText = linkPath;
            }
            return string.Format("<td  bgcolor='white' width='{0}' height='10'><p align = 'left'><font face='Verdana' size='2'>{1}</font></p></td>", fileColor, cellText);
        }

        /// <summary>
        /// Builds the log path as the output file's directory plus its name without extension plus
        /// ".htm". For example, "C:\out\part.x_t" gives "C:\out\part.htm".
        /// </summary>
        private string GetTableRowTagWithLink(string cellText, string linkPath)
        {
            string fileColor = string.Empty;
            string fileDir = Path.GetDirectoryName(linkPath);
            string logfilePath = null;
            // GetDirectoryName can return a directory with a trailing separator, as with "C:\" for
            // "C:\part.x_t"; this check avoids writing a doubled backslash.
            if (fileDir.EndsWith("\\"))
            {
                logfilePath = fileDir + Path.GetFileNameWithoutExtension(linkPath) + ".htm";
            }
            else
            {
                logfilePath = fileDir + "\\" + Path.GetFileNameWithoutExtension(linkPath) + ".htm";
            }

            // An existing log file is linked with target='_blank' so it opens in a new window. A
            // missing log file replaces the "View" label with "Failed".
            if (File.Exists(logfilePath))
            {
                cellText = string.Format("<a href=\"{0}\" target='_blank'>{1}</a>", logfilePath, cellText);
            }
            else
            {
                cellText = "Failed";
            }
            return string.Format("<td  bgcolor='white' width='{0}' height='10'><p align = 'center'><b><font face='Verdana' size='2'>{1}</font></b></p></td>", fileColor, cellText);
        }
        /// <summary>
        /// The date and time parts are appended without zero padding or separators, so the length
        /// of the result varies with the values.
        /// </summary>
        private string GetTimestamp()
        {
            return (System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString() + System.DateTime.Now.Day.ToString()
                + System.DateTime.Now.Hour.ToString() + System.DateTime.Now.Minute.ToString() + System.DateTime.Now.Second.ToString());
        }

        #region IUIElementCreationFilter Members

        /// <summary>
        /// Returning false lets the tree create its default child elements, so
        /// AfterCreateChildElements always works on a fully built cell.
        /// </summary>
        public bool BeforeCreateChildElements(UIElement parent)
        {
            return false;
        }

        public void AfterCreateChildElements(UIElement parent)
        {
            // Only tree node cell elements are handled; every other element passes through
            // unchanged.
            if (!(parent is UltraTreeNodeCellUIElement))
                return;

            // Get the UltraTeeeNodeColumn
            UltraTreeNodeColumn column = parent.GetContext(typeof(UltraTreeNodeColumn)) as UltraTreeNodeColumn;
            if (column == null)
                return;

            #region Edit or Remove Button

            // The column key selects the button kind; cells in columns with any other key get no
            // button.
            switch (column.Key)
            {
                case "Edit":
                    {
                        // The button spans the whole interior of the cell (RectInsideBorders), and
                        // its clicks are routed to OnEditButtonClick.
                        ButtonUIElement editButton = new ButtonUIElement(parent);
                        editButton.Text = "...";
                        editButton.ElementClick += new UIElementEventHandler(this.OnEditButtonClick);

                        Rectangle rect = parent.RectInsideBorders;
                        editButton.Rect = rect;

                        // fix the cell text element
                        foreach (UIElement child in parent.ChildElements)
                        {
                            // Any child starting left of the button's right edge is moved to start
                            // there and narrowed by the same amount. For example, with rect.Right
                            // 20 and a child at X 2 with width 50, the shift is 18, giving X 20
                            // and width 32.
                            Rectangle rectChild = child.Rect;
                            if (rectChild.Left < rect.Right)
                            {
                                rectChild.Width -= (rect.Right - rectChild.Left);
                                rectChild.X += (rect.Right - rectChild.Left);
                                child.Rect = rectChild;
                            }
                        }

                        // Add the elements to the child elements collection
                        parent.ChildElements.Add(editButton);
                        break;
                    }
                case "Remove":
                    {
                        ButtonUIElement removeButton = new ButtonUIElement(parent);
                        // The label uses the Marlett symbol font, so the single letter set as text
                        // draws as a symbol in bold dark red rather than as a letter.
                        Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
                        appearance.FontData.Bold = DefaultableBoolean.True;
                        appearance.FontData.Name = "Marlett";
                        appearance.ForeColor = Color.FromArgb(218, 21, 2);
                        removeButton.Appearance = appearance;
                        removeButton.Text = "r";
                        removeButton.TextHAlign = Infragistics.Win.HAlign.Center;
                        removeButton.TextVAlign = Infragistics.Win.VAlign.Middle;
                        removeButton.ElementClick += new UIElementEventHandler(this.OnRemoveButtonClick);

                        Rectangle rect = parent.RectInsideBorders;
                        removeButton.Rect = rect;

                        // fix the cell text element
                        foreach (UIElement child in parent.ChildElements)
                        {
                            Rectangle rectChild = child.Rect;

                            if (rectChild.Left < rect.Right)
                            {
                                rectChild.Width -= (rect.Right - rectChild.Left);
                                rectChild.X += (rect.Right - rectChild.Left);
                                child.Rect = rectChild;
                            }
                        }

                        // Add the elements to the child elements collection
                        parent.ChildElements.Add(removeButton);
                        break;
                    }
                case "Conflict":
                    {
                        UltraTreeNode node = parent.GetContext(typeof(UltraTreeNode)) as UltraTreeNode;
                        if (node != null)
                        {
                            // The cell checked for a conflict is in _colValue when the output goes
                            // to the input folder (CheckedIndex 0), and in _colOutput otherwise.
                            UltraTreeNodeColumn targetedColumn = this.outputFolderOption.CheckedIndex == 0 ? this._colValue : this._colOutput;
                            // The button is added only when that cell's fore color differs from
                            // defaultColor. Colouring the cell is therefore what marks a node as
                            // conflicting; uncoloured nodes get an empty cell.
                            if (node.Cells[targetedColumn].Appearance.ForeColor != defaultColor)
                            {
                                ButtonUIElement conflictButton = new ButtonUIElement(parent);
                                Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
                                appearance.FontData.Bold = DefaultableBoolean.True;
                                appearance.FontData.Name = "Marlett";
                                appearance.ForeColor = Color.Blue;
                                conflictButton.Appearance = appearance;
                                conflictButton.Text = "s";
                                conflictButton.TextHAlign = Infragistics.Win.HAlign.Center;
                                conflictButton.TextVAlign = Infragistics.Win.VAlign.Middle;
                                // Clicks on the blue Marlett button are routed to
                                // OnConflictButtonClick, and its layout follows the same
                                // push-right adjustment used for the Edit and Remove buttons.
                                conflictButton.ElementClick += new UIElementEventHandler(this.OnConflictButtonClick);

                                Rectangle rect = parent.RectInsideBorders;
                                conflictButton.Rect = rect;

                                // fix the cell text element
                                foreach (UIElement child in parent.ChildElements)
                                {
                                    Rectangle rectChild = child.Rect;

                                    if (rectChild.Left < rect.Right)
                                    {
                                        rectChild.Width -= (rect.Right - rectChild.Left);
                                        rectChild.X += (rect.Right - rectChild.Left);
                                        child.Rect = rectChild;
                                    }
                                }

                                // Add the elements to the child elements collection
                                parent.ChildElements.Add(conflictButton);
                            }
                        }
                        break;
                    }
            }

            #endregion Edit or Remove Button
        }

        #endregion IUIElementCreationFilter Members

        /// <summary>
        /// Returns the same processListView instance, so callers can read or change the rows the
        /// report and progress reset use.
        /// </summary>
        public DRARINIXControlListView GetProcessListView()
        {
            return processListView;
        }

        /// <summary>
        /// Reset Progressbar
        /// </summary>
        private void ResetProgressbarValues()
        {
            // A null list view is skipped. Every item must hold a DRARINIXControlListViewSubItem
            // at sub-item index 3 whose hosted control is an UltraProgressBar. Otherwise the cast
            // throws, or the as-conversion yields null and the property access throws.
            if (processListView != null)
            {
                foreach (ListViewItem lvItem in processListView.Items)
                {
                    // Each bar's value is set back to 0 and its text cleared, so a new run starts
                    // from an empty display.
                    DRARINIXControlListViewSubItem subItem = (DRARINIXControlListViewSubItem)lvItem.SubItems[3];
                    (subItem.GetControl as UltraProgressBar).Value = 0;
                    (subItem.GetControl as UltraProgressBar).Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// The components container is disposed only on an explicit dispose, not during
        /// finalization; base.Dispose runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
