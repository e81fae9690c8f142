namespace DRARINIX.CoreProfileDisplayUtility
{
    /// <summary>The uniform buffers a core-profile display shares with the render data it draws.</summary>
    public class CCEUBOCollection
    {
        public int m_ObjectColorPropUBO;
    }
}
