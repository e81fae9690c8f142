using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;

namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>
    /// General helpers shared by the parts: embedded resources, UTF-8 strings from native code,
    /// the ES3D format version and the working folder of a document.
    /// </summary>
    public static partial class GeneralUtility
    {
        /// <summary>ES3D project format written by this version.</summary>
        public static int m_MajorFormatVersion = 5;
        public static int m_MinorFormatVersion = 0;
        public static string m_ModelerVersionName = "Parasolid";
        public static int m_ModelerVersion = 2600;

        /// <summary>
        /// The full manifest name of the resource embedded under the file name fileName, or null.
        /// </summary>
        public static string GetManifestResourceName(Assembly assembly, string fileName)
        {
            return assembly.GetManifestResourceNames().FirstOrDefault(name =>
                string.Equals(name, fileName, StringComparison.OrdinalIgnoreCase) ||
                name.EndsWith("." + fileName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Loads the embedded XML resource; null when the assembly holds no such resource.
        /// </summary>
        public static XmlDocument GetXMLDocument(Assembly assembly, string manifestResourceName)
        {
            if (manifestResourceName == null)
                return null;
            using (Stream stream = assembly.GetManifestResourceStream(manifestResourceName))
            {
                if (stream == null)
                    return null;
                XmlDocument doc = new XmlDocument();
                doc.Load(stream);
                return doc;
            }
        }

        /// <summary>
        /// A string from a null-terminated UTF-8 buffer handed over by native code.
        /// </summary>
        public static unsafe string GetStringFromUTF8EncodedBytes(sbyte* bytes)
        {
            if (bytes == null)
                return string.Empty;
            int length = 0;
            while (bytes[length] != 0)
                length++;
            return new string(bytes, 0, length, Encoding.UTF8);
        }

        /// <summary>
        /// The name a file's unit is stored and shown under ("mm", "cm", "inch", "m", "feet").
        /// </summary>
        public static string ConvertDRARINIXUnitToString(CCEUNITS unit)
        {
            switch (unit)
            {
                case CCEUNITS.MILLIMETER: return "mm";
                case CCEUNITS.CENTIMETER: return "cm";
                case CCEUNITS.INCH: return "inch";
                case CCEUNITS.METER: return "m";
                case CCEUNITS.FEET: return "feet";
                default: return "NotSet";
            }
        }

        /// <summary>
        /// The unit of a stored unit name, in any case and singular or plural; NONE when unknown.
        /// </summary>
        public static CCEUNITS ConvertStringToDRARINIXUnits(string unit)
        {
            switch ((unit ?? string.Empty).Trim().ToLowerInvariant())
            {
                case "mm": case "millimeter": case "millimeters": case "millimetre": return CCEUNITS.MILLIMETER;
                case "cm": case "centimeter": case "centimeters": case "centimetre": return CCEUNITS.CENTIMETER;
                case "inch": case "inches": case "in": return CCEUNITS.INCH;
                case "m": case "meter": case "meters": case "metre": return CCEUNITS.METER;
                case "feet": case "foot": case "ft": return CCEUNITS.FEET;
                default: return CCEUNITS.NONE;
            }
        }

        /// <summary>
        /// The working folder in which the project of the document opened from sourceFile is
        /// unpacked and edited: a folder of its own under the user's temporary folder.
        /// </summary>
        public static string GetStartUpPath(string sourceFile)
        {
            return Path.Combine(Path.GetTempPath(), "Express3D",
                Path.GetFileName(sourceFile) + "_" + Guid.NewGuid().ToString("N"));
        }
    }
}
