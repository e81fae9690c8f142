/*
 * Runs the event handlers of the wall-thickness analysis panel and draws its results. The OK
 * handler collects the entities in the list view, either as faces grouped by their parent body or
 * as whole bodies, meshes the model if needed, runs the analysis and then colours the remaining
 * bodies. The statistics button captures the display bitmap, paints a colour legend on it, saves
 * it under a unique temporary name and opens it as an image document. Handlers share
 * IsDiscreteDistribution, MarkLastComputedValues and the discretecolor and continouscolor limits;
 * the legend reads these limits, so it reflects the last computation. Thickness notes are redrawn
 * into a GL display list keyed by the feature display node, with one transformation built per
 * note.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using System.Web.UI;

using DRARINIX.DisplayUtility;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.LorlaLio;
using DRARINIX.CybeLor;
using DRARINIX.DraveTia;
using DRARINIX.CCEGLTK;
using DRARINIX.MelveTor;
using DRARINIX.CADDocuments;

namespace DRARINIX.TalviNix
{
    public partial class DRARINIXWallThickness : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {

        /// <summary>
        /// Produces a legend snapshot of the current view; if the display control returns no
        /// bitmap, nothing is saved or opened.
        /// </summary>
        private void CreateAnalysisBitmapDoc()
        {
            System.Drawing.Bitmap bCapturedImage = CADDocument.DisplayControl.GetDocumentBitMap();
            if (bCapturedImage != null)
            {
                DocumentBase theDocument = this.CADDocument;
                string sLocalDir = System.IO.Path.GetTempPath() + "\\";
                string strBitmap = null;
                string sDocNameWithoutExtn = null;
                // Only a dot past index 0 cuts the extension, so "part.step" becomes "part", while
                // ".cfg" or a name without a dot is kept whole.
                int nDotPos = theDocument.DocumentName.LastIndexOf(".");

                if (nDotPos > 0)
                {
                    sDocNameWithoutExtn = theDocument.DocumentName.Remove(nDotPos);
                }
                else
                {
                    sDocNameWithoutExtn = theDocument.DocumentName;
                }
                // Remove special characters in the name (in case of excel files)
                sDocNameWithoutExtn = FileDialogs.RemoveInvalidCharacters(sDocNameWithoutExtn);
                strBitmap = sLocalDir + sDocNameWithoutExtn + "_Snap.bmp";
                int nAvailableNo = 0;
                // Probes for a free name: "part_Snap.bmp" first, then "part_Snap1.bmp",
                // "part_Snap2.bmp" and so on until no file exists at that path.
                while (System.IO.File.Exists(strBitmap))
                {
                    nAvailableNo = nAvailableNo + 1;
                    strBitmap = sLocalDir + sDocNameWithoutExtn + "_Snap";
                    strBitmap += nAvailableNo.ToString();
                    strBitmap += ".bmp";
                }

                // xStart is both the margin from the top-left corner and the width of the colour
                // bar; the height left after a top and bottom margin is split into five bands, so
                // an image 945 pixels tall gives (945 - 90) / 5 = 171 per band.
                float xStart = 45;
                float regionHeight = (bCapturedImage.Height - 2 * xStart) / 5;
                // Every legend value is multiplied by the display conversion factor and rounded to
                // the document precision, so the labels use the same units as the title's unit
                // string.
                double convertFactor = this.CADDocument.GetDisplayConverFactor();
                int precesion = this.CADDocument.GetDocumentPrecession();
                string unitIndex = this.CADDocument.GetDocumentDisplayUnitAsString();
                // When specific min/max values are used, the top and bottom labels get ">= " and
                // "<= " prefixes; otherwise they show the bare limits.
                bool inputMinMaxChecked = this.specificminmaxChckBox.Checked;

                using (var theGraphix = System.Drawing.Graphics.FromImage(bCapturedImage))
                {
                    if (IsDiscreteDistribution)
                    {
                        SolidBrush blueBrush = new SolidBrush(Color.Blue);
                        SolidBrush cyanBrush = new SolidBrush(Color.Cyan);
                        SolidBrush greenBrush = new SolidBrush(Color.Green);
                        SolidBrush yellowBrush = new SolidBrush(Color.Yellow);
                        SolidBrush redBrush = new SolidBrush(Color.Red);
                        // Five stacked bands run from blue at the top to red at the bottom, each
                        // regionHeight tall at x = 45; with 171-pixel bands the red one starts at
                        // y = 45 + 4 * 171 = 729.
                        theGraphix.FillRectangle(blueBrush, new RectangleF(xStart, xStart, xStart, regionHeight));
                        theGraphix.FillRectangle(cyanBrush, new RectangleF(xStart, xStart + regionHeight, xStart, regionHeight));
                        theGraphix.FillRectangle(greenBrush, new RectangleF(xStart, xStart + 2 * regionHeight, xStart, regionHeight));
                        theGraphix.FillRectangle(yellowBrush, new RectangleF(xStart, xStart + 3 * regionHeight, xStart, regionHeight));
                        theGraphix.FillRectangle(redBrush, new RectangleF(xStart, xStart + 4 * regionHeight, xStart, regionHeight));
                        theGraphix.DrawString("Thickness Analysis ["+unitIndex+"]", new System.Drawing.Font("Segoe UI", 13), Brushes.Black, new PointF(xStart / 4, xStart / 4));
                        if (inputMinMaxChecked)
                        {
                            // Labels sit at x = 90, right of the bar: the maximum just above the
                            // top edge, the minimum 20 pixels above the bottom edge.
                            theGraphix.DrawString(">= " + Math.Round((discretecolor.MAXVal * convertFactor), precesion).ToString(), new System.Drawing.Font("Segoe UI", 12), Brushes.Black, new PointF(2 * xStart, xStart - 5));
                            theGraphix.DrawString("<= " + Math.Round((discretecolor.MINVal * convertFactor), precesion).ToString(), new System.Drawing.Font("Segoe UI", 12), Brushes.Black, new PointF(2 * xStart, xStart + 5 * regionHeight - 20));
                        }
                        else
                        {
                            theGraphix.DrawString(Math.Round((discretecolor.MAXVal * convertFactor), precesion).ToString(), new System.Drawing.Font("Segoe UI", 12), Brushes.Black, new PointF(2 * xStart, xStart - 5));
                            theGraphix.DrawString(Math.Round((discretecolor.MINVal * convertFactor), precesion).ToString(), new System.Drawing.Font("Segoe UI", 12), Brushes.Black, new PointF(2 * xStart, xStart + 5 * regionHeight - 20));
                        }
                        // Each colour's start value is written 10 pixels above the top of its own
                        // band, so the cyan label lands near the blue/cyan boundary, and so on
                        // down to red.
                        theGraphix.DrawString(Math.Round((discretecolor.CYANColorStart * convertFactor), precesion).ToString(), new System.Drawing.Font("Segoe UI", 12), Brushes.Black, new PointF(2 * xStart, xStart + regionHeight - 10));
                        theGraphix.DrawString(Math.Round((discretecolor.GREENColorStart * convertFactor), precesion).ToString(), new System.Drawing.Font("Segoe UI", 12), Brushes.Black, new PointF(2 * xStart, xStart + 2 * regionHeight - 10));
                        theGraphix.DrawString(Math.Round((discretecolor.YELLOWColorStart * convertFactor), precesion).ToString(), new System.Drawing.Font("Segoe UI", 12), Brushes.Black, new PointF(2 * xStart, xStart + 3 * regionHeight - 10));
                        theGraphix.DrawString(Math.Round((discretecolor.REDColorStart * convertFactor), precesion).ToString(), new System.Drawing.Font("Segoe UI", 12), Brushes.Black, new PointF(2 * xStart, xStart + 4 * regionHeight - 10));
                        theGraphix.Dispose();
                        // The brushes are created per call and released here once all bands are
                        // painted.
                        blueBrush.Dispose();
                        cyanBrush.Dispose();
                        greenBrush.Dispose();
                        yellowBrush.Dispose();
                        redBrush.Dispose();
                    }
                    else
                    {
                        // The continuous legend is one vertical gradient spanning all five band
                        // heights instead of separate rectangles.
                        System.Drawing.Drawing2D.LinearGradientBrush theContinousColorBrush = new System.Drawing.Drawing2D.LinearGradientBrush(new RectangleF(xStart, xStart, xStart, 5 * regionHeight), Color.Blue, Color.Cyan, System.Drawing.Drawing2D.LinearGradientMode.Vertical);

                        System.Drawing.Drawing2D.ColorBlend cBlend = new System.Drawing.Drawing2D.ColorBlend(5);
                        cBlend.Colors = new Color[]{Color.Blue,Color.Cyan,Color.Green,
                        Color.Yellow,Color.Red};
                        // The blend places the five colours at equal quarters of the bar: blue at
                        // the top, red at the bottom.
                        cBlend.Positions = new[]{0.0f,0.25f,0.5f,0.75f,1.0f};
                        theContinousColorBrush.InterpolationColors = cBlend;

                        theGraphix.FillRectangle(theContinousColorBrush, new RectangleF(xStart, xStart+1  , xStart, 5 * regionHeight-1));
                        theGraphix.DrawString("Thickness Analysis [" + unitIndex + "]", new System.Drawing.Font("Segoe UI", 13), Brushes.Black, new PointF(xStart / 4, xStart / 4));
                        if (inputMinMaxChecked)
                        {
                            theGraphix.DrawString(">= " + Math.Round((continouscolor.MAXVal * convertFactor), precesion).ToString(), new System.Drawing.Font("Segoe UI", 12), Brushes.Black, new PointF(2 * xStart, xStart - 5));
                            theGraphix.DrawString("<= " + Math.Round((continouscolor.MINVal * convertFactor), precesion).ToString(), new System.Drawing.Font("Segoe UI", 12), Brushes.Black, new PointF(2 * xStart, xStart + 5 * regionHeight - 20));
                        }
                        else
                        {
                            theGraphix.DrawString(Math.Round((continouscolor.MAXVal * convertFactor), precesion).ToString(), new System.Drawing.Font("Segoe UI", 12), Brushes.Black, new PointF(2 * xStart, xStart - 5));
                            theGraphix.DrawString(Math.Round((continouscolor.MINVal * convertFactor), precesion).ToString(), new System.Drawing.Font("Segoe UI", 12), Brushes.Black, new PointF(2 * xStart, xStart + 5 * regionHeight - 20));
                        }
                        // The intermediate labels sit at 1.25, 2.5 and 3.75 band heights, which
                        // are the 0.25, 0.5 and 0.75 blend positions of a bar 5 bands tall (0.25 *
                        // 5 = 1.25), so each value lines up with its colour stop.
                        theGraphix.DrawString(Math.Round((continouscolor.CYAN * convertFactor), precesion).ToString(), new System.Drawing.Font("Segoe UI", 12), Brushes.Black, new PointF(2 * xStart, xStart + 1.25f * regionHeight - 10));
                        theGraphix.DrawString(Math.Round((continouscolor.GREEN * convertFactor), precesion).ToString(), new System.Drawing.Font("Segoe UI", 12), Brushes.Black, new PointF(2 * xStart, xStart + 2.5f * regionHeight - 10));
                        theGraphix.DrawString(Math.Round((continouscolor.YELLOW * convertFactor), precesion).ToString(), new System.Drawing.Font("Segoe UI", 12), Brushes.Black, new PointF(2 * xStart, xStart + 3.75f * regionHeight - 10));
                        theGraphix.Flush();
                        theContinousColorBrush.Dispose();
                    }
                }
                // A failed save is ignored; the image document is still requested with the same
                // path.
                try
                {
                    bCapturedImage.Save(strBitmap, System.Drawing.Imaging.ImageFormat.Bmp);
                }
                catch { }
                // The bitmap is released after saving, before the image document is created from
                // the file path.
                bCapturedImage.Dispose();
                // CreateDocument receives the file path and the TEMP state for an IMAGE document;
                // the result is attached to the CAD document only when creation returned a
                // document.
                object[] arrDocumentToolArguments = new object[2];
                arrDocumentToolArguments[0] = strBitmap;
                arrDocumentToolArguments[1] = DOCUMENTSTATE.TEMP;
                IDocument theIDocument = theDocument.MainApplication.CreateDocument(DOCUMENTTYPE.IMAGE, arrDocumentToolArguments);
                if (theIDocument != null)
                {
                    theDocument.AddDocument(theIDocument);
                }
                theIDocument = null;
                arrDocumentToolArguments = null;
            }
        }
        /// <summary>
        /// Runs a new thickness computation in a fixed order: hide the tooltip, show the wait
        /// cursor, clear the notes, validate the inputs, reset the colour buffer and stored values,
        /// clear the selection, mesh, then analyse. A failed validation restores the cursor and
        /// returns before the colour buffer and stored values are reset.
        /// </summary>
        private void OkBtn_Click(object sender, EventArgs e)
        {
            if (thicknessTooltip != null)
            {
                thicknessTooltip.Hide(CADDocument);
            }

            System.Windows.Forms.Cursor oldcursor = this.Cursor;

            this.Cursor = Cursors.WaitCursor;
            ClearThicknessDisplayNotes();
            // If Specific MinMax values are checked but inputs are not provided, display warning.
            if (specificminmaxChckBox.Checked)
            {
                if (!ValidateInputMinMaxVal())
                {
                    this.Cursor = oldcursor;
                    return;
                }
            }
            // Clear the body color buffer stored in the GLControl;
            ReCreateBodyColorBuffer();
            // Emptying the stored values means a later distribution change recolours only from
            // this run; if the list view is empty, no branch below fills them and that recolouring
            // is skipped.
            MarkLastComputedValues.Clear();
            // Clear any selected entities....
            CADDocument.ClearSelectedEntities();

            // As mesher will not do the meshing with any faces/bodies selected, if the model is not
            // meshed, do so before proceeding.
            if (!IsModelMeshed)
            {
                MeshTheModel();
            }
            if (CADDocument.DisplayControl is Cad3DCoreProfileGLControl)
            {
                // There might be body highlight for facelist. It shall not be a replacement of it in next computation.
                // So the highlighted body. We should enable the "Draw edges only" functionality to avoid it.
                (CADDocument.DisplayControl as Cad3DCoreProfileGLControl).DrawEdgesOnlyForHighLight = true;
                (CADDocument.DisplayControl as Cad3DCoreProfileGLControl).DrawEdgesOnlyForSelection = true;
            }
            // If current selection set is face, we take the surface and do the computation.
            if (entityListView.Items.Count > 0 && m_nSelectedEntity == SelectedEntity.Face)
            {
                // For all the select faces...
                // Get computed values for the common hatchcolors to avoid computation of thickness 
                // one by one for each faces of a same body in the entity list.
                // Simply saying, get the face ids for each body in the entitylist

                Dictionary<EntityItemNode, List<int>> dBodyAndSelectedFaceIds = new Dictionary<EntityItemNode, List<int>>();
                // Groups faces by parent body, so faces 3 and 7 of body A and face 2 of body B
                // give {A: [3, 7], B: [2]} and each body's thickness is computed once. Each item's
                // Tag must be a PickedEntRestoreData.
                for (int nSelFaceCount = 0; nSelFaceCount < entityListView.Items.Count; nSelFaceCount++)
                {
                    PickedEntRestoreData restoreData = entityListView.Items[nSelFaceCount].Tag as PickedEntRestoreData;
                    CybeLor.EntityItemNode oParentBody = restoreData.Node as EntityItemNode;
                    int faceId = restoreData.EntityId;
                    if (!(dBodyAndSelectedFaceIds.ContainsKey(oParentBody)))
                    {
                        List<int> selectedEntityIDs = new List<int>();
                        selectedEntityIDs.Add(faceId);
                        dBodyAndSelectedFaceIds.Add(oParentBody, selectedEntityIDs);
                    }
                    else
                    {
                        dBodyAndSelectedFaceIds[oParentBody].Add(faceId);
                    }
                }
                DoThicknessAnalysisForSelectedFaces(dBodyAndSelectedFaceIds);
            }
            // Else Selection set is Body, we do thickness analysis to whole body.
            else if (entityListView.Items.Count > 0 && m_nSelectedEntity == SelectedEntity.Body)
            {
                // Each list item contributes its parent node in list order.
                List<EntityItemNode> bodycollection = new List<EntityItemNode>();
                for (int nBodyCount = 0; nBodyCount < entityListView.Items.Count; nBodyCount++)
                {
                    EntityItemNode oParentBody = (entityListView.Items[nBodyCount].Tag as PickedEntRestoreData).Node as EntityItemNode;
                    bodycollection.Add(oParentBody);
                }
                DoThicknessAnalysisForSelectedBodies(bodycollection);
            }
            // Runs after either branch, or alone when the list is empty; then OK is disabled until
            // an input changes, statistics is enabled and the panel matching the current
            // distribution is shown.
            ApplyColorToUnselectedBodies();
            this.Cursor = oldcursor;
            okBtn.Enabled = false;
            statisticsBtn.Enabled = true;
            DiscreteColorPnl.Visible = IsDiscreteDistribution;
            ContinousColorPnl.Visible = !IsDiscreteDistribution;
            SetPickFilter(4);
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            CADDocument.ResetFeature();
        }

        private void resetBtn_Click(object sender, EventArgs e)
        {
            ResetThicknessAnalysis();
        }
        
        /// <summary>
        /// OkBtn_Click enables this button after a computation, so the legend it draws uses that
        /// computation's limits.
        /// </summary>
        private void statisticsBtn_Click(object sender, EventArgs e)
        {
            CreateAnalysisBitmapDoc();
        }

        /// <summary>
        /// Undoes the bold header set by a left click in the list.
        /// </summary>
        private void entityListView_MouseLeave(object sender, EventArgs e)
        {
            selectFaceGroupBox.HeaderAppearance.FontData.Bold = DefaultableBoolean.False;
        }

        /// <summary>
        /// Clears the tree's selection and active-node look first, then handles only left clicks.
        /// </summary>
        private void entityListView_MouseDown(object sender, MouseEventArgs e)
        {
            // Clear any previously selected entities in the tree
            if (CADDocument.GetTree().SelectedNodes.Count > 0)
            {
                CADDocument.GetTree().SelectedNodes.Clear();
                CADDocument.GetTree().Override.ResetActiveNodeAppearance();
            }
            if (e.Button == MouseButtons.Left)
            {
                selectFaceGroupBox.HeaderAppearance.FontData.Bold = DefaultableBoolean.True;
                bool bRefresh = false;
                // Is the mouse on the list view
                UltraListViewItem MouseUCListViewitemDown = entityListView.ItemFromPoint(e.Location);
                // A click on an item clears the document's entity selection and asks for a display
                // refresh.
                if (MouseUCListViewitemDown != null)
                {
                    CADDocument.ClearSelectedEntities();
                    PickedEntRestoreData val = MouseUCListViewitemDown.Tag as PickedEntRestoreData;
                    Pair pickedEntPair = new Pair(val.EntityId, val.Node);
                    bRefresh = true;
                }
                else // Clicked outside the listview? deselect all selected items?
                {
                    // A click on empty space clears the list and document selections only when the
                    // document has something selected; the display refreshes only if one of the
                    // two branches changed something.
                    List<Pair> getSelectedEntitiesPair = CADDocument.GetSelectedEntities();
                    if (getSelectedEntitiesPair != null)
                    {
                        if (getSelectedEntitiesPair.Count > 0)
                        {
                            entityListView.SelectedItems.Clear();
                            bRefresh = true;
                            CADDocument.ClearSelectedEntities();
                        }
                    }
                }
                if (bRefresh == true)
                    base.Document.RefreshDisplay();
            }
        }

        private void entityListView_MouseEnter(object sender, EventArgs e)
        {
            this.entityListView.Focus();
        }

        /// <summary>
        /// CheckedIndex 1 selects discrete colours; any other index, including -1, selects
        /// continuous. Stored results are recoloured without recomputing, so nothing is repainted
        /// before the first OK.
        /// </summary>
        private void colorDistributionRadioBtn_ValueChanged(object sender, EventArgs e)
        {
            int selectedIndex = colorDistributionRadioBtn.CheckedIndex;
            IsDiscreteDistribution = selectedIndex == 1 ? true : false;
            DiscreteColorPnl.Visible = IsDiscreteDistribution;
            ContinousColorPnl.Visible = !IsDiscreteDistribution;
            if (MarkLastComputedValues.Count > 0)
            {
                ApplyColorDistribition(MarkLastComputedValues, IsDiscreteDistribution);
            }
        }

        /// <summary>
        /// Index -1 occurs when the combo has no selection and is ignored.
        /// </summary>
        private void EntityComboBox_ValueChanged(object sender, EventArgs e)
        {
            if (EntityComboBox.SelectedIndex == -1)
            {
                return;
            }
            EntityItemNode selectedNode = EntityComboBox.Items[EntityComboBox.SelectedIndex].DataValue as EntityItemNode;
            CADDocument.ClearSelectedEntities();
            // The body is added as a pair of its original body and its node, then every list item
            // is selected and OK is enabled.
            Pair ent = new Pair(selectedNode.GetOriginalBody(), selectedNode);
            AddToListView(ent);
            SelectAllListViewItems(entityListView);
            okBtn.Enabled = true;
            base.Document.RefreshDisplay();
        }
        
        /// <summary>
        /// Attached to ValueChanged, this handler detaches itself so that resetting Text cannot
        /// re-enter it, then reattaches. Text that double.Parse rejects, such as "12a" or an empty
        /// box, is cleared; parsing uses the current culture.
        /// </summary>
        private void maxValTxtBox_TextChanged(object sender, EventArgs e)
        {
            UltraNumericEditor theNumericEditor = sender as UltraNumericEditor;
            theNumericEditor.ValueChanged -= maxValTxtBox_TextChanged;
            try
            {
                double d = double.Parse(theNumericEditor.Text);
            }
            catch
            {
                theNumericEditor.Text = string.Empty;
            }
            theNumericEditor.ValueChanged += maxValTxtBox_TextChanged;
            okBtn.Enabled = (entityListView.Items.Count > 0);
        }

        /// <summary>
        /// The min/max input panel is editable only while the box is checked; OK is re-enabled
        /// whenever the list holds entities.
        /// </summary>
        private void specificminmaxChckBox_CheckedChanged(object sender, EventArgs e)
        {
            minmaxInputsPnl.Enabled = specificminmaxChckBox.Checked;
            okBtn.Enabled = (entityListView.Items.Count > 0);
        }

        /// <summary>
        /// Saves the GL text width, applies dFontSize, reads the current X, Y and Z screen axes,
        /// rebuilds the notes list and restores the saved width afterwards.
        /// </summary>
        private void ReDrawNoteThicknessFace(List<DisplayNote> thicknessNotes)
        {
            double backupTextSize = GlUtility.GL3DTextWidth;
            double conversionFactor = CADDocument.GetDisplayConverFactor();
            // Set the font size
            GlUtility.SetGlTextSize(Convert.ToDouble(dFontSize));

            // Get the current transformation matrix
            double[] dX = new double[3];
            double[] dY = new double[3];
            double[] dZ = new double[3];
            double[] glTransformation = new double[16];
            GlUtility.GetCurrentTransformation(ref dX, ref dY, ref dZ);

            double[] dReverseY = new double[3] { dY[0] * -1, dY[1] * -1, dY[2] * -1 };

            // Check if the gl list is currently in the display sub tree. Delete it if present
            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
            {
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            }

            ReDrawOnNoLeader(dX, dY, dZ, glTransformation, dReverseY, thicknessNotes);

            // Set the text size back 
            GlUtility.SetGlTextSize(backupTextSize);

            // Cleanup !
            dX = null;
            dY = null;
            dZ = null;
            dReverseY = null;
            glTransformation = null;
            dReverseY = null;
        }
        
        /// <summary>
        /// Records one display list for the feature node; each note gets its own transformation,
        /// text and point. CreateNewList/EndList and GlSettingsON/GLSettingsOFF are called in
        /// nested pairs around the drawing.
        /// </summary>
        private void ReDrawOnNoLeader(double[] ScreenX, double[] ScreenY, double[] ScreenZ, double[] glTransformation, double[] dReverseY, List<DisplayNote> noteColl)
        {
            GlUtility.CreateNewList(m_featureDisplayNode.m_NodeID);
            GlUtility.GlSettingsON();

            for (int i = 0; i < noteColl.Count; i++)
            {
                // The label is the thickness in display units, rounded to the document precision,
                // followed by the lower-cased display unit in parentheses.
                string sOption = Convert.ToString(Math.Round(noteColl[i].thicknessVal * CADDocument.GetDisplayConverFactor(), CADDocument.GetDocumentPrecession())) + " (" + this.CADDocument.GetDocumentDisplayUnit().ToString().ToLower() + ")";
                // The same array is overwritten for each note, with only the translation changing
                // to that note's location.
                SetTransformation(noteColl[i].Location, ScreenX, ScreenY, ScreenZ, ref glTransformation);
                m_FontHandler.SetDisplayText(sOption);
                GlUtility.Draw3DAnnotationNotes(noteColl[i].Location, glTransformation, ScreenX, m_FontHandler);
                GlUtility.DrawPoint(noteColl[i].Location);
            }

            GlUtility.GLSettingsOFF();
            GlUtility.EndList();
        }
        /// <summary>
        /// Fills a 4x4 matrix stored row by row (index = row * 4 + column). The three direction
        /// vectors become columns 0, 1 and 2, the text position becomes column 3, and the bottom
        /// row is 0 0 0 1. A null array is replaced, and because it is passed by ref, the caller
        /// receives the new array.
        /// </summary>
        private void SetTransformation(double[] txtPos, double[] refDir1, double[] refDir2, double[] normalDir, ref double[] glTransformation)
        {
            if (glTransformation == null)
                glTransformation = new double[16];

            glTransformation[0] = refDir1[0];
            glTransformation[4] = refDir1[1];
            glTransformation[8] = refDir1[2];

            glTransformation[1] = refDir2[0];
            glTransformation[5] = refDir2[1];
            glTransformation[9] = refDir2[2];

            glTransformation[2] = normalDir[0];
            glTransformation[6] = normalDir[1];
            glTransformation[10] = normalDir[2];

            glTransformation[3] = txtPos[0];
            glTransformation[7] = txtPos[1];
            glTransformation[11] = txtPos[2];

            glTransformation[12] = glTransformation[13] = glTransformation[14] = 0;
            glTransformation[15] = 1;
        }
        
        /// <summary>
        /// Designer components are released only on an explicit dispose; base disposal always
        /// follows.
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
