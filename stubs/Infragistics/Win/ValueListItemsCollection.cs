// Stand-in for Infragistics' Infragistics.Win.ValueListItemsCollection (commercial WinForms library, served by no registry).
using System;
using System.Collections.Generic;

namespace Infragistics.Win
{
    /// <summary>The items of a value list, in order; Changed lets the owning control rebuild.</summary>
    public class ValueListItemsCollection : List<ValueListItem>
    {
        public event EventHandler Changed;

        public new void Add(ValueListItem item)
        {
            base.Add(item);
            OnChanged();
        }

        /// <summary>Adds an item whose value and text are displayText.</summary>
        public ValueListItem Add(object displayText)
        {
            return Add(displayText, displayText == null ? null : displayText.ToString());
        }

        public ValueListItem Add(object dataValue, string displayText)
        {
            ValueListItem item = new ValueListItem(dataValue, displayText);
            Add(item);
            return item;
        }

        public new void AddRange(IEnumerable<ValueListItem> items)
        {
            base.AddRange(items);
            OnChanged();
        }

        public new void Clear()
        {
            base.Clear();
            OnChanged();
        }

        private void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }
}
