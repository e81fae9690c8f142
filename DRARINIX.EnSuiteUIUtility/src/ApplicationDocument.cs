using System;
using System.Reflection;

namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>Finds the classes that the parts load by name from an assembly.</summary>
    public class ApplicationDocument
    {
        /// <summary>The type named typeName (namespace included) in assembly, or null.</summary>
        public static Type GetTypeFromDocType(string typeName, Assembly assembly)
        {
            return assembly.GetType(typeName, false);
        }
    }
}
