/*
 * Holds one BOM entry as plain data: a name, an assembly flag, a count, a level and a list of file
 * nodes.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Imaging;

using UnifiedInterop;

using DRARINIX.CybeLor;
using DRARINIX.OpenGL;
using DRARINIX.MelveTor;
using DRARINIX.LorlaLio;
using DRARINIX.Drivers;
using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.CADDocuments
{
    public struct BOMStruct
    {
        public string name;
        public bool isAssembly;
        public int count, level; 
        /// <summary>
        /// Copies of this struct share one list reference, so adding to one copy's list shows in
        /// every copy.
        /// </summary>
        public List<FileItemNode> nodes;
    }
}
