using System;

namespace DRARINIX.EnSuiteUIUtility
{
    public static partial class GeneralUtility
    {
        /// <summary>The number of threads the kernel's symmetric multi-processing should use: one per processor.</summary>
        public static int GetOptimumThreadCountForSMP()
        {
            return Environment.ProcessorCount;
        }
    }
}
