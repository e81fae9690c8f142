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
    }
}
