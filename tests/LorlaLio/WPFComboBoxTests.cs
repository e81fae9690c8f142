/*
 * Checks, without running WPF, that the bounding box's C-Sys handler and the combo box's
 * SelectedValue getter agree, by reading both methods' IL from the assemblies in the test folder.
 * Steps walks a method body opcode by opcode and keeps only call targets and type operands, turned
 * into readable names by Name. It skips every other operand by its size, so the walk stays on
 * instruction boundaries. The test then checks the order of those steps in each method.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection.Emit;
using System.Reflection.Metadata;
using System.Reflection.Metadata.Ecma335;
using System.Reflection.PortableExecutable;
using Xunit;

namespace Tests.LorlaLio
{
    /// <summary>
    /// WPF does not run under Mono: the WPF combo box is followed through the built code. The
    /// bounding box's C-Sys handler casts the box's SelectedValue to the C-Sys node it put in the
    /// selected item's Tag; the box's SelectedValue gives that Tag.
    /// </summary>
    public class WPFComboBoxTests
    {
        /// <summary>
        /// Maps each opcode's Value to its OpCode by reading every public static field of OpCodes.
        /// Two-byte opcodes get negative keys, since a value such as 0xFE01 stored in a short is
        /// -511.
        /// </summary>
        static readonly Dictionary<short, OpCode> OpCodesByValue = typeof(OpCodes).GetFields()
            .Select(f => (OpCode)f.GetValue(null)).ToDictionary(o => o.Value);

        /// <summary>The members a method calls and the types it casts to, in order ("Type.Member", "isinst Type", "castclass Type").</summary>
        static List<string> Steps(string dll, string typeName, string methodName)
        {
            // The assembly is opened from the test host's base folder, and disposing the reader at
            // the end of the block also closes the file stream.
            using (PEReader pe = new PEReader(File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dll))))
            {
                MetadataReader md = pe.GetMetadataReader();
                // Types are matched by simple name only. Single throws when no type, or more than
                // one type, has that name; the method lookup below behaves the same way, so an
                // overloaded method cannot be read.
                TypeDefinition type = md.TypeDefinitions.Select(md.GetTypeDefinition).Single(t => md.GetString(t.Name) == typeName);
                MethodDefinition method = type.GetMethods().Select(md.GetMethodDefinition).Single(m => md.GetString(m.Name) == methodName);
                BlobReader il = pe.GetMethodBody(method.RelativeVirtualAddress).GetILReader();
                List<string> steps = new List<string>();
                while (il.RemainingBytes > 0)
                {
                    // A first byte of 0xFE is the prefix of a two-byte opcode, and the cast wraps
                    // the combined value into the same negative short that the table uses.
                    short value = il.ReadByte();
                    if (value == 0xFE)
                        value = (short)(0xFE00 | il.ReadByte());
                    OpCode op = OpCodesByValue[value];
                    // Every operand must be consumed exactly, or the next byte read would not be
                    // an opcode. Field, string, token, signature, long-branch and 4-byte number
                    // operands all fall to the default 4-byte read.
                    switch (op.OperandType)
                    {
                        case OperandType.InlineNone: break;
                        case OperandType.ShortInlineBrTarget: case OperandType.ShortInlineI: case OperandType.ShortInlineVar: il.ReadByte(); break;
                        case OperandType.InlineVar: il.ReadInt16(); break;
                        case OperandType.InlineI8: case OperandType.InlineR: il.ReadInt64(); break;
                        // A switch operand is a count followed by that many 4-byte targets, so a
                        // switch with 3 targets skips 12 bytes after the count.
                        case OperandType.InlineSwitch: il.Offset += 4 * il.ReadInt32(); break;
                        // Method operands, as in call, callvirt or newobj, become "Type.Member".
                        // Type operands are prefixed by the opcode name, which gives for example
                        // "castclass RefCoordSysNode".
                        case OperandType.InlineMethod: steps.Add(Name(md, MetadataTokens.EntityHandle(il.ReadInt32()))); break;
                        case OperandType.InlineType: steps.Add(op.Name + " " + Name(md, MetadataTokens.EntityHandle(il.ReadInt32()))); break;
                        default: il.ReadInt32(); break;
                    }
                }
                return steps;
            }
        }

        static string Name(MetadataReader md, EntityHandle handle)
        {
            switch (handle.Kind)
            {
                case HandleKind.TypeReference: return md.GetString(md.GetTypeReference((TypeReferenceHandle)handle).Name);
                case HandleKind.TypeDefinition: return md.GetString(md.GetTypeDefinition((TypeDefinitionHandle)handle).Name);
                case HandleKind.MemberReference:
                    MemberReference member = md.GetMemberReference((MemberReferenceHandle)handle);
                    // A member of a generic instantiation has a TypeSpecification parent, which
                    // gets no name here, so that step reads ".Member".
                    return (member.Parent.Kind == HandleKind.TypeSpecification ? "" : Name(md, member.Parent)) + "." + md.GetString(member.Name);
                case HandleKind.MethodDefinition:
                    MethodDefinition method = md.GetMethodDefinition((MethodDefinitionHandle)handle);
                    return Name(md, method.GetDeclaringType()) + "." + md.GetString(method.Name);
                default: return handle.Kind.ToString();
            }
        }

        [Fact]
        public void SelectedValueIsTheTagTheBoundingBoxCastsToItsCSys()
        {
            List<string> handler = Steps("TalviNix.dll", "WPFBoundingBox", "CSysComboBox_SelectionChanged");
            // Only the first SelectedValue read is checked, and the instruction right after it
            // must be the cast. On failure the message lists every step.
            int read = handler.IndexOf("WPFComboBox.get_SelectedValue");
            Assert.True(read >= 0, string.Join(", ", handler));
            Assert.Equal("castclass RefCoordSysNode", handler[read + 1]);

            List<string> selectedValue = Steps("LorlaLio.dll", "WPFComboBox", "get_SelectedValue");
            // The selected combo box item's Tag; an item of another kind is its own value (the base's).
            Assert.Equal(new[] { "Selector.get_SelectedItem", "isinst ComboBoxItem", "Selector.get_SelectedValue", "FrameworkElement.get_Tag" }, selectedValue.ToArray());
        }
    }
}
