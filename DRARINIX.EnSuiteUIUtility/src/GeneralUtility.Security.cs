using System.Linq;
using System.Reflection;
using System.Security;

namespace DRARINIX.EnSuiteUIUtility
{
    public static partial class GeneralUtility
    {
        /// <summary>
        /// Lets only the product's own assemblies use a protected one: the calling assembly must
        /// carry the same public key (none, or the same strong name) as the executing one, or a
        /// SecurityException is thrown.
        /// </summary>
        public static void DRARINIXSecurityCheck(Assembly callingAssembly, Assembly executingAssembly)
        {
            byte[] callerKey = callingAssembly.GetName().GetPublicKeyToken() ?? new byte[0];
            byte[] ownKey = executingAssembly.GetName().GetPublicKeyToken() ?? new byte[0];
            if (!callerKey.SequenceEqual(ownKey))
                throw new SecurityException(callingAssembly.GetName().Name + " may not use " + executingAssembly.GetName().Name + ".");
        }
    }
}
