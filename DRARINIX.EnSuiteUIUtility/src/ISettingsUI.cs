using System.Collections;

namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>A part's pages of the settings dialog: the dialog shows the pages, then saves or restores their values.</summary>
    public interface ISettingsUI
    {
        /// <summary>The tab pages of the part, showing the stored settings.</summary>
        ArrayList GetSettingsPages();

        /// <summary>Stores the values of the pages; false when they cannot be saved.</summary>
        bool SaveValues();

        /// <summary>Shows the stored settings again, dropping unsaved edits.</summary>
        void RestoreUISettings();
    }
}
