using System.Collections;
using System.IO;
using System.Xml;

namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>
    /// Material keys have the form "template//category//material"; a template is named by its
    /// file name without the extension, the user's own (MyMaterialTypes.xml) also as "MY MATERIALS".
    /// </summary>
    public static partial class MaterialsUtility
    {
        /// <summary>The names of the material templates.</summary>
        public static ArrayList GetMaterailTemplateNameList()
        {
            ArrayList names = new ArrayList();
            foreach (string template in GetMaterialTemplates(null))
                names.Add(Path.GetFileNameWithoutExtension(template));
            return names;
        }

        /// <summary>The material's own name, the last part of a "template//category//material" key.</summary>
        public static string GetMaterialNodeName(string materialKey)
        {
            if (materialKey == null || !materialKey.Contains("//"))
                return materialKey;
            return materialKey.Substring(materialKey.LastIndexOf("//") + 2);
        }

        /// <summary>
        /// A property (an element such as Density) of the material a key names, read from its
        /// template; empty when the template or material is not found.
        /// </summary>
        public static string ObtainMaterialProperty(string materialKey, string propertyName)
        {
            if (materialKey == null || !materialKey.Contains("//"))
                return string.Empty;
            string templatePath = GetMaterialTemplatePath(materialKey.Substring(0, materialKey.IndexOf("//")));
            if (templatePath == null || !File.Exists(templatePath))
                return string.Empty;
            string name = GetMaterialNodeName(materialKey);
            XmlDocument doc = new XmlDocument();
            doc.Load(templatePath);
            foreach (XmlElement material in doc.SelectNodes("//Material"))
                if (string.Compare(material["Name"]?.InnerText, name, true) == 0)
                    return material[propertyName]?.InnerText ?? string.Empty;
            return string.Empty;
        }

        /// <summary>The file of a template given by name or path.</summary>
        private static string GetMaterialTemplatePath(string template)
        {
            if (string.IsNullOrEmpty(template) || File.Exists(template))
                return template;
            if (template == "MY MATERIALS")
                return m_MyMaterialTypesXmlPath;
            foreach (string path in GetMaterialTemplates(null))
                if (string.Compare(Path.GetFileNameWithoutExtension(path), template, true) == 0)
                    return path;
            return template;
        }
    }
}
