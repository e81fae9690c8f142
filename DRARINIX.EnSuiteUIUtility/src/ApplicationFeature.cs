using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>Creates feature tools from the assembly and type name the application profile gives.</summary>
    public static class ApplicationFeature
    {
        /// <summary>
        /// Loads assemblyDll (a path, or a file name in the program's folder), finds typeName in it
        /// (full or short name) and creates it with args. Null when the dll, the type or the
        /// feature interface is missing.
        /// </summary>
        public static IFeatureUI CreateFeature(string assemblyDll, string typeName, object[] args)
        {
            if (string.IsNullOrEmpty(assemblyDll) || string.IsNullOrEmpty(typeName))
                return null;
            string path = Path.IsPathRooted(assemblyDll) ? assemblyDll : Path.Combine(Application.StartupPath, assemblyDll);
            if (!File.Exists(path))
                return null;
            Assembly assembly = Assembly.LoadFrom(path);
            Type type = assembly.GetType(typeName, false) ??
                assembly.GetTypes().FirstOrDefault(t => t.Name == typeName || t.FullName.EndsWith("." + typeName));
            if (type == null)
                return null;
            object feature = (args == null || args.Length == 0) ? Activator.CreateInstance(type) : Activator.CreateInstance(type, args);
            return feature as IFeatureUI;
        }
    }
}
