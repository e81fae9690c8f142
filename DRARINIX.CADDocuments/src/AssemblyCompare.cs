using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.CADDocuments
{
    /// <summary>
    /// The assembly compare document (DOCUMENTTYPE.ASSEMBLYCOMPARE) the compare dialog opens: the
    /// indented BOMs of two assemblies in one grid, a row for each component at its level, with its
    /// quantity in each assembly and what changed.
    /// </summary>
    public class AssemblyCompare : DocumentBase, IDocument
    {
        private readonly Label filesLabel = new Label();
        private readonly DataGridView compareGrid = new DataGridView();

        public AssemblyCompare()
        {
            filesLabel.Dock = DockStyle.Top;
            filesLabel.Height = 36;
            compareGrid.Dock = DockStyle.Fill;
            compareGrid.ReadOnly = true;
            compareGrid.AllowUserToAddRows = false;
            compareGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            Controls.Add(compareGrid);
            Controls.Add(filesLabel);
            DocumentName = "Assembly Compare";
        }

        public virtual short GetDocumentType()
        {
            return DOCUMENTTYPE.ASSEMBLYCOMPARE;
        }

        public string GetIcon()
        {
            return Application.StartupPath + "\\Images\\CompareDoc.ico";
        }

        /// <summary>The compared files: named above the grid and in the document's tab.</summary>
        public void SetCompareDocFilePath(string firstFile, string secondFile)
        {
            filesLabel.Text = "Assembly 1: " + firstFile + "\nAssembly 2: " + secondFile;
            DocumentName = Path.GetFileName(firstFile) + " - " + Path.GetFileName(secondFile);
        }

        public void ShowAssemblyComparision(List<BOMStruct> firstList, List<BOMStruct> secondList)
        {
            compareGrid.DataSource = CompareBOMs(firstList, secondList);
        }

        /// <summary>
        /// Rows in the first BOM's order, then those only the second holds; a component is matched
        /// by name, level and type, as the indented BOM counts it.
        /// </summary>
        public static DataTable CompareBOMs(List<BOMStruct> firstList, List<BOMStruct> secondList)
        {
            DataTable table = new DataTable("ASSEMBLY_COMPARE");
            table.Columns.Add("Component");
            table.Columns.Add("BOM Level", typeof(int));
            table.Columns.Add("Type");
            table.Columns.Add("Assembly 1", typeof(int));
            table.Columns.Add("Assembly 2", typeof(int));
            table.Columns.Add("Result");
            List<BOMStruct> unmatched = new List<BOMStruct>(secondList);
            foreach (BOMStruct first in firstList)
            {
                int index = unmatched.FindIndex(s => s.name == first.name && s.level == first.level && s.isAssembly == first.isAssembly);
                int secondCount = index < 0 ? 0 : unmatched[index].count;
                if (index >= 0)
                    unmatched.RemoveAt(index);
                AddRow(table, first, first.count, secondCount);
            }
            foreach (BOMStruct second in unmatched)
                AddRow(table, second, 0, second.count);
            return table;
        }

        private static void AddRow(DataTable table, BOMStruct entry, int firstCount, int secondCount)
        {
            string result = firstCount == 0 ? "Only in assembly 2" : secondCount == 0 ? "Only in assembly 1"
                : firstCount == secondCount ? "Same" : "Quantity changed";
            table.Rows.Add(entry.name, entry.level, entry.isAssembly ? "Assembly" : "Part", firstCount, secondCount, result);
        }
    }
}
