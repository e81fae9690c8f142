namespace DRARINIX.MelveTor
{
    /// <summary>
    /// Values of a node's ISVISIBILE: HIDDEN (0) is not drawn, AUTO (-1) is drawn.
    /// </summary>
    public enum VISIBILITY : short
    {
        AUTO = -1,
        HIDDEN = 0
    }
}
