namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>Holds the interaction object of the active selection control (see FeatureBase.SetInteractionControl).</summary>
    public static class ObjectInteraction
    {
        private static IInteraction m_interaction;

        /// <summary>The active interaction object; null when no selection control is active.</summary>
        public static IInteraction GetInteractionObject()
        {
            return m_interaction;
        }

        internal static void SetInteractionObject(IInteraction interaction)
        {
            m_interaction = interaction;
        }
    }
}
