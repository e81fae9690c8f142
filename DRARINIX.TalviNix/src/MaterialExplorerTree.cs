using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MelveTor;
using Infragistics.Win.UltraWinTree;

namespace DRARINIXApplyMaterial
{
    /// <summary>
    /// The material drop-down of the measure feature: a tree of "template &gt; category &gt; material"
    /// with the user's MY MATERIALS, the RECENT MATERIALS and the file's own material (FROM FILE).
    /// Nodes are keyed "parent", "parent/category" and "parent//category//material".
    /// </summary>
    public class MaterialExplorerTree : UltraTree
    {
        private static string m_myMaterialsXmlPath;
        private static readonly List<string> m_recentMaterials = new List<string>();
        private FileItemNode m_fileNode;

        public static void SetMyMaterialsXmlPath(string path)
        {
            m_myMaterialsXmlPath = path;
            MaterialsUtility.SetMyMaterialTypesXmlPath(path);
        }

        public void SetFileNode(FileItemNode fileNode)
        {
            m_fileNode = fileNode;
        }

        /// <summary>Builds the tree again from the templates, the user's materials, the recent ones and the file's.</summary>
        public void Initilize()
        {
            Nodes.Clear();
            foreach (string template in MaterialsUtility.GetMaterailTemplateNameList())
                foreach (DictionaryEntry entry in MaterialsUtility.ObtainMaterialTypes(template))
                    AddMaterial(template + "//" + entry.Value + "//" + entry.Key);
            foreach (string[] material in ReadMyMaterials())
                AddMaterial("MY MATERIALS//" + material[0] + "//" + material[1]);
            foreach (string key in m_recentMaterials)
                AddMaterial("RECENT MATERIALS//" + key);
            if (m_fileNode != null)
            {
                string fileMaterial = m_fileNode.GetMaterialProperty();
                if (!string.IsNullOrEmpty(fileMaterial) && fileMaterial.Contains("//"))
                    AddMaterial("FROM FILE//" + fileMaterial.Substring(fileMaterial.IndexOf("//") + 2));
            }
        }

        /// <summary>True when the user's materials hold a material of this category, name and density.</summary>
        public bool ExistsInMyMaterials(string category, string name, string density)
        {
            foreach (string[] material in ReadMyMaterials())
                if (material[0] == category && material[1] == name && material[2] == density)
                    return true;
            return false;
        }

        /// <summary>Puts the material key first in the recent materials.</summary>
        public void AddToRecentMaterials(string key)
        {
            m_recentMaterials.Remove(key);
            m_recentMaterials.Insert(0, key);
        }

        private void AddMaterial(string key)
        {
            int first = key.IndexOf("//");
            int last = key.LastIndexOf("//");
            if (first < 0 || last <= first)
                return;
            string parent = key.Substring(0, first);
            string category = parent + "/" + key.Substring(first + 2, last - first - 2);
            UltraTreeNode parentNode = Nodes.Exists(parent) ? Nodes[parent] : Nodes.Add(parent, parent);
            UltraTreeNode categoryNode = parentNode.Nodes.Exists(category) ? parentNode.Nodes[category] : parentNode.Nodes.Add(category, key.Substring(first + 2, last - first - 2));
            if (!categoryNode.Nodes.Exists(key))
                categoryNode.Nodes.Add(key, key.Substring(last + 2));
        }

        /// <summary>The user's materials as (category, name, density), from the MaterialCategory/Material elements of MY MATERIALS' file.</summary>
        private static List<string[]> ReadMyMaterials()
        {
            List<string[]> materials = new List<string[]>();
            if (string.IsNullOrEmpty(m_myMaterialsXmlPath) || !File.Exists(m_myMaterialsXmlPath))
                return materials;
            XmlDocument doc = new XmlDocument();
            doc.Load(m_myMaterialsXmlPath);
            foreach (XmlElement material in doc.SelectNodes("//Material"))
                materials.Add(new string[] { ((XmlElement)material.ParentNode).GetAttribute("Category"), material["Name"]?.InnerText, material["Density"]?.InnerText });
            return materials;
        }
    }
}
