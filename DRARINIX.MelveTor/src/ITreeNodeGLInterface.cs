namespace DRARINIX.MelveTor
{
    /// <summary>A tree node as an instance in the core-profile (GL4) render data.</summary>
    public interface ITreeNodeGLInterface
    {
        /// <summary>The node's instance id in the render data.</summary>
        uint NodeID { get; }
    }
}
