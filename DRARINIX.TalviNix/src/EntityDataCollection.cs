/*
 * Holds one entity's display name, id, list view item and an image string, and notifies bindings
 * through PropertyChanged only when the image string is set.
 */
using System.ComponentModel;
using System.Windows.Controls;

namespace DRARINIX.TalviNix
{
    public class EntityDataCollection : INotifyPropertyChanged
    {
        private string addImageForEntity;
        public ListViewItem LVItem { get; set; }
        /// <summary>
        /// Auto-properties raise no notification, so bound views do not refresh when these change.
        /// </summary>
        public string DisplayName { get; set; }
        public string UniqueId { get; set; }

        public string AddImageForEntity
        {
            get => this.addImageForEntity;
            set
            {
                this.addImageForEntity = value;
                // The string must match the property name for bindings to update; it is raised
                // even when the value is unchanged.
                this.RaisePropertyChanged("AddImageForEntity");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string property)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }
    }
}
