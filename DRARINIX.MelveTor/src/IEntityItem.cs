using System;
using DRARINIX.MathUtil;

namespace DRARINIX.MelveTor
{
    /// <summary>
    /// Interface IEntityItem
    /// </summary>
    public interface IEntityItem
    {
        /// <summary>
        /// This Method Picks Position On Entity
        /// </summary>
        /// <param name="Point">EsPoint</param>
        /// <param name="Entity">Int input parameter</param>
        /// <param name="ProjectedPoint">EsPoint</param>
        /// <returns>Returns True Or False</returns>
        bool PickPositionOnEntity(EsPoint Point, int Entity, ref EsPoint ProjectedPoint);

        /// <summary>
        /// This Method Gets Vertex Position
        /// </summary>
        /// <param name="l_iVertexID">Int input parameter</param>
        /// <param name="esPosition">EsPoint</param>
        /// <returns>Returns True Or false</returns>
        bool GetVertexPosition(int l_iVertexID, ref EsPoint esPosition);

        /// <summary>
        /// Fills the given tessellation node from this entity, with edge tessellation only when
        /// IsEdgeTessReqd_in is true.
        /// </summary>
        int ConvertToTesselationData(bool IsEdgeTessReqd_in, ref TesselationItemNode TessBodyItemNode);
        /// <summary>
        /// Reports which ESDATASUBTYPE this entity carries.
        /// </summary>
        UnifiedInterop.ESDATASUBTYPE GetEsDataSubtype();
        /// <summary>
        /// This Method Check The Data Object Is Visible or not
        /// </summary>
        /// <returns>Returns the Int type</returns>
        short IsVisible();

        /// <summary>
        /// Draws one face of the entity (its display list under the node's transform).
        /// </summary>
        void RenderGeoFace(int FaceID);

        /// <summary>
        /// Draws all the entity's faces under the node's transform.
        /// </summary>
        void ReDrawBodyFaces();
    }
}
