/*
 * COM interface for an entity node: it adds entity IDs, reads property values, name and color, and
 * sets or gets the node's ESDATASUBTYPE.
 */
using System;
using System.Runtime.InteropServices;

namespace UnifiedInterop
{
    [ComVisible(true)]
    [Guid("a73b12f1-8c19-333e-a296-2ca606c05e3f")]
    public interface IEntityItemNode
    {
        void AddEntity(uint EntityID_in);

        /// <summary>
        /// The tag is written into a ref int instead of being returned.
        /// </summary>
        void GetOriginalPSTag(ref int OriginalPSTag_out);

        String GetValue(PROPERTY PropertyName_in);

        String GetName();

        DRARINIXColor GetColor();
        void SetColor(DRARINIXColor Color_in);

        void SetEsDataSubtype(ESDATASUBTYPE EsSubDataType_in);

        ESDATASUBTYPE GetEsDataSubtype();
    }
}
