/*
 * COM interface for a file node in the tree. Setters mostly take sbyte pointers, while getters
 * return managed strings or fill out parameters. Several flags travel as short instead of bool.
 * Property, meta property and override lists are each exposed as a count plus an indexed getter.
 */
using System;
using System.Runtime.InteropServices;
using UnifiedInterop.AuthorNVisRenderingEnums;

namespace UnifiedInterop
{
    [ComVisible(true)]
    [Guid("dfa4ad6e-d339-3e6b-aaf9-5914e81b3ad7")]
    public interface IFileItemNode
    {
        void SetIsAssembly(short IsAssembly_in);

        short GetIsAssembly();

        String GetLocation();

        /// <summary>
        /// MatrixSize_in gives the number of doubles at TransMat_in, which is passed as a ref to a
        /// pointer.
        /// </summary>
        unsafe void SetTransformationMatrix(int MatrixSize_in, ref double* TransMat_in);

        String GetValue(PROPERTY PropertyName_in);

        String GetName();

        String GetNodeName();

        short IsFileMissing();

        unsafe void SetUnit(sbyte* Unit_in);

        DRARINIXColor GetColor();

        void SetColor(DRARINIXColor DRARINIXColor_in);

        String GetUnit();

        String GetPreviewImage();

        unsafe void SetPreviewImage(sbyte* PreviewImagePath_in);

        String GetInstanceName();

        void GetTransformationMatrixSize(ref int MatrixSize_out);

        /// <summary>
        /// Pairs with GetTransformationMatrixSize, which reports how many doubles this pointer
        /// refers to.
        /// </summary>
        unsafe void GetTransformationMatrixValue(ref double* TransMat_out);

        /// <summary>
        /// Takes the current IDataExchange and hands back a new one and a tessellation tree node
        /// through ref parameters; the edge flag is a short.
        /// </summary>
        void GetAssociatedTessFileNode(short IsEdgeTesselationReq, IDataExchange OldDataExchange,
                         ref IDataExchange NewDataExchange, ref IFileItemNode TesselationTree);

        void SetMfgInfo(String MfgInfoPath_in);

        void GetMfgInfo(out String MfgInfoPath_out);

        unsafe void AddInstanceProperty(PROPERTY Property_in, sbyte* Value_in, UNITS ValueUnits_in, VALUE_TYPE ValueType);


        void GetInstanceProperty(PROPERTY PropertyName_in, out String PropertyValue_out, out UNITS PropertyValuesUnit_out, out VALUE_TYPE PropertyValuesType_out);

        String GetASCIIName();

        String GetUniqueName();

        unsafe void SetOverrides(ITreeNode OverridenTreeNode_in, PROPERTY Property_in, sbyte* Value_in, UNITS ValueUnits_in, VALUE_TYPE ValueType);

        int GetOverridesCount();

        void GetOverrideAt(int Index_in, ref ITreeNode OverridenTreeNode_out, out PROPERTY OverridePropertyType_out,
                out String OverridePropertyValue_out, out UNITS OverridePropertyValueUnit_out, out VALUE_TYPE OverridePropertyValuesType_out);

        /// <summary>
        /// Unlike AddInstanceProperty, this also records a CAD_MODULE, which
        /// GetInstanceMetaPropertyAt returns alongside the value.
        /// </summary>
        unsafe void AddInstanceMetaProperty(sbyte* Property_in, sbyte* Value_in, UNITS ValueUnits_in,
                VALUE_TYPE ValueType, CAD_MODULE ModuleType_in);



        int GetInstanceMetaPropertiesCount();

        void GetInstanceMetaPropertyAt(int Index_in, out String PropertyNames_out, out String PropertyValue_out, out UNITS PropertyValueUnit_out,
                out VALUE_TYPE PropertyValueType_out, out CAD_MODULE CADModuleType_out);

        IDesignVariant GetVariant();

        /// <summary>
        /// The variant name goes in as an sbyte pointer.
        /// </summary>
        unsafe IDesignVariant AddVariant(sbyte* VariantName_in);
    }

}
