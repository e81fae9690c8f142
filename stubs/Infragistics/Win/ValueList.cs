// Stand-in for Infragistics' Infragistics.Win.ValueList (commercial WinForms library, served by no registry): the
// items a drop down offers.
namespace Infragistics.Win
{
    public class ValueList
    {
        private readonly ValueListItemsCollection valueListItems = new ValueListItemsCollection();

        public ValueList()
        {
        }

        public ValueList(int contextID)
        {
        }

        public ValueListItemsCollection ValueListItems
        {
            get { return valueListItems; }
        }

        private Appearance appearance;

        /// <summary>The index of the item last picked from the list; -1 when none.</summary>
        public int SelectedItemIndex { get; set; } = -1;

        /// <summary>The display text of the item at index; empty when there is no such item.</summary>
        public string GetText(int index)
        {
            return index >= 0 && index < valueListItems.Count ? valueListItems[index].ToString() : string.Empty;
        }

        public Appearance Appearance
        {
            get { return appearance ?? (appearance = new Appearance()); }
            set { appearance = value; }
        }
    }
}
