using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Xml;

namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>
    /// The material templates: XML files whose Material elements give a material's Name (and
    /// Density), under a MaterialCategory whose Category is its type, as the user's own
    /// (MyMaterialTypes.xml, set by the material features) is written by Apply Material.
    /// </summary>
    public static partial class MaterialsUtility
    {
        private static string m_MyMaterialTypesXmlPath;

        public static void SetMyMaterialTypesXmlPath(string path)
        {
            m_MyMaterialTypesXmlPath = path;
        }

        /// <summary>
        /// The template files that apply to a file of the given type: the user's, when it exists.
        /// </summary>
        public static List<string> GetMaterialTemplates(string fileType)
        {
            List<string> templates = new List<string>();
            if (!string.IsNullOrEmpty(m_MyMaterialTypesXmlPath) && File.Exists(m_MyMaterialTypesXmlPath))
                templates.Add(m_MyMaterialTypesXmlPath);
            return templates;
        }

        /// <summary>
        /// Material name to type, names compared without case; empty when the template is no file.
        /// </summary>
        public static Hashtable ObtainMaterialTypes(string templatePath)
        {
            Hashtable materialTypes = CollectionsUtil.CreateCaseInsensitiveHashtable();
            templatePath = GetMaterialTemplatePath(templatePath);
            if (string.IsNullOrEmpty(templatePath) || !File.Exists(templatePath))
                return materialTypes;
            XmlDocument doc = new XmlDocument();
            doc.Load(templatePath);
            foreach (XmlElement material in doc.SelectNodes("//Material"))
            {
                string name = material["Name"]?.InnerText ?? string.Empty;
                if (name.Length > 0 && !materialTypes.ContainsKey(name))
                    materialTypes.Add(name, ((XmlElement)material.ParentNode).GetAttribute("Category"));
            }
            return materialTypes;
        }
    }
}
