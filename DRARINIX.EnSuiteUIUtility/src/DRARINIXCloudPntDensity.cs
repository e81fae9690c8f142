namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>How densely a topology is sampled into a point cloud, coarse to very fine; names on one line are the same density.</summary>
    public enum DRARINIXCloudPntDensity
    {
        COARSE = 0, DRARINIXCloudPntDensity_Course = COARSE, DRARINIX_CLOUD_DENSITY_COARSE = COARSE, eDRARINIXCloudPointDensityCoarse = COARSE,
        MID = 1, MEDIUM = MID, DRARINIXCloudPntDensity_Medium = MID, DRARINIX_CLD_MEDIUM = MID, DRARINIX_CLOUD_DENSITY_MEDIUM = MID,
        FINE = 2, DRARINIXCloudPntDensity_Fine = FINE, DRARINIX_CLOUD_DENSITY_FINE = FINE, DRARINIX_HIGH = FINE,
        VERY_FINE = 3,
    }
}
