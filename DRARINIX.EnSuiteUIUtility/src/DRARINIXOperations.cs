namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>
    /// Keys of a display's mouse operations (its m_OperationObjList); names on one line are the
    /// same operation.
    /// </summary>
    public enum DRARINIXOperations
    {
        rotate = 0, Rotate = rotate, ROTATE = rotate, COPERATION_ROTATION = rotate,
        pan = 1, Pan = pan, COPERATION_PAN = pan,
        zoomInArea = 2, COPERATION_ZOOM_WINDOW = zoomInArea,
        zoomInOut = 3, COPERATION_ZOOM_INOUT = zoomInOut,
        spin = 4, Spin = spin, COPERATION_SPINNING = spin,
        OP_PICK = 5, OP_PICKING = OP_PICK, Picking = OP_PICK, PickVertices = OP_PICK, COPERATION_SELECTION = OP_PICK,
        ANALYSIS = 6,
    }
}
