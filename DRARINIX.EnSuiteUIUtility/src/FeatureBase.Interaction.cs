namespace DRARINIX.EnSuiteUIUtility
{
    public partial class FeatureBase
    {
        private static ISelectionControl m_interactionControl;

        /// <summary>
        /// Makes control the one that receives picks (null for none): the previous one is reset,
        /// the new one marked, and its interaction object becomes the active one.
        /// </summary>
        public static void SetInteractionControl(ISelectionControl control)
        {
            IControl previous = m_interactionControl as IControl;
            if (previous != null && !ReferenceEquals(previous, control))
                previous.ResetProperties();
            m_interactionControl = control;
            ObjectInteraction.SetInteractionObject(control == null ? null : control.GetInteractionObject());
            IControl current = control as IControl;
            if (current != null)
                current.SetProperties();
        }
    }
}
