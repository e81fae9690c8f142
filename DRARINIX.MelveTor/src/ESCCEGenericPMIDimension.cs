/*
 * Copies a dimension annotation out of the interop structs into a tree of managed-side structs,
 * and back again. Each struct has a constructor from its interop twin, Clone for a managed deep
 * copy and Clone2 for a new interop copy. Where it holds geometry or lengths, it also has
 * GetTransformed, which returns a copy with points moved and lengths divided by the unit factor.
 * These methods usually start from a by-value copy of this and then replace every array or pointer
 * field, so the result owns fresh storage. ESCCEDimensionArrays allocates the unmanaged point and
 * text blocks anew on every copy; Release releases the elements and clears each pointer with its
 * count.
 */
using System;
using System.Runtime.InteropServices;
using UnifiedInterop;

namespace DRARINIX.MelveTor
{
    /// <summary>
    /// Dimension PMI: the managed-side copy of UnifiedInterop.DRARINIXGenericPMIDimension. Like
    /// the annotation, the dimension plane takes the transformation; the points inside it are
    /// plane coordinates and change only by the unit factor.
    /// </summary>
    public struct ESCCEGenericPMIDimension
    {
        public int DimensionID;
        public ESDATASUBTYPE PMIType;
        public DRARINIX_DIMENSION_TYPE DimensionType;
        public int IsViewNormal;
        /// <summary>
        /// A row-major 4x4 plane of 16 values, or null; TransformPlane always returns 16 values.
        /// </summary>
        public double[] DimensionPlane;
        public ESCCEDimensionInfo DimensionInfo;

        public ESCCEGenericPMIDimension(int dimensionID, ESDATASUBTYPE pmiType, DRARINIX_DIMENSION_TYPE dimensionType, int isViewNormal,
            double[] dimensionPlane, DRARINIXDimensionInfo dimensionInfo)
        {
            DimensionID = dimensionID;
            PMIType = pmiType;
            DimensionType = dimensionType;
            IsViewNormal = isViewNormal;
            // Copied so the caller's array can change without affecting this struct; null stays
            // null.
            DimensionPlane = dimensionPlane == null ? null : (double[])dimensionPlane.Clone();
            DimensionInfo = new ESCCEDimensionInfo(dimensionInfo);
        }

        internal void Release()
        {
            // DimensionPlane is managed memory, so dropping the reference is enough; the unmanaged
            // arrays sit inside DimensionInfo.
            DimensionInfo.Release();
            DimensionPlane = null;
        }

        public ESCCEGenericPMIDimension GetTransformed(double[,] MatrixValue, double UnitConversion)
        {
            // The by-value copy carries the ID, both types and IsViewNormal unchanged; only the
            // plane and the nested info are replaced.
            ESCCEGenericPMIDimension result = this;
            result.DimensionPlane = ESCCEDimensionArrays.TransformPlane(DimensionPlane, MatrixValue, UnitConversion);
            // Passing Identity rather than MatrixValue keeps the nested geometry in plane
            // coordinates. Arrow sizes, funnel sizes and tolerances are still divided by
            // UnitConversion.
            result.DimensionInfo = DimensionInfo.GetTransformed(ESCCEDimensionArrays.Identity(), UnitConversion);
            return result;
        }

        public ESCCEGenericPMIDimension Clone()
        {
            ESCCEGenericPMIDimension result = this;
            // The plane array is copied, not shared, so changing one copy's values leaves the
            // other alone.
            result.DimensionPlane = DimensionPlane == null ? null : (double[])DimensionPlane.Clone();
            result.DimensionInfo = DimensionInfo.Clone();
            return result;
        }

        public DRARINIXGenericPMIDimension Clone2()
        {
            // Builds a new interop struct field by field; the nested parts allocate their own
            // unmanaged arrays through their Clone2.
            DRARINIXGenericPMIDimension result = new DRARINIXGenericPMIDimension();
            result.DimensionID = DimensionID;
            result.PMIType = PMIType;
            result.DimensionType = DimensionType;
            result.IsViewNormal = IsViewNormal;
            result.DimensionPlane = DimensionPlane == null ? null : (double[])DimensionPlane.Clone();
            result.DimensionInfo = DimensionInfo.Clone2();
            return result;
        }
    }

    /// <summary>
    /// Main and dual texts with their tolerances, the dimension line and the extension lines.
    /// </summary>
    public struct ESCCEDimensionInfo
    {
        public ESCCEDimensionTextInfo drarinixDimMainText;
        public DRARINIX_DIMENSION_DUAL_TEXTPOSITION drarinixDimensionTextDualPos;
        public ESCCEDimensionTextInfo drarinixDimDualText;
        public ESCCEDimensionTolerenceInfo drarinixDimMainTol;
        public ESCCEDimensionTolerenceInfo drarinixDimDualTol;
        public ESCCEDimensionLineInfo drarinixDimLineDetail;
        public ESCCEDimensionExtensionLineInfo drarinixDimExtensionLineDetail;

        public ESCCEDimensionInfo(DRARINIXDimensionInfo info)
        {
            drarinixDimMainText = new ESCCEDimensionTextInfo(info.drarinixDimMainText);
            // The dual-text position is a plain enum value, so Clone and GetTransformed carry it
            // over through the by-value copy.
            drarinixDimensionTextDualPos = info.drarinixDimensionTextDualPos;
            drarinixDimDualText = new ESCCEDimensionTextInfo(info.drarinixDimDualText);
            drarinixDimMainTol = new ESCCEDimensionTolerenceInfo(info.drarinixDimMainTol);
            drarinixDimDualTol = new ESCCEDimensionTolerenceInfo(info.drarinixDimDualTol);
            drarinixDimLineDetail = new ESCCEDimensionLineInfo(info.drarinixDimLineDetail);
            drarinixDimExtensionLineDetail = new ESCCEDimensionExtensionLineInfo(info.drarinixDimExtensionLineDetail);
        }

        internal void Release()
        {
            // Releases all six nested parts; the dual-text position owns nothing.
            drarinixDimMainText.Release();
            drarinixDimDualText.Release();
            drarinixDimMainTol.Release();
            drarinixDimDualTol.Release();
            drarinixDimLineDetail.Release();
            drarinixDimExtensionLineDetail.Release();
        }

        public ESCCEDimensionInfo GetTransformed(double[,] MatrixValue, double UnitConversion)
        {
            // All six parts get the same matrix and factor. When called from
            // ESCCEGenericPMIDimension the matrix is the identity, so only the unit factor has an
            // effect.
            ESCCEDimensionInfo result = this;
            result.drarinixDimMainText = drarinixDimMainText.GetTransformed(MatrixValue, UnitConversion);
            result.drarinixDimDualText = drarinixDimDualText.GetTransformed(MatrixValue, UnitConversion);
            result.drarinixDimMainTol = drarinixDimMainTol.GetTransformed(MatrixValue, UnitConversion);
            result.drarinixDimDualTol = drarinixDimDualTol.GetTransformed(MatrixValue, UnitConversion);
            result.drarinixDimLineDetail = drarinixDimLineDetail.GetTransformed(MatrixValue, UnitConversion);
            result.drarinixDimExtensionLineDetail = drarinixDimExtensionLineDetail.GetTransformed(MatrixValue, UnitConversion);
            return result;
        }

        public ESCCEDimensionInfo Clone()
        {
            ESCCEDimensionInfo result = this;
            // Every nested part is cloned, so the copy shares no unmanaged block with this one.
            result.drarinixDimMainText = drarinixDimMainText.Clone();
            result.drarinixDimDualText = drarinixDimDualText.Clone();
            result.drarinixDimMainTol = drarinixDimMainTol.Clone();
            result.drarinixDimDualTol = drarinixDimDualTol.Clone();
            result.drarinixDimLineDetail = drarinixDimLineDetail.Clone();
            result.drarinixDimExtensionLineDetail = drarinixDimExtensionLineDetail.Clone();
            return result;
        }

        public DRARINIXDimensionInfo Clone2()
        {
            DRARINIXDimensionInfo result = new DRARINIXDimensionInfo();
            // Each part builds its own interop form, allocating new unmanaged arrays where it
            // holds points or texts.
            result.drarinixDimMainText = drarinixDimMainText.Clone2();
            result.drarinixDimensionTextDualPos = drarinixDimensionTextDualPos;
            result.drarinixDimDualText = drarinixDimDualText.Clone2();
            result.drarinixDimMainTol = drarinixDimMainTol.Clone2();
            result.drarinixDimDualTol = drarinixDimDualTol.Clone2();
            result.drarinixDimLineDetail = drarinixDimLineDetail.Clone2();
            result.drarinixDimExtensionLineDetail = drarinixDimExtensionLineDetail.Clone2();
            return result;
        }
    }

    /// <summary>
    /// The dimension text lines, their frame, position flag and number format.
    /// </summary>
    public struct ESCCEDimensionTextInfo
    {
        public int NoText;
        /// <summary>
        /// An unmanaged block of NoText entries, or null when NoText is zero or below; the loops
        /// here rely on NoText matching the block's length.
        /// </summary>
        public unsafe ESCCEPMITextData* DimTextCollection;
        public ESCCEDimensionFrame DimFrameDet;
        public int DimTextPositionFlag;
        public ESCCEDimensionTextFormat drarinixDimTextFormat;

        public unsafe ESCCEDimensionTextInfo(DRARINIXDimensionTextInfo info)
        {
            NoText = info.NoText;
            // Allocates a new block and converts each interop text entry, so afterwards nothing
            // points into the interop memory.
            DimTextCollection = ESCCEDimensionArrays.Texts(info.NoText, info.DimTextCollection);
            DimFrameDet = new ESCCEDimensionFrame(info.DimFrameDet);
            DimTextPositionFlag = info.DimTextPositionFlag;
            // The format is rebuilt from its unit, decimal flag, precision and angle display
            // factor.
            drarinixDimTextFormat = new ESCCEDimensionTextFormat(info.drarinixDimTextFormat.DimDisplayUnit, info.drarinixDimTextFormat.IsDecimal,
                info.drarinixDimTextFormat.PrecisionValue, info.drarinixDimTextFormat.AngleDisplayFactor);
        }

        internal unsafe void Release()
        {
            // The null test sits in the loop condition, so a cleared pointer with a stale count
            // reads nothing.
            for (int i = 0; DimTextCollection != null && i < NoText; i++)
                DimTextCollection[i].Release();
            DimTextCollection = null;
            // The count is zeroed with the pointer, so later Clone or GetTransformed calls see an
            // empty collection.
            NoText = 0;
        }

        public unsafe ESCCEDimensionTextInfo GetTransformed(double[,] MatrixValue, double UnitConversion)
        {
            ESCCEDimensionTextInfo result = this;
            // Only the texts move; the frame, position flag and format pass through the by-value
            // copy unchanged.
            result.DimTextCollection = ESCCEDimensionArrays.Texts(NoText, DimTextCollection, MatrixValue, UnitConversion);
            return result;
        }

        public unsafe ESCCEDimensionTextInfo Clone()
        {
            ESCCEDimensionTextInfo result = this;
            // A null matrix makes Texts clone each entry, so the 1.0 factor is never used here.
            result.DimTextCollection = ESCCEDimensionArrays.Texts(NoText, DimTextCollection, null, 1.0);
            return result;
        }

        public unsafe DRARINIXDimensionTextInfo Clone2()
        {
            DRARINIXDimensionTextInfo result = new DRARINIXDimensionTextInfo();
            result.NoText = NoText;
            // Texts2 allocates a new interop block and fills it with one Clone2 per entry.
            result.DimTextCollection = ESCCEDimensionArrays.Texts2(NoText, DimTextCollection);
            result.DimFrameDet = DimFrameDet.Clone2();
            result.DimTextPositionFlag = DimTextPositionFlag;
            result.drarinixDimTextFormat = drarinixDimTextFormat.Clone2();
            return result;
        }
    }

    /// <summary>
    /// The frame drawn around dimension text. Plain values only.
    /// </summary>
    public struct ESCCEDimensionFrame
    {
        public int HasDimFrame;
        public DRARINIX_CALLOUT_TYPE DimFrameType;
        public DRARINIX_DIMENSION_TEXTFRAME_DET DimTextFrameDet;
        public DRARINIX_DIMENSION_TEXTGROUP_DET DimTextGroupDet;

        public ESCCEDimensionFrame(DRARINIXDimensionFrame frame)
        {
            HasDimFrame = frame.HasDimFrame;
            DimFrameType = frame.DimFrameType;
            DimTextFrameDet = frame.DimTextFrameDet;
            DimTextGroupDet = frame.DimTextGroupDet;
        }

        /// <summary>
        /// Struct assignment already copies every field, so the interop conversion is the only copy
        /// method needed.
        /// </summary>
        public DRARINIXDimensionFrame Clone2()
        {
            DRARINIXDimensionFrame result = new DRARINIXDimensionFrame();
            result.HasDimFrame = HasDimFrame;
            result.DimFrameType = DimFrameType;
            result.DimTextFrameDet = DimTextFrameDet;
            result.DimTextGroupDet = DimTextGroupDet;
            return result;
        }
    }

    /// <summary>
    /// Tolerance values (upper, lower), their text lines and the tolerance type.
    /// </summary>
    public struct ESCCEDimensionTolerenceInfo
    {
        public int HasTolerence;
        /// <summary>
        /// The constructor and Clone2 put two zeros in place of a null array, but Clone keeps null,
        /// so readers must still allow for null.
        /// </summary>
        public double[] TolerenceValue;
        public int NoTolTextLine;
        public unsafe ESCCEPMITextData* TolTextLineCollection;
        public DRARINIX_TOLERENCE_TYPE DimTolType;

        public unsafe ESCCEDimensionTolerenceInfo(DRARINIXDimensionTolerenceInfo info)
        {
            HasTolerence = info.HasTolerence;
            TolerenceValue = info.TolerenceValue == null ? new double[2] : (double[])info.TolerenceValue.Clone();
            NoTolTextLine = info.NoTolTextLine;
            // Tolerance text lines go into their own unmanaged block, which is null when
            // NoTolTextLine is zero or below.
            TolTextLineCollection = ESCCEDimensionArrays.Texts(info.NoTolTextLine, info.TolTextLineCollection);
            DimTolType = info.DimTolType;
        }

        internal unsafe void Release()
        {
            for (int i = 0; TolTextLineCollection != null && i < NoTolTextLine; i++)
                TolTextLineCollection[i].Release();
            TolTextLineCollection = null;
            NoTolTextLine = 0;
        }

        /// <summary>
        /// Tolerance values are lengths, so they change by the unit factor like the points.
        /// </summary>
        public unsafe ESCCEDimensionTolerenceInfo GetTransformed(double[,] MatrixValue, double UnitConversion)
        {
            // Starting from Clone gives a private tolerance array, so the division below cannot
            // change this instance's values.
            ESCCEDimensionTolerenceInfo result = Clone();
            if (result.TolerenceValue != null)
            {
                // With UnitConversion 10, the values (0.5, -0.2) become (0.05, -0.02). A zero
                // factor yields infinities or NaN rather than an exception.
                for (int i = 0; i < result.TolerenceValue.Length; i++)
                    result.TolerenceValue[i] = result.TolerenceValue[i] / UnitConversion;
            }
            // The text lines are rebuilt from this instance's lines with the matrix, replacing the
            // plain copies that Clone made.
            result.TolTextLineCollection = ESCCEDimensionArrays.Texts(NoTolTextLine, TolTextLineCollection, MatrixValue, UnitConversion);
            return result;
        }

        public unsafe ESCCEDimensionTolerenceInfo Clone()
        {
            ESCCEDimensionTolerenceInfo result = this;
            result.TolerenceValue = TolerenceValue == null ? null : (double[])TolerenceValue.Clone();
            result.TolTextLineCollection = ESCCEDimensionArrays.Texts(NoTolTextLine, TolTextLineCollection, null, 1.0);
            return result;
        }

        public unsafe DRARINIXDimensionTolerenceInfo Clone2()
        {
            DRARINIXDimensionTolerenceInfo result = new DRARINIXDimensionTolerenceInfo();
            result.HasTolerence = HasTolerence;
            // A null array becomes two zeros here, matching the constructor.
            result.TolerenceValue = TolerenceValue == null ? new double[2] : (double[])TolerenceValue.Clone();
            result.NoTolTextLine = NoTolTextLine;
            result.TolTextLineCollection = ESCCEDimensionArrays.Texts2(NoTolTextLine, TolTextLineCollection);
            result.DimTolType = DimTolType;
            return result;
        }
    }

    /// <summary>
    /// The dimension line: its end points, the arc centre, line style and the two end arrows.
    /// </summary>
    public struct ESCCEDimensionLineInfo
    {
        public int NoDimensionPoint;
        /// <summary>
        /// An unmanaged block of NoDimensionPoint points, or null when the count is zero or below.
        /// </summary>
        public unsafe ESCCE_Point* DimEndPoints;
        public ESCCE_Point DimCenterPoint;
        public DRARINIX_DIMENSION_ANGLESECTOR DimSectorType;
        public ESCCEDimensionLineRepresentation DimLineRepresentation;
        public int IsPrefixSufixKnown;
        public ESCCEArrowDetails DimLinePreFixSideArrow;
        public ESCCEArrowDetails DimLineSufFixSideArrow;

        public unsafe ESCCEDimensionLineInfo(DRARINIXDimensionLineInfo info)
        {
            NoDimensionPoint = info.NoDimensionPoint;
            // The end points are converted into a new block, so nothing refers back to the interop
            // array.
            DimEndPoints = ESCCEDimensionArrays.Points(info.NoDimensionPoint, info.DimEndPoints);
            // The centre point is built from the interop point's count and data, like every point
            // in this file.
            DimCenterPoint = new ESCCE_Point(info.DimCenterPoint.DRARINIXNoPoints, info.DimCenterPoint.DRARINIXPointData);
            DimSectorType = info.DimSectorType;
            DimLineRepresentation = new ESCCEDimensionLineRepresentation(info.DimLineRepresentation);
            IsPrefixSufixKnown = info.IsPrefixSufixKnown;
            DimLinePreFixSideArrow = new ESCCEArrowDetails(info.DimLinePreFixSideArrow);
            DimLineSufFixSideArrow = new ESCCEArrowDetails(info.DimLineSufFixSideArrow);
        }

        internal unsafe void Release()
        {
            // Releases the end points, the centre point and both arrow locations; the line
            // representation holds only plain values.
            for (int i = 0; DimEndPoints != null && i < NoDimensionPoint; i++)
                DimEndPoints[i].Release();
            DimEndPoints = null;
            NoDimensionPoint = 0;
            DimCenterPoint.Release();
            DimLinePreFixSideArrow.location.Release();
            DimLineSufFixSideArrow.location.Release();
        }

        public unsafe ESCCEDimensionLineInfo GetTransformed(double[,] MatrixValue, double UnitConversion)
        {
            ESCCEDimensionLineInfo result = this;
            // End points, centre and both arrows take the matrix and factor. The sector type,
            // representation, leader angle and prefix flag pass through unchanged.
            result.DimEndPoints = ESCCEDimensionArrays.Points(NoDimensionPoint, DimEndPoints, MatrixValue, UnitConversion);
            result.DimCenterPoint = DimCenterPoint.GetTransformed(MatrixValue, UnitConversion);
            result.DimLinePreFixSideArrow = DimLinePreFixSideArrow.GetTransformed(MatrixValue, UnitConversion);
            result.DimLineSufFixSideArrow = DimLineSufFixSideArrow.GetTransformed(MatrixValue, UnitConversion);
            return result;
        }

        public unsafe ESCCEDimensionLineInfo Clone()
        {
            ESCCEDimensionLineInfo result = this;
            // A null matrix gives plain copies of each end point in a new block.
            result.DimEndPoints = ESCCEDimensionArrays.Points(NoDimensionPoint, DimEndPoints, null, 1.0);
            result.DimCenterPoint = DimCenterPoint.Clone();
            result.DimLinePreFixSideArrow = DimLinePreFixSideArrow.Clone();
            result.DimLineSufFixSideArrow = DimLineSufFixSideArrow.Clone();
            return result;
        }

        public unsafe DRARINIXDimensionLineInfo Clone2()
        {
            DRARINIXDimensionLineInfo result = new DRARINIXDimensionLineInfo();
            result.NoDimensionPoint = NoDimensionPoint;
            // Points2 allocates a new interop block with one Clone2 per point.
            result.DimEndPoints = ESCCEDimensionArrays.Points2(NoDimensionPoint, DimEndPoints);
            result.DimCenterPoint = DimCenterPoint.Clone2();
            result.DimSectorType = DimSectorType;
            result.DimLineRepresentation = DimLineRepresentation.Clone2();
            result.IsPrefixSufixKnown = IsPrefixSufixKnown;
            result.DimLinePreFixSideArrow = DimLinePreFixSideArrow.Clone2();
            result.DimLineSufFixSideArrow = DimLineSufFixSideArrow.Clone2();
            return result;
        }
    }

    /// <summary>
    /// Leader angle, style and arrow of the dimension line. Plain values only.
    /// </summary>
    public struct ESCCEDimensionLineRepresentation
    {
        public int HasDimensionLineRepresentation;
        /// <summary>
        /// An angle, so no unit factor applies and GetTransformed of the line info leaves it as it
        /// is.
        /// </summary>
        public double DimLineLeaderAngle;
        public DRARINIX_DIMENSION_LINE_STYLE DRARINIXDimLineStyle;
        public DRARINIX_ARROW_TYPE DRARINIXDimLineArrowType;

        public ESCCEDimensionLineRepresentation(DRARINIXDimensionLineRepresentation rep)
        {
            HasDimensionLineRepresentation = rep.HasDimensionLineRepresentation;
            DimLineLeaderAngle = rep.DimLineLeaderAngle;
            DRARINIXDimLineStyle = rep.DRARINIXDimLineStyle;
            DRARINIXDimLineArrowType = rep.DRARINIXDimLineArrowType;
        }

        public DRARINIXDimensionLineRepresentation Clone2()
        {
            DRARINIXDimensionLineRepresentation result = new DRARINIXDimensionLineRepresentation();
            result.HasDimensionLineRepresentation = HasDimensionLineRepresentation;
            result.DimLineLeaderAngle = DimLineLeaderAngle;
            result.DRARINIXDimLineStyle = DRARINIXDimLineStyle;
            result.DRARINIXDimLineArrowType = DRARINIXDimLineArrowType;
            return result;
        }
    }

    /// <summary>
    /// One arrow head: type, direction, location, angles and size.
    /// </summary>
    public struct ESCCEArrowDetails
    {
        public DRARINIX_ARROW_TYPE ArrowType;
        public DRARINIX_ARROW_DIRECTIONFLAG DirectionFlag;
        public ESCCE_Point location;
        public double Angle;
        public double IncludedAngle;
        public double Height;
        public double Width;

        public unsafe ESCCEArrowDetails(DRARINIXArrowDetails arrow)
        {
            ArrowType = arrow.ArrowType;
            DirectionFlag = arrow.DirectionFlag;
            location = new ESCCE_Point(arrow.location.DRARINIXNoPoints, arrow.location.DRARINIXPointData);
            Angle = arrow.Angle;
            IncludedAngle = arrow.IncludedAngle;
            Height = arrow.Height;
            Width = arrow.Width;
        }

        public ESCCEArrowDetails GetTransformed(double[,] MatrixValue, double UnitConversion)
        {
            ESCCEArrowDetails result = this;
            result.location = location.GetTransformed(MatrixValue, UnitConversion);
            // Height and width are lengths: with UnitConversion 25.4, a height of 25.4 becomes 1.
            // Angle and IncludedAngle are kept.
            result.Height = Height / UnitConversion;
            result.Width = Width / UnitConversion;
            return result;
        }

        public ESCCEArrowDetails Clone()
        {
            ESCCEArrowDetails result = this;
            // Only the location owns further data; the struct assignment copies the other fields
            // as plain values.
            result.location = location.Clone();
            return result;
        }

        public DRARINIXArrowDetails Clone2()
        {
            DRARINIXArrowDetails result = new DRARINIXArrowDetails();
            result.ArrowType = ArrowType;
            result.DirectionFlag = DirectionFlag;
            result.location = location.Clone2();
            result.Angle = Angle;
            result.IncludedAngle = IncludedAngle;
            result.Height = Height;
            result.Width = Width;
            return result;
        }
    }

    /// <summary>
    /// The two extension lines and the funnel between them.
    /// </summary>
    public struct ESCCEDimensionExtensionLineInfo
    {
        /// <summary>
        /// Every method, GetTransformed included, copies thickness and slant unchanged.
        /// </summary>
        public double drarinixDimExtLineThickness;
        public double drarinixDimExtLineSlant;
        public ESCCEExtensionLine drarinixDimFirstExtLine;
        public ESCCEExtensionLine drarinixDimSecondExtLine;
        public ESCCEExtensionFunnel drarinixDimeExtFunnel;

        public ESCCEDimensionExtensionLineInfo(DRARINIXDimensionExtensionLineInfo info)
        {
            drarinixDimExtLineThickness = info.drarinixDimExtLineThickness;
            drarinixDimExtLineSlant = info.drarinixDimExtLineSlant;
            drarinixDimFirstExtLine = new ESCCEExtensionLine(info.drarinixDimFirstExtLine);
            drarinixDimSecondExtLine = new ESCCEExtensionLine(info.drarinixDimSecondExtLine);
            drarinixDimeExtFunnel = new ESCCEExtensionFunnel(info.drarinixDimeExtFunnel);
        }

        internal void Release()
        {
            // Only the two extension lines own point blocks; the funnel and the two doubles hold
            // plain values.
            drarinixDimFirstExtLine.Release();
            drarinixDimSecondExtLine.Release();
        }

        public ESCCEDimensionExtensionLineInfo GetTransformed(double[,] MatrixValue, double UnitConversion)
        {
            ESCCEDimensionExtensionLineInfo result = this;
            result.drarinixDimFirstExtLine = drarinixDimFirstExtLine.GetTransformed(MatrixValue, UnitConversion);
            result.drarinixDimSecondExtLine = drarinixDimSecondExtLine.GetTransformed(MatrixValue, UnitConversion);
            // The funnel has no points; only its height and width are divided.
            result.drarinixDimeExtFunnel = drarinixDimeExtFunnel.GetTransformed(MatrixValue, UnitConversion);
            return result;
        }

        public ESCCEDimensionExtensionLineInfo Clone()
        {
            ESCCEDimensionExtensionLineInfo result = this;
            // The funnel holds plain values, so the by-value copy already covers it.
            result.drarinixDimFirstExtLine = drarinixDimFirstExtLine.Clone();
            result.drarinixDimSecondExtLine = drarinixDimSecondExtLine.Clone();
            return result;
        }

        public DRARINIXDimensionExtensionLineInfo Clone2()
        {
            DRARINIXDimensionExtensionLineInfo result = new DRARINIXDimensionExtensionLineInfo();
            result.drarinixDimExtLineThickness = drarinixDimExtLineThickness;
            result.drarinixDimExtLineSlant = drarinixDimExtLineSlant;
            result.drarinixDimFirstExtLine = drarinixDimFirstExtLine.Clone2();
            result.drarinixDimSecondExtLine = drarinixDimSecondExtLine.Clone2();
            result.drarinixDimeExtFunnel = drarinixDimeExtFunnel.Clone2();
            return result;
        }
    }

    /// <summary>
    /// One extension line: its points and the entity it is attached to.
    /// </summary>
    public struct ESCCEExtensionLine
    {
        public int IsVisible;
        public int IsBlank;
        public int IsOverrun;
        public int NoExtLinePoint;
        /// <summary>
        /// An unmanaged block of NoExtLinePoint points, or null when the count is zero or below.
        /// </summary>
        public unsafe ESCCE_Point* ExtLinePoints;
        public ESDATASUBTYPE AssocEntityType;
        /// <summary>
        /// No method changes the associated entity's type and ID; they are copied unchanged
        /// everywhere.
        /// </summary>
        public int AssocEntityID;

        public unsafe ESCCEExtensionLine(DRARINIXExtensionLine line)
        {
            IsVisible = line.IsVisible;
            IsBlank = line.IsBlank;
            IsOverrun = line.IsOverrun;
            NoExtLinePoint = line.NoExtLinePoint;
            // The points are converted into a new block owned by this struct.
            ExtLinePoints = ESCCEDimensionArrays.Points(line.NoExtLinePoint, line.ExtLinePoints);
            AssocEntityType = line.AssocEntityType;
            AssocEntityID = line.AssocEntityID;
        }

        internal unsafe void Release()
        {
            for (int i = 0; ExtLinePoints != null && i < NoExtLinePoint; i++)
                ExtLinePoints[i].Release();
            ExtLinePoints = null;
            NoExtLinePoint = 0;
        }

        public unsafe ESCCEExtensionLine GetTransformed(double[,] MatrixValue, double UnitConversion)
        {
            ESCCEExtensionLine result = this;
            // Only the points move; the visibility flags and the associated entity pass through.
            result.ExtLinePoints = ESCCEDimensionArrays.Points(NoExtLinePoint, ExtLinePoints, MatrixValue, UnitConversion);
            return result;
        }

        public unsafe ESCCEExtensionLine Clone()
        {
            ESCCEExtensionLine result = this;
            result.ExtLinePoints = ESCCEDimensionArrays.Points(NoExtLinePoint, ExtLinePoints, null, 1.0);
            return result;
        }

        public unsafe DRARINIXExtensionLine Clone2()
        {
            DRARINIXExtensionLine result = new DRARINIXExtensionLine();
            result.IsVisible = IsVisible;
            result.IsBlank = IsBlank;
            result.IsOverrun = IsOverrun;
            result.NoExtLinePoint = NoExtLinePoint;
            // Each point turns into its interop form in a fresh block.
            result.ExtLinePoints = ESCCEDimensionArrays.Points2(NoExtLinePoint, ExtLinePoints);
            result.AssocEntityType = AssocEntityType;
            result.AssocEntityID = AssocEntityID;
            return result;
        }
    }

    /// <summary>
    /// The funnel drawn between the extension lines. Plain values only.
    /// </summary>
    public struct ESCCEExtensionFunnel
    {
        public int HasFunnel;
        public double drarinixExtFunnelHeight;
        public double drarinixExtFunnelAngle;
        public double drarinixExtFunnelWidth;
        public int drarinixExtFunnelMode;
        public DRARINIX_DIMENSION_FUNNEL_SIDE drarinixDimExtFunnelSide;

        public ESCCEExtensionFunnel(DRARINIXExtensionFunnel funnel)
        {
            HasFunnel = funnel.HasFunnel;
            drarinixExtFunnelHeight = funnel.drarinixExtFunnelHeight;
            drarinixExtFunnelAngle = funnel.drarinixExtFunnelAngle;
            drarinixExtFunnelWidth = funnel.drarinixExtFunnelWidth;
            drarinixExtFunnelMode = funnel.drarinixExtFunnelMode;
            drarinixDimExtFunnelSide = funnel.drarinixDimExtFunnelSide;
        }

        public ESCCEExtensionFunnel GetTransformed(double[,] MatrixValue, double UnitConversion)
        {
            ESCCEExtensionFunnel result = this;
            // With UnitConversion 2, a height of 4 and a width of 6 become 2 and 3; angle, mode
            // and side are unchanged.
            result.drarinixExtFunnelHeight = drarinixExtFunnelHeight / UnitConversion;
            result.drarinixExtFunnelWidth = drarinixExtFunnelWidth / UnitConversion;
            return result;
        }

        public DRARINIXExtensionFunnel Clone2()
        {
            DRARINIXExtensionFunnel result = new DRARINIXExtensionFunnel();
            result.HasFunnel = HasFunnel;
            result.drarinixExtFunnelHeight = drarinixExtFunnelHeight;
            result.drarinixExtFunnelAngle = drarinixExtFunnelAngle;
            result.drarinixExtFunnelWidth = drarinixExtFunnelWidth;
            result.drarinixExtFunnelMode = drarinixExtFunnelMode;
            result.drarinixDimExtFunnelSide = drarinixDimExtFunnelSide;
            return result;
        }
    }

    /// <summary>
    /// Copies of the point and text arrays that the PMI structures keep in unmanaged memory.
    /// A null matrix gives a plain copy.
    /// </summary>
    internal static unsafe class ESCCEDimensionArrays
    {
        /// <summary>
        /// Converts interop points into a new unmanaged block of managed-side points, which the
        /// calling struct then holds.
        /// </summary>
        internal static ESCCE_Point* Points(int count, DRARINIX_Point* source)
        {
            // Zero or negative counts and null sources give null, which the structs treat as an
            // empty collection.
            if (count <= 0 || source == null)
                return null;
            // AllocHGlobal memory starts uninitialised, so the loop writes every slot before the
            // pointer is returned. A failed allocation throws OutOfMemoryException.
            ESCCE_Point* result = (ESCCE_Point*)Marshal.AllocHGlobal(sizeof(ESCCE_Point) * count).ToPointer();
            for (int i = 0; i < count; i++)
                result[i] = new ESCCE_Point(source[i].DRARINIXNoPoints, source[i].DRARINIXPointData);
            return result;
        }

        internal static ESCCE_Point* Points(int count, ESCCE_Point* source, double[,] matrix, double unitConversion)
        {
            if (count <= 0 || source == null)
                return null;
            ESCCE_Point* result = (ESCCE_Point*)Marshal.AllocHGlobal(sizeof(ESCCE_Point) * count).ToPointer();
            for (int i = 0; i < count; i++)
                result[i] = matrix == null ? source[i].Clone() : source[i].GetTransformed(matrix, unitConversion);
            return result;
        }

        internal static DRARINIX_Point* Points2(int count, ESCCE_Point* source)
        {
            if (count <= 0 || source == null)
                return null;
            // Interop point blocks use the same allocate-then-fill pattern.
            DRARINIX_Point* result = (DRARINIX_Point*)Marshal.AllocHGlobal(sizeof(DRARINIX_Point) * count).ToPointer();
            for (int i = 0; i < count; i++)
                result[i] = source[i].Clone2();
            return result;
        }

        internal static ESCCEPMITextData* Texts(int count, CCEPMITextData* source)
        {
            if (count <= 0 || source == null)
                return null;
            ESCCEPMITextData* result = (ESCCEPMITextData*)Marshal.AllocHGlobal(sizeof(ESCCEPMITextData) * count).ToPointer();
            for (int i = 0; i < count; i++)
            {
                // Each interop text entry is rebuilt from its character size and height, line
                // spacing, callout type and position, line count and line data, location and
                // direction.
                result[i] = new ESCCEPMITextData(source[i].CCEPMIText_CharSize, source[i].CCEPMIText_CharHeight, source[i].CCEPMIText_LineSpacing,
                    source[i].DRARINIX_PMIText_CalloutType, source[i].DRARINIX_PMIText_CalloutPosition, source[i].CCEPMIText_NoLInes,
                    source[i].CCEPMIText_DataInLineCollection, source[i].DRARINIX_PMIText_Location, source[i].DRARINIX_PMIText_Direction);
            }
            return result;
        }

        internal static ESCCEPMITextData* Texts(int count, ESCCEPMITextData* source, double[,] matrix, double unitConversion)
        {
            if (count <= 0 || source == null)
                return null;
            ESCCEPMITextData* result = (ESCCEPMITextData*)Marshal.AllocHGlobal(sizeof(ESCCEPMITextData) * count).ToPointer();
            for (int i = 0; i < count; i++)
                result[i] = matrix == null ? source[i].Clone() : source[i].GetTransformed(matrix, unitConversion);
            return result;
        }

        internal static CCEPMITextData* Texts2(int count, ESCCEPMITextData* source)
        {
            if (count <= 0 || source == null)
                return null;
            CCEPMITextData* result = (CCEPMITextData*)Marshal.AllocHGlobal(sizeof(CCEPMITextData) * count).ToPointer();
            for (int i = 0; i < count; i++)
                result[i] = source[i].Clone2();
            return result;
        }

        internal static double[,] Identity()
        {
            // A new array is built on every call, so callers may change it freely. new double[4,4]
            // starts at zero, so only the diagonal is set.
            double[,] identity = new double[4, 4];
            for (int i = 0; i < 4; i++)
                identity[i, i] = 1;
            return identity;
        }

        /// <summary>
        /// The view plane of a PMI (a row-major 4x4 matrix): its offset changes by the unit
        /// factor, then the matrix is applied, as for the annotation's view plane.
        /// </summary>
        internal static double[] TransformPlane(double[] plane, double[,] matrix, double unitConversion)
        {
            double[] result = new double[16];
            if (plane != null)
            {
                // Math.Min keeps only the first 16 values of a longer plane; a shorter one leaves
                // the rest at zero.
                Array.Copy(plane, result, Math.Min(16, plane.Length));
                // Indices 3, 7 and 11 are the last column of the first three rows. With factor 10,
                // an offset of (50, 0, 20) becomes (5, 0, 2).
                result[3] = result[3] / unitConversion;
                result[7] = result[7] / unitConversion;
                result[11] = result[11] / unitConversion;
            }
            else
            {
                // No plane means the identity plane.
                result[0] = result[5] = result[10] = result[15] = 1;
            }
            double[,] planeMatrix = new double[4, 4];
            // The flat 16 values become a 4x4 matrix and are combined through Product, with the
            // given matrix as the first operand. They are then flattened back into result, which
            // is returned as a new array.
            DRARINIX.MathUtil.Matrix4X4.CreateTransformationMatrix(result, ref planeMatrix);
            DRARINIX.MathUtil.Matrix4X4.Product(matrix, planeMatrix, ref planeMatrix);
            DRARINIX.MathUtil.Matrix4X4.GetTransformationMatrixValue(planeMatrix, ref result);
            return result;
        }
    }
}
