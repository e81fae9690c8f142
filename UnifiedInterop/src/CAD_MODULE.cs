using System.Runtime.InteropServices;

namespace UnifiedInterop
{
    // CAD_MODULE
    // - the CAD application module an instance meta property comes from.
    [ComVisible(true)]
    public enum CAD_MODULE
    {
        UNDEFINED
    };
}

// IFileItemNode names this namespace; it holds no type the files use.
namespace UnifiedInterop.AuthorNVisRenderingEnums
{
}
