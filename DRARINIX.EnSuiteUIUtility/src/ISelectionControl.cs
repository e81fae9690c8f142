namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>A control that collects picked entities through its interaction object.</summary>
    public interface ISelectionControl
    {
        INTERACTION GetSelectionControlType();
        IInteraction GetInteractionObject();
    }
}
