/*
 * COM-visible contract for a model-tree node. Children are added, counted and fetched by index,
 * and GetParent walks back up. GetNewNode takes a node type and name and reports through a ref
 * flag whether that node was already processed. Properties go in as native sbyte strings with
 * units and a value type, and come out one at a time by index as managed strings. General
 * properties have their own count and accessor. Visibility, blanking and override presence use
 * short instead of bool.
 */
using System;
using System.Runtime.InteropServices;

namespace UnifiedInterop
{
/*
 * - Define all the basic interfaces (classes) for the Interop to use for data transfer
 * - The implementation is provided in the native language used to support the interface
 */
    [Guid("35c94192-a9d4-38a1-917c-912d1edafb9c")]
    [ComVisible(true)]
    public interface ITreeNode
    {
        int         GetChildCount();
        void        put_ChildItem(ref ITreeNode ChildTreeNode_in);
        ITreeNode   GetChild(int Index_in);
        /// <summary>
        /// Name and value are raw sbyte pointers, so callers pass native byte strings here, unlike
        /// the managed String taken by GetNewNode.
        /// </summary>
        unsafe void AddMetaProperty
        (sbyte * Property_in,
            sbyte * Value_in,
            UNITS ValueUnits_in,
            VALUE_TYPE ValueType);
        unsafe void AddInternalProperty
        (PROPERTY Property_in,
            sbyte * Value_in,
            UNITS ValueUnits_in,
            VALUE_TYPE ValueType);
        ITreeNode GetNewNode(NODETYPE NodeType_in, String NodeName_in, ref bool IsNodeAlreadyProcessed_out);
        NODETYPE GetNodeType();
        short       IsVisible();
        void        SetVisible(short IsNodeVisible_in);
        short       IsBlank();
        void        SetBlank(short IsNodeBlanked_in);
        unsafe void SetSourceID(sbyte* SourceID_in);
        void        GetBoundingBox(ref BoundingBox BoundingBox_out);
        int         GetPropertiesCount();
        /// <summary>
        /// Loop the first argument from zero below GetPropertiesCount; GetGeneralPropertyAt pairs
        /// with GetGeneralPropertiesCount in the same way.
        /// </summary>
        void        GetPropertyAt(int NoProperties_out, out String PropertyNames_out, out String PropertyValue_out, out UNITS PropertyValuesUnit_out,
                                                                                out VALUE_TYPE PropertyValuesType_out);
        int         GetGeneralPropertiesCount();
        void        GetGeneralPropertyAt(int NoProperties_out, out String PropertyNames_out, out String PropertyValue_out, out UNITS PropertyValuesUnit_out,
                                                                                      out VALUE_TYPE PropertyValuesType_out);
        ITreeNode   GetParent();
        short       IsOverridePresent();
    } ;
}
