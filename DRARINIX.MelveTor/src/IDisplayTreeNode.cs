using System;

namespace DRARINIX.MelveTor
{
    ///<summary>
    ///IDisplayTreeNode
    ///</summary>
    public interface IDisplayTreeNode
    {
        /// <summary>
        /// This Method Sets Get Display Node Type
        /// </summary>
        /// <returns>Returns UnifiedInterop.NODETYPE</returns>
        UnifiedInterop.NODETYPE GetDisplayNodeType();

        /// <summary>
        /// This Method Redraws The Node
        /// </summary>
        void ReDraw();

        /// <summary>
        /// This Method Draws The Node
        /// </summary>
        void Draw();

        /// <summary>
        /// The NODE_DRAW_GLLIST
        /// </summary>
        uint NODE_DRAW_GLLIST
        {
            // Read-only handle of the GL display list used when drawing this node.
            get;
        }

        /// <summary>
        /// This Method Sets IS Pickable
        /// </summary>
        /// <returns>Returns True Or False</returns>
        bool IsPickable();
    }
}
