// Stand-in for the geometry kernel wrapper's frustrum callback types (PLMComponents.Parasolid.PK_.Unsafe):
// the application hands the kernel these functions for start/stop, memory, files and graphical output.
namespace PLMComponents.Parasolid.PK_.Unsafe
{
    public static unsafe class FSTART { public delegate void f_t(int* ifail); }
    public static unsafe class FSTOP { public delegate void f_t(int* ifail); }
    public static unsafe class FABORT { public delegate void f_t(int* ifail); }
    public static unsafe class FMALLO { public delegate void f_t(int* nBytes, byte** memory, int* ifail); }
    public static unsafe class FMFREE { public delegate void f_t(int* nBytes, byte** memory, int* ifail); }
    public static unsafe class FFOPRD { public delegate void f_t(int* guise, int* format, byte* name, int* namlen, int* skiphd, int* strid, int* ifail); }
    public static unsafe class FFOPWR { public delegate void f_t(int* guise, int* format, byte* name, int* namlen, byte* pd2hdr, int* pd2len, int* strid, int* ifail); }
    public static unsafe class FFCLOS { public delegate void f_t(int* guise, int* strid, int* action, int* ifail); }
    public static unsafe class FFREAD { public delegate void f_t(int* guise, int* strid, int* nmax, byte* buffer, int* nactual, int* ifail); }
    public static unsafe class FFWRIT { public delegate void f_t(int* guise, int* strid, int* nchars, byte* buffer, int* ifail); }
    public static unsafe class GOOPSG { public delegate void f_t(int* segtyp, int* ntags, int* tags, int* ngeom, double* geom, int* nlntp, int* lntp, int* ifail); }
    public static unsafe class GOSGMT { public delegate void f_t(int* segtyp, int* ntags, int* tags, int* ngeom, double* geom, int* nlntp, int* lntp, int* ifail); }
    public static unsafe class GOCLSG { public delegate void f_t(int* segtyp, int* ntags, int* tags, int* ngeom, double* geom, int* nlntp, int* lntp, int* ifail); }
    public static unsafe class UCOPRD { public delegate int f_t(int guise, int format, UCHAR_t* name, LOGICAL_t skiphd, int* strid); }
    public static unsafe class UCOPWR { public delegate int f_t(int guise, int format, UCHAR_t* name, byte* pd2hdr, int* strid); }
}
