using System;
using System.IO;
using System.Xml.Serialization;

namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>Reads and writes a settings object as XML in the user's application-data folder.</summary>
    public static class SettingsFile
    {
        public static string GetPath(string fileName)
        {
            return GeneralUtility.GetApplicationDataPath(null, fileName);
        }

        /// <summary>The settings stored in fileName, or the defaults when there is no readable file.</summary>
        public static T Load<T>(string fileName) where T : new()
        {
            try
            {
                string path = GetPath(fileName);
                if (File.Exists(path))
                {
                    using (FileStream stream = File.OpenRead(path))
                        return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
                }
            }
            catch (InvalidOperationException)
            {
            }
            return new T();
        }

        public static void Save<T>(T settings, string fileName)
        {
            using (FileStream stream = File.Create(GetPath(fileName)))
                new XmlSerializer(typeof(T)).Serialize(stream, settings);
        }
    }
}
