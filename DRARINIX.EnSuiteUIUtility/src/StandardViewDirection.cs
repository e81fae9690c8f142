namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>The standard views of the camera toolbar; the k* and SVD_* names are the same views.</summary>
    public enum StandardViewDirection
    {
        Isometric = 0,
        Front = 1,
        Back = 2,
        Left = 3,
        Right = 4,
        Top = 5,
        Bottom = 6,
        kIsoView = Isometric,
        kFrontView = Front,
        kBackView = Back,
        kLeftView = Left,
        kRightView = Right,
        kTopView = Top,
        kBottomView = Bottom,
        SVD_Isometric = Isometric,
        SVD_Front = Front,
        SVD_Back = Back,
        SVD_LHS = Left,
        SVD_RHS = Right,
        SVD_Top = Top,
        SVD_Bottom = Bottom,
        // Names the CAD documents (001) use: the axonometric view, and the view they set before
        // printing or saving an image when started from the file explorer.
        Axo = Isometric,
        eADJUST_NAX_ZAX = Isometric,
    }
}
