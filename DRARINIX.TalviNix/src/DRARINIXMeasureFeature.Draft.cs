/*
 * Runs DRARINIXMeasureUtility.FindDraftAngle and writes its position, two directions and angle
 * straight into the caller's m_DraftStruct fields.
 */
using PLMComponents.Parasolid.PK_.Unsafe;

namespace DRARINIX.TalviNix
{
    public partial class DRARINIXMeasureFeature
    {
        private bool FindDraftAngle(FACE_t face, double fraction, FACE_t nextFace, EDGE_t edge, ref m_DraftStruct draftStruct)
        {
            // The bool result is returned as given, and the out arguments overwrite all four
            // fields.
            return DRARINIXMeasureUtility.FindDraftAngle(face, fraction, nextFace, edge, out draftStruct.Position,
                out draftStruct.Direction_1, out draftStruct.Direction_2, out draftStruct.Angle);
        }
    }
}
