/*
 * Stores, applies and deletes the named views of the document's first root node, and releases the
 * control's OpenGL resources on disposal. SetNamedView(string) reads a view matrix, center and
 * scale from that node's data object and passes them to the public overload, which loads the
 * matrix into the OpenGL modelview stack, copies the center and scale into m_ViewportData, and
 * refreshes edges, shared controls and the screen axes transform. DeleteNamedView removes a view,
 * marks the file item modified and resets the document state to IDLE.
 */
using System;
using System.Windows.Forms;

using DRARINIX.DisplayUtility;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.OpenGL;

using Infragistics.Win.UltraWinToolbars;
using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;

namespace DRARINIX.DisplayComponent
{
	public partial class OpenGlDisplayControl : DRARINIX.EnSuiteUIUtility.DisplayControlBase
	{
		 private void SetNamedView(string viewName)
        {
            //Get Object Node
            DRARINIX.LorlaLio.DRARINIXTree objTree = (this.CADDOCUMENT.GetDocumentTree()) as DRARINIX.LorlaLio.DRARINIXTree;
            // Only the first root node of the document tree is used; the as-casts give null if the
            // tree or node is of another type.
            DRARINIX.MelveTor.FileItemNode objNode = objTree.Nodes[0] as DRARINIX.MelveTor.FileItemNode;
            //get data object
            DRARINIX.MelveTor.EsDataObject esDataObject = objNode.GetEsDataObject();
            //Allocating memory for list
            double[] viewMatrix = new double[16];
            double[] viewCenter = new double[3];
            double scale = new double();
            // The 16 doubles form a 4x4 matrix in the order gl.MultMatrixd reads, and the center
            // comes back as three separate ref elements of viewCenter.
            esDataObject.GetNamedViewDetails(viewName, ref viewMatrix, ref viewCenter[0],ref viewCenter[1],ref viewCenter[2],ref scale);
            //Set the named view
            SetNamedView(viewMatrix, viewCenter, scale);

           
            viewMatrix = null;
            viewCenter = null;
        }
	   #region Public Get/Set and Method Calls

        /// <summary>
        /// Sets the named view
        /// </summary>
        public void SetNamedView(double[] viewMatrix, double[] viewCenter, double scale)
        {
            gl.MatrixMode(gl.GL_MODELVIEW);
            // Loading the identity first makes the stored matrix replace the current modelview
            // rather than multiply onto it.
            gl.LoadIdentity();
            gl.MultMatrixd(viewMatrix);
            m_ViewportData.centX = viewCenter[0];
            m_ViewportData.centY = viewCenter[1];
            m_ViewportData.centZ = viewCenter[2];
            m_ViewportData.scale = scale;
            NedDrawDisplyNode = true;
            RegenerateDisplayEdgesForthisView();
            UpdateSharedControlsMatrix();
            GlUtility.ComputeScreenXYZAxesTransform();
        }

        private void DeleteNamedView(string viewName)
        {
            DRARINIX.LorlaLio.DRARINIXTree objTree = (this.CADDOCUMENT.GetDocumentTree()) as DRARINIX.LorlaLio.DRARINIXTree;
            DRARINIX.MelveTor.FileItemNode objNode = objTree.Nodes[0] as DRARINIX.MelveTor.FileItemNode;
            DRARINIX.MelveTor.FileItemObject fileItemObj = objNode.OriginalDataObject as DRARINIX.MelveTor.FileItemObject;
            // The file item is flagged as modified before the view is removed.
            fileItemObj.ISMODIFIED = true;           
            
            DRARINIX.MelveTor.EsDataObject esDataObject = objNode.GetEsDataObject(); 
            esDataObject.RemoveNamedViewDetails(viewName);
            // The document state is set to IDLE only when it is not already IDLE.
            if ((CADDOCUMENT as DRARINIX.EnSuiteUIUtility.IFormatDocument).DocumentState!=DRARINIX .EnSuiteUIUtility.DOCUMENTSTATE .IDLE )
            {
                (CADDOCUMENT as DRARINIX.EnSuiteUIUtility.IFormatDocument).DocumentState = DRARINIX .EnSuiteUIUtility .DOCUMENTSTATE .IDLE ;

            }
        }

        #endregion

       
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                components = null;
            }

            Type type =this.GetType();

            if (OpenGlList.Count > 0)
            {
                // The case is chosen by the base type's full name. A subclass of
                // SharedDisplayControl only clears the list, leaving its GL lists undeleted. A
                // direct subclass of OpenGlDisplayControl deletes each id, then clears the list
                // and nulls it. Other base types leave the list unchanged.
                switch (type.BaseType.FullName)
                {
                    case "DRARINIX.DisplayComponent.SharedDisplayControl":
                        {
                            OpenGlList.Clear();
                            break;
                        }
                    case "DRARINIX.DisplayComponent.OpenGlDisplayControl":
                        {
                            foreach (uint itr in OpenGlList)
                            {
                                // Zero is skipped because OpenGL never uses it as a display list
                                // name.
                                if (itr != 0)
                                {
                                    GlUtility.DelGLListAndId(itr, 1);
                                }
                            }
                            OpenGlList.Clear();
                            OpenGlList = null;
                        }
                        break;
                }

            }

            this.Resize -= new System.EventHandler(this.OpenGlDisplayControl_Resize);
           

            m_renderingContext.Dispose();

            disposeGlList();

            m_SelBuff = null;
            m_DisplayNodes.Clear();
            m_DisplayNodes = null;

            // The base class is disposed last, after this control's own resources.
            base.Dispose(disposing);

        }
    }
}
