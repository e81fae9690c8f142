/*
 * Each test first keeps the in-memory settings it will change and the settings file's bytes. It
 * then drives the page's private controls, reached by reflection, and calls SaveValues. It checks
 * both the static settings object and a fresh load of the file. The finally block puts back the
 * old values, and either rewrites the old file or deletes the one the test created. The third test
 * checks its case only when not running on Windows.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using DRARINIX.CADDocuments;
using DRARINIX.CADDocuments.FileAssociation;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.LorlaLio;
using Infragistics.Win.UltraWinListView;
using Xunit;

namespace Tests.CADDocuments
{
    // The CAD settings page: what the user picks goes into the shared settings and the settings file.
    public class SettingsPageTests
    {
        static DRARINIXComboBox Combo(CADSettingsUI page, string name)
        {
            // The field is looked up by name. A name that does not match makes GetField give null,
            // and the test then fails with a NullReferenceException.
            return (DRARINIXComboBox)typeof(CADSettingsUI).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
        }

        [Fact]
        public void TheCadPage_SavesUnitsAndDecimals_AndShowsTheStoredOnesAgain()
        {
            string file = SettingsFile.GetPath("CADSettings.xml");
            // Null here means there was no file, so the finally block deletes the one SaveValues
            // wrote.
            byte[] before = File.Exists(file) ? File.ReadAllBytes(file) : null;
            int unit = CADSettings.m_CADSettings.units.defaultUnitIdx, decimals = CADSettings.m_CADSettings.units.decimalPoint;
            try
            {
                CADSettingsUI page = new CADSettingsUI("Express3D");
                ArrayList pages = page.GetSettingsPages();
                Assert.Single(pages);
                // The chosen index is stored as the unit index itself. The checks below read it
                // back as CENTIMETER in memory and as 2 in the file.
                Combo(page, "drarinixDefaultDocumentUnitsComboBox").SelectedIndex = 2;
                Combo(page, "drarinixDecimalUnitComboBox").SelectedIndex = 5;
                Assert.True(page.SaveValues());

                Assert.Equal(CCEUNITS.CENTIMETER, (CCEUNITS)CADSettings.m_CADSettings.units.defaultUnitIdx);
                Assert.Equal(5, CADSettings.m_CADSettings.units.decimalPoint);
                CADSettings stored = SettingsFile.Load<CADSettings>("CADSettings.xml");
                Assert.Equal(2, stored.units.defaultUnitIdx);
                Assert.Equal(5, stored.units.decimalPoint);

                // An unsaved edit is dropped when the page is shown again.
                Combo(page, "drarinixDecimalUnitComboBox").SelectedIndex = 1;
                // The page shows the saved values again, so the unsaved index 1 is replaced by the
                // stored 5.
                page.RestoreUISettings();
                Assert.Equal(5, Combo(page, "drarinixDecimalUnitComboBox").SelectedIndex);
                page.Dispose();
            }
            finally
            {
                // Restored even when an assertion fails, so later tests and runs see the old
                // settings.
                CADSettings.m_CADSettings.units.defaultUnitIdx = unit;
                CADSettings.m_CADSettings.units.decimalPoint = decimals;
                if (before != null)
                    File.WriteAllBytes(file, before);
                else
                    File.Delete(file);
            }
        }

        // The Load settings page: the entity types checked go into the load settings (and so into
        // what the translator is asked to read).
        [Fact]
        public void TheLoadPage_SavesTheEntityTypesToRead()
        {
            string file = SettingsFile.GetPath("LoadSettings.xml");
            byte[] before = File.Exists(file) ? File.ReadAllBytes(file) : null;
            bool solids = LoadSettings.m_LoadSettings.loadCADSettings.Solids, facets = LoadSettings.m_LoadSettings.loadCADSettings.Facets;
            try
            {
                LoadSettingsUI page = new LoadSettingsUI("Express3D");
                Assert.Single(page.GetSettingsPages());
                UltraListView options = (UltraListView)typeof(LoadSettingsUI).GetField("ProcessOptionsListView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
                // Every item is visited and matched by key. Items other than Solids and Facets
                // keep their state.
                for (int i = 0; i < options.Items.Count; i++)
                {
                    if (options.Items[i].Key == "Solids")
                        options.Items[i].CheckState = System.Windows.Forms.CheckState.Unchecked;
                    if (options.Items[i].Key == "Facets")
                        options.Items[i].CheckState = System.Windows.Forms.CheckState.Checked;
                }
                Assert.True(page.SaveValues());

                Assert.False(LoadSettings.m_LoadSettings.loadCADSettings.Solids);
                Assert.True(LoadSettings.m_LoadSettings.loadCADSettings.Facets);
                LoadSettings stored = SettingsFile.Load<LoadSettings>("LoadSettings.xml");
                Assert.False(stored.loadCADSettings.Solids);
                Assert.True(stored.loadCADSettings.Facets);
                page.Dispose();
            }
            finally
            {
                LoadSettings.m_LoadSettings.loadCADSettings.Solids = solids;
                LoadSettings.m_LoadSettings.loadCADSettings.Facets = facets;
                if (before != null)
                    File.WriteAllBytes(file, before);
                else
                    File.Delete(file);
            }
        }

        // The file-association manager is a Windows dialog: elsewhere the page is told it is not there.
        [Fact]
        public void TheFileAssociationManager_IsNotThereElsewhereThanWindows()
        {
            // On Windows the test returns early and checks nothing.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                return;
            Assert.Throws<PlatformNotSupportedException>(() => new ApplicationAssociationRegistrationUI().LaunchAdvancedAssociationUI("Express3D"));
        }
    }
}
