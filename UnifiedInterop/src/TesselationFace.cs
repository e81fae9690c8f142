/*
 * COM-visible record of one tessellated face, holding its ID, its color, and its start and end
 * strip indices.
 */
using System;
using System.Runtime.InteropServices;

namespace UnifiedInterop
{
    [ComVisible(true)]
    public  struct TesselationFace
    {
        public UInt32   FaceID;
        public DRARINIXColor FaceColor;
        public int      StripStartIndex;
        public int      StripEndIndex;
    }
}
