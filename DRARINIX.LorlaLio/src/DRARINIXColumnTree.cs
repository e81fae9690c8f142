namespace DRARINIX.LorlaLio
{
    /// <summary>A tree that can also show its nodes in columns (ViewStyle OutlookExpress).</summary>
    public class DRARINIXColumnTree : DRARINIXTree
    {
    }
}
