/*
 * Test doubles for the interop layer. FakeExchange answers each file-node request by building a
 * FakeNode named from the UTF-8 bytes it receives. FakeNode keeps the unit, blank flag and
 * internal properties the manager sets on it as plain public fields, so tests can read them back
 * directly. Every other interface member throws NotSupportedException, so a test fails loudly if
 * the code under test reaches a call the fakes do not model. FakeProgress collects each status and
 * verbose message as one string, in call order.
 */
using System;
using System.Collections.Generic;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MelveTor;
using UnifiedInterop;

namespace Tests.Interop
{
    // The tree the translator fills, in place of MelveTor's: nodes keep their name, unit,
    // properties and blank state.
    unsafe class FakeExchange : IDataExchange
    {
        /// <summary>
        /// Only file nodes are expected from the code under test; a request for any other node type
        /// fails the test at once.
        /// </summary>
        public ITreeNode CreateNewNode(ITreeNode ParentNode_in, NODETYPE NodeType, sbyte* NodeName, ref bool IsProcessed) => throw new NotSupportedException();

        /// <summary>
        /// The variant name and IsProcessed are ignored, and each call returns a fresh node that is
        /// not attached to ParentNode_in.
        /// </summary>
        public ITreeNode CreateNewFileNode(ITreeNode ParentNode_in, sbyte* NodeName, sbyte* VariantName, ref bool IsProcessed)
        {
            return new FakeNode { Name = GeneralUtility.GetStringFromUTF8EncodedBytes(NodeName) };
        }
    }

    /// <summary>
    /// Always reports a file node with no children that is not an assembly, whatever a test sets;
    /// only the setters the manager uses store anything.
    /// </summary>
    unsafe class FakeNode : ITreeNode, IFileItemNode
    {
        public string Name, Unit;
        /// <summary>
        /// Starts at 1, so a node counts as blanked until SetBlank changes it; the blanked-node
        /// test expects 0 afterwards.
        /// </summary>
        public short Blank = 1;
        /// <summary>
        /// Keyed by property, so a second value for the same property replaces the first; the units
        /// and value type passed with it are dropped.
        /// </summary>
        public Dictionary<PROPERTY, string> Properties = new Dictionary<PROPERTY, string>();

        public string GetName() => Name;
        public NODETYPE GetNodeType() => NODETYPE.FILENODE;
        public int GetChildCount() => 0;
        public short GetIsAssembly() => 0;
        public short IsBlank() => Blank;
        public void SetBlank(short IsNodeBlanked_in) => Blank = IsNodeBlanked_in;
        /// <summary>
        /// The unit arrives as null-terminated UTF-8 bytes and is stored decoded; for example, the
        /// file-unit test reads back "cm".
        /// </summary>
        public void SetUnit(sbyte* Unit_in) => Unit = GeneralUtility.GetStringFromUTF8EncodedBytes(Unit_in);
        public void AddInternalProperty(PROPERTY Property_in, sbyte* Value_in, UNITS ValueUnits_in, VALUE_TYPE ValueType) => Properties[Property_in] = GeneralUtility.GetStringFromUTF8EncodedBytes(Value_in);

        /// <summary>
        /// From here on, every member throws NotSupportedException, so a call to any of them fails
        /// the test.
        /// </summary>
        public void put_ChildItem(ref ITreeNode ChildTreeNode_in) => throw new NotSupportedException();
        public ITreeNode GetChild(int Index_in) => throw new NotSupportedException();
        public void AddMetaProperty(sbyte* Property_in, sbyte* Value_in, UNITS ValueUnits_in, VALUE_TYPE ValueType) => throw new NotSupportedException();
        public ITreeNode GetNewNode(NODETYPE NodeType_in, string NodeName_in, ref bool IsNodeAlreadyProcessed_out) => throw new NotSupportedException();
        public short IsVisible() => throw new NotSupportedException();
        public void SetVisible(short IsNodeVisible_in) => throw new NotSupportedException();
        public void SetSourceID(sbyte* SourceID_in) => throw new NotSupportedException();
        public void GetBoundingBox(ref BoundingBox BoundingBox_out) => throw new NotSupportedException();
        public int GetPropertiesCount() => throw new NotSupportedException();
        public void GetPropertyAt(int i, out string n, out string v, out UNITS u, out VALUE_TYPE t) => throw new NotSupportedException();
        public int GetGeneralPropertiesCount() => throw new NotSupportedException();
        public void GetGeneralPropertyAt(int i, out string n, out string v, out UNITS u, out VALUE_TYPE t) => throw new NotSupportedException();
        public ITreeNode GetParent() => throw new NotSupportedException();
        public short IsOverridePresent() => throw new NotSupportedException();
        public void SetIsAssembly(short IsAssembly_in) => throw new NotSupportedException();
        public string GetLocation() => throw new NotSupportedException();
        public void SetTransformationMatrix(int MatrixSize_in, ref double* TransMat_in) => throw new NotSupportedException();
        public string GetValue(PROPERTY PropertyName_in) => throw new NotSupportedException();
        public string GetNodeName() => throw new NotSupportedException();
        public short IsFileMissing() => throw new NotSupportedException();
        public DRARINIXColor GetColor() => throw new NotSupportedException();
        public void SetColor(DRARINIXColor DRARINIXColor_in) => throw new NotSupportedException();
        public string GetUnit() => throw new NotSupportedException();
        public string GetPreviewImage() => throw new NotSupportedException();
        public void SetPreviewImage(sbyte* PreviewImagePath_in) => throw new NotSupportedException();
        public string GetInstanceName() => throw new NotSupportedException();
        public void GetTransformationMatrixSize(ref int MatrixSize_out) => throw new NotSupportedException();
        public void GetTransformationMatrixValue(ref double* TransMat_out) => throw new NotSupportedException();
        public void GetAssociatedTessFileNode(short e, IDataExchange o, ref IDataExchange n, ref IFileItemNode t) => throw new NotSupportedException();
        public void SetMfgInfo(string MfgInfoPath_in) => throw new NotSupportedException();
        public void GetMfgInfo(out string MfgInfoPath_out) => throw new NotSupportedException();
        public void AddInstanceProperty(PROPERTY p, sbyte* v, UNITS u, VALUE_TYPE t) => throw new NotSupportedException();
        public void GetInstanceProperty(PROPERTY p, out string v, out UNITS u, out VALUE_TYPE t) => throw new NotSupportedException();
        public string GetASCIIName() => throw new NotSupportedException();
        public string GetUniqueName() => throw new NotSupportedException();
        public void SetOverrides(ITreeNode n, PROPERTY p, sbyte* v, UNITS u, VALUE_TYPE t) => throw new NotSupportedException();
        public int GetOverridesCount() => throw new NotSupportedException();
        public void GetOverrideAt(int i, ref ITreeNode n, out PROPERTY p, out string v, out UNITS u, out VALUE_TYPE t) => throw new NotSupportedException();
        public void AddInstanceMetaProperty(sbyte* p, sbyte* v, UNITS u, VALUE_TYPE t, CAD_MODULE m) => throw new NotSupportedException();
        public int GetInstanceMetaPropertiesCount() => throw new NotSupportedException();
        public void GetInstanceMetaPropertyAt(int i, out string n, out string v, out UNITS u, out VALUE_TYPE t, out CAD_MODULE m) => throw new NotSupportedException();
        public IDesignVariant GetVariant() => throw new NotSupportedException();
        public IDesignVariant AddVariant(sbyte* VariantName_in) => throw new NotSupportedException();
    }

    // Records what the translation reports, as the progress dialog shows it.
    class FakeProgress : ICCEProgressDialog
    {
        /// <summary>
        /// One entry per call, in the order the calls arrive.
        /// </summary>
        public List<string> Messages = new List<string>();

        /// <summary>
        /// Text, current and total are flattened into one string; for example, "Reading part.stp"
        /// with 1 of 1 becomes "Reading part.stp 1/1".
        /// </summary>
        public void CustomizeStatusMessage(string status_message, int current_entity, int total_entity) => Messages.Add(status_message + " " + current_entity + "/" + total_entity);
        public void CustomizeVerboseMessage(string verbose_message) => Messages.Add(verbose_message);
        /// <summary>
        /// Completion is not recorded, so tests can assert only on messages.
        /// </summary>
        public void ProcessCompleted() { }
    }
}
