namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>
    /// An axis direction of the model. The settings page lists PosX..NegZ by value; the other
    /// names are the same six directions as the view code names them: FRONT..BOTTOM name the
    /// view normal by the turn that brings it to the screen (FRONT is +X, TOP is +Z).
    /// </summary>
    public enum FRONT_VIEW_DIRECTIONS
    {
        [StringValue("+X")] PosX = 0,
        [StringValue("-X")] NegX = 1,
        [StringValue("+Y")] PosY = 2,
        [StringValue("-Y")] NegY = 3,
        [StringValue("+Z")] PosZ = 4,
        [StringValue("-Z")] NegZ = 5,
        POSITIVE_10_DIRECTION = PosX,
        NEGTIVE_10_DIRECTION = NegX,
        POSTIVE_01_DIRECTION = PosY,
        NEGTIVE_01_DIRECTION = NegY,
        POSITIVE_001_DIRECTION = PosZ,
        NEGTIVE_001_DIRECTION = NegZ,
        FRONT = PosX,
        BACK = NegX,
        LEFT = PosY,
        RIGHT = NegY,
        TOP = PosZ,
        BOTTOM = NegZ,
    }
}
