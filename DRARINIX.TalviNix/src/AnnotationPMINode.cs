using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DRARINIX.CADDocuments;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MelveTor;
using UnifiedInterop;

namespace DRARINIX.TalviNix
{
    /// <summary>
    /// The annotation tools' result: a note PMI (generic annotation data of the current format)
    /// under the document's root file node, with the note's lines in one font, its place and view
    /// plane, and a leader with an arrow from the text to the picked point when there is one. It
    /// joins the model tree and the display like the PMI read from a file.
    /// </summary>
    internal static class AnnotationPMINode
    {
        /// <param name="textPosition">Where the text stands (model space).</param>
        /// <param name="leaderPoint">The point the leader's arrow points at; null for no leader.</param>
        /// <param name="screenX">The view's right, up and toward-viewer axes: the text's plane.</param>
        /// <param name="textSize">The text height in display units.</param>
        internal static unsafe PMIItemNode Create(CADDocumentBase document, string text, double[] textPosition, double[] leaderPoint,
            double[] screenX, double[] screenY, double[] screenZ, bool isViewNormal, string fontName, double textSize, bool bold, bool italic, float[] color)
        {
            FileItemNode rootNode = document.GetTree().Nodes[0] as FileItemNode;
            bool isProcessed = false;
            PMIItemNode node = document.GetMelveTorObject().CreateNewNode(rootNode, NODETYPE.PMI, "Annotation", ref isProcessed) as PMIItemNode;
            if (node == null)
                return null;
            ((DRARINIXDataObjects)node.OriginalDataObject).SetES3DMajorFormatVersion(GeneralUtility.m_MajorFormatVersion.ToString());
            // A generic annotation (its data holds the note type) named in the model tree.
            node.SetEsDataSubtype(ESDATASUBTYPE.AnnotationNote);
            node.AddInternalProperty(PROPERTY.NAME, "Annotation", UNITS.UNIT_NONE, VALUE_TYPE.TYPE_STRING);
            node.Text = "Annotation";
            if (color != null)
                node.SetColor(new DRARINIXColor { Red = color[0], Green = color[1], Blue = color[2] });

            // The PMI data holds file units; the model space is in metres.
            double fileFactor = UnitConvert.GetUnitConversionFactor(rootNode.GetFileUnit());
            double size = textSize * fileFactor / document.GetDisplayConverFactor();
            List<IntPtr> blocks = new List<IntPtr>();
            try
            {
                string[] lines = text.Replace("\r", string.Empty).Split('\n');
                CCEPMITextInLine* textLines = (CCEPMITextInLine*)Allocate(blocks, sizeof(CCEPMITextInLine) * lines.Length);
                for (int i = 0; i < lines.Length; i++)
                {
                    CCEPMIText* textRun = (CCEPMIText*)Allocate(blocks, sizeof(CCEPMIText));
                    textRun->DRARINIX_PMIText_Font = 0;
                    textRun->DRARINIX_PMIText_Size = size;
                    textRun->DRARINIX_PMIText_IsUnderlined = 0;
                    textRun->DRARINIX_PMIText_IsBold = bold ? 1 : 0;
                    textRun->DRARINIX_PMIText_IsInclined = italic ? 1 : 0;
                    textRun->DRARINIX_PMIText_UserDataCollection = UserString(blocks, lines[i]);
                    textRun->DRARINIX_PMIText_FontName = UserString(blocks, fontName ?? string.Empty);
                    textLines[i].CCEPMIText_NoString = 1;
                    textLines[i].CCEPMIText_StringCollection = textRun;
                }

                CCEPMITextData* textData = (CCEPMITextData*)Allocate(blocks, sizeof(CCEPMITextData));
                textData->CCEPMIText_CharSize = size;
                textData->CCEPMIText_CharHeight = size;
                textData->CCEPMIText_LineSpacing = size;
                textData->DRARINIX_PMIText_CalloutType = DRARINIX_CALLOUT_TYPE.DRARINIX_CALLOUT_NONE;
                textData->DRARINIX_PMIText_CalloutPosition = DRARINIX_CALLOUT_POSITION.DRARINIX_CALLOUTPOSITION_NONE;
                textData->CCEPMIText_NoLInes = lines.Length;
                textData->CCEPMIText_DataInLineCollection = textLines;
                // The text's place, direction and leader are given in the view plane (which stands
                // at the text), as the PMI node draws them through it.
                textData->DRARINIX_PMIText_Location = Doubles(blocks, new double[3], 1.0);
                textData->DRARINIX_PMIText_Direction = Doubles(blocks, new double[] { 1.0, 0.0, 0.0 }, 1.0);

                DRARINIXGenericPMIAnnotation annotation = new DRARINIXGenericPMIAnnotation();
                annotation.CCEPMI_PMIType = ESDATASUBTYPE.AnnotationNote;
                annotation.CCEPMI_NoTextLineCollection = 1;
                annotation.CCEPMI_TextLineCollection = textData;
                annotation.CCEPMI_IsViewNormal = isViewNormal ? 1 : 0;
                annotation.CCEPMI_ViewPlane = new double[]
                {
                    screenX[0], screenY[0], screenZ[0], textPosition[0] * fileFactor,
                    screenX[1], screenY[1], screenZ[1], textPosition[1] * fileFactor,
                    screenX[2], screenY[2], screenZ[2], textPosition[2] * fileFactor,
                    0.0, 0.0, 0.0, 1.0
                };
                if (leaderPoint != null)
                {
                    DRARINIX_Point* points = (DRARINIX_Point*)Allocate(blocks, sizeof(DRARINIX_Point) * 2);
                    points[0].DRARINIXNoPoints = 3;
                    double[] leaderOffset = MathUtil.Vector.Subtract(leaderPoint, textPosition);
                    points[0].DRARINIXPointData = Doubles(blocks, new[] { MathUtil.Vector.Dot(leaderOffset, screenX), MathUtil.Vector.Dot(leaderOffset, screenY), MathUtil.Vector.Dot(leaderOffset, screenZ) }, fileFactor);
                    points[1].DRARINIXNoPoints = 3;
                    points[1].DRARINIXPointData = Doubles(blocks, new double[3], 1.0);
                    DRARINIXLeader* leader = (DRARINIXLeader*)Allocate(blocks, sizeof(DRARINIXLeader));
                    leader->DRARINIXLeader_NoPoints = 2;
                    leader->DRARINIXLeader_PointCollection = points;
                    leader->DRARINIXLeader_ArrowType = DRARINIX_ARROW_TYPE.DRARINIX_SOLID_ARROW;
                    annotation.CCEPMI_LeaderPosition = DRARINIX_LEADERTAIL_POSIOTION.CCELEADERTAIL_AUTOMATIC;
                    annotation.CCEPMI_NoLeader = 1;
                    annotation.CCEPMI_Leader = leader;
                }
                // The data object copies all of it.
                node.SetPMIAnnotationData(ref annotation);
            }
            finally
            {
                foreach (IntPtr block in blocks)
                    Marshal.FreeHGlobal(block);
            }

            node.CreateDisplayItem();
            document.AddNodeToDisplayList(node);
            return node;
        }

        private static IntPtr Allocate(List<IntPtr> blocks, int size)
        {
            IntPtr block = Marshal.AllocHGlobal(size);
            blocks.Add(block);
            return block;
        }

        private static unsafe USERSTRING UserString(List<IntPtr> blocks, string value)
        {
            USERSTRING userString = new USERSTRING();
            userString.Length = (ushort)value.Length;
            userString.StringData = (SymbolString*)Allocate(blocks, sizeof(SymbolString) * Math.Max(1, value.Length));
            for (int i = 0; i < value.Length; i++)
            {
                userString.StringData[i].CharType = 1;
                userString.StringData[i].Character = value[i];
            }
            return userString;
        }

        private static unsafe double* Doubles(List<IntPtr> blocks, double[] values, double factor)
        {
            double* data = (double*)Allocate(blocks, sizeof(double) * 3);
            for (int i = 0; i < 3; i++)
                data[i] = values[i] * factor;
            return data;
        }
    }
}
