namespace DRARINIX.MathUtil
{
    /// <summary>
    /// Result of the Es geometry routines. The callers name "no error" several ways; all of them
    /// are the same value.
    /// </summary>
    public enum EsGeomError
    {
        INFO_NO_ERROR = 0,
        OK = INFO_NO_ERROR,
        ok = INFO_NO_ERROR,
        EsGeom_NoError = INFO_NO_ERROR,
        EsGeomNoError = INFO_NO_ERROR,
        EsGeomErrorNoError = INFO_NO_ERROR,
        UnknownEntity,
        ERR_FACES_ARE_NOT_PARALLEL,
        ERR_ZERO_VECTOR,
        ERR_NO_INTERSECTION
    }
}
