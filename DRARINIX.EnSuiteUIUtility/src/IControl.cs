namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>A control that shows when it is the active interaction control.</summary>
    public interface IControl
    {
        /// <summary>Marks the control as the active one.</summary>
        void SetProperties();

        /// <summary>Undoes SetProperties.</summary>
        void ResetProperties();
    }
}
