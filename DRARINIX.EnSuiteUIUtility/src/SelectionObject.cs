namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>Interaction object that reports each picked entity ID to its Fireevent handlers.</summary>
    public class SelectionObject : IInteraction
    {
        public delegate void CallBack(int id);

        public event CallBack Fireevent;

        /// <summary>Reports a picked entity.</summary>
        public void FireEvent(int id)
        {
            if (Fireevent != null)
                Fireevent(id);
        }
    }
}
