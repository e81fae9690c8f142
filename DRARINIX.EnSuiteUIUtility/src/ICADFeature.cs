namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>A feature that takes picks from the 3D display.</summary>
    public interface ICADFeature
    {
        OnPickSelected pickProperty { get; }
        OnPickMouseMove pickMouseMoveProperty { get; }
        OnPickMouseUp pickMouseUpProperty { get; }
        OnPickValidate PickValidate { get; }
    }
}
