namespace DRARINIX.MelveTor
{
    public partial class FileItemNode
    {
        /// <summary>The component position a move tool set as an override (its 16 matrix values as text).</summary>
        public string m_OverriddenTransMatrix;
        private bool m_bTransformOverridden;

        /// <summary>Marks the component's position as overridden (moved by a tool) or not.</summary>
        public void SetTransformOverrideFlag(bool overridden)
        {
            m_bTransformOverridden = overridden;
        }
    }
}
