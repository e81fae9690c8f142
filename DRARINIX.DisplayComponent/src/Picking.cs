/*
 * Turns mouse input over the 3D view into hover highlighting, selection and pick notifications for
 * the application, limited by a bitmask filter. Each mouse move or left press asks the display
 * control for the entities under a point and lets the eventPickedValidate subscriber prune that
 * list. The code then acts on the first entry and hands the application window coordinates, with y
 * flipped by the OpenGL viewport height, plus a point on the entity. After ShowOtherEntityDialog,
 * the next mouse move picks at the last right-click point instead and lists the candidates in a
 * SelectOtherEntity form, and mouse-move picking stays suspended while that form exists. A left
 * click in the list selects one candidate, while the form's cancel event or a new pick filter
 * closes the form and ends the mode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Specialized;

using Infragistics.Win.UltraWinTree;

using DRARINIX.OpenGL;
using Infragistics.Win;
using Infragistics.Win.UltraWinListView;
using System.Web.UI;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MelveTor;
using DRARINIX.LorlaLio;
using DRARINIX.MathUtil;
using UnifiedInterop;

namespace DRARINIX.DisplayComponent
{
    /// <summary>
    /// This class implements the pick functionality in 3D window
    /// </summary>
    public sealed class Picking : IMouseEvents
    {
        /// <summary>
        /// Bitmask passed to GetPickedIDs; zero switches off picking in both OnButtonDown and
        /// OnMouseMove.
        /// </summary>
        int m_pickFilter = 236;
        /// <summary>
        /// While true, OnMouseMove picks at PntForSelctOther rather than at the cursor. The flag is
        /// cleared by SetPickFilter, by a list pick, by cancel, or when the stored point yields no
        /// candidates.
        /// </summary>
        bool m_SelectOther;//set to true to check other entites ie specified right button has pressed.

        /// <summary>
        /// Besides this interface, the object is cast to Control, IDisplayControlBase and
        /// DisplayControlBase, so the instance passed in must be all of these.
        /// </summary>
        ICADDisplayControlBase m_displayControl;
        /// <summary>
        /// Holds the dictionary from the select-other pick so a click in the list can look up the
        /// point on the chosen entity. It is emptied on every normal mouse move, on form disposal
        /// and after a list pick.
        /// </summary>
        HybridDictionary m_PickdIdInterSectSelOther = new HybridDictionary();//contains object(int,ICadEntity) ICadEntity is empty if it's the primary pick result

        /// <summary>
        /// Recorded on each right press; read only by the select-other branch of OnMouseMove.
        /// </summary>
        Point PntForSelctOther = new Point(); // point where right button is clicked
        public event EnSuiteUIUtility.OnPickSelected eventpicked;// this handler is called when a pick is completed on a valid entity
        public event EnSuiteUIUtility.OnPickMouseMove eventpickmousemove;// this handler is called when mouse move ocurres
        public event EnSuiteUIUtility.OnPickValidate eventPickedValidate;//this handler is called in OnMouseMove and Onbuttondwon to query whether a picked pair is valid or not.

        /// <summary>
        /// Non-null exactly while the candidate list exists. OnMouseMove checks it to suspend hover
        /// picking, and DisposeSelectOtherForm resets it to null.
        /// </summary>
        SelectOtherEntity m_SelEntForm = null;// client form that is launched when specified RIGHT button of the mouse is clicked to display a list of candidates under cursor.

        public Picking(ICADDisplayControlBase displayControl)
        {
            m_displayControl = displayControl;
        }

        public void ShowOtherEntityDialog()
        {
            // Only arms the mode; the candidate list appears on the next mouse move, which picks
            // at the last right-click point.
            m_SelectOther = true;
        }
//------------------------------------------------------------------
// Pick Fiter Setting Funtion
//-----------------------------------------------------------------
        public void SetPickFilter(int filter)
        {
            // Replaces the whole mask. An armed or open select-other session is then closed, since
            // its candidates came from the old filter.
            m_pickFilter = filter;
            if (m_SelectOther)
            {
                DisposeSelectOtherForm();
                m_SelectOther = false;
            }
        }

        public void AddPickFilter(int filter)
        {
            // Sets the given bits without touching the others, e.g. 0x03 | 0x0C gives 0x0F.
            m_pickFilter = m_pickFilter | filter;
        }

        public void RemovePickFilter(int filter)
        {
            // filter ^ 0xff inverts the low eight bits, so those bits of filter are cleared, e.g.
            // 0x0F & (0x0C ^ 0xff) = 0x03. Bits above 0xff stay set only where filter also sets
            // them.
            m_pickFilter = m_pickFilter & (filter ^ 0xff);
        }

        public int GetPickFilter()
        {
            return m_pickFilter;
        }

     
        /// <summary>
        /// Handles a mouse button press: the left button picks and selects
        /// the entity under the cursor, the right button remembers the point
        /// used to list the other entities under the cursor.
        /// </summary>
        /// <param name="e"></param>
        /// <param name="Mousebutton"></param>     
        public void OnButtonDown(Point e, MouseButtons Mousebutton)
        {
            // Left press with picking enabled selects; a right press only records its point for
            // select-other, and other buttons do nothing.
            if (Mousebutton == MouseButtons.Left && m_pickFilter !=  0)
            {
                bool invalidate = false;
                ArrayList pickIds = new ArrayList();
                HybridDictionary pickedIdDictionary = new HybridDictionary();

                //Get a list of all pick entities under cursor
                if (m_pickFilter != 0)
                {
                    // Keys are the picked pairs (entity id, entity object) and values are the
                    // EsPoint on each entity, as the later casts show.
                    pickedIdDictionary = m_displayControl.GetPickedIDs(e, m_pickFilter, false);
                }

                // Add all pick entities from dictionary to arraylist
                if (pickedIdDictionary.Count > 0)
                {
                    // pickIds keeps the dictionary's key order, so its first entry is the one that
                    // gets selected below.
                    pickIds.AddRange(pickedIdDictionary.Keys);
                }

                //Deselect any Selected document tree nodes.
                DRARINIXTree documentTree = m_displayControl.CADDOCUMENT.GetDocumentTree() as DRARINIXTree;
                // Clearing tree nodes with AfterSelect disabled keeps the tree's own selection
                // handler from firing for this programmatic change.
                if (documentTree.SelectedNodes.Count > 0)
                {
                    documentTree.EventManager.SetEnabled(TreeEventIds.AfterSelect, false);
                    documentTree.SelectedNodes.Clear();
                    documentTree.Override.ResetActiveNodeAppearance();
                    documentTree.EventManager.SetEnabled(TreeEventIds.AfterSelect, true);
                    invalidate = true;
                }

                // The subscriber gets the list by ref and may remove entries or replace the list,
                // so every later step uses the validated list.
                if (eventPickedValidate != null)
                    eventPickedValidate(ref pickIds);

                // An empty validated list empties both highlight and selection, so clicking on
                // nothing deselects everything.
                if (pickIds.Count == 0)//if pickresult is invalid but m_displayControl has highlighted/selected entities earlier, clear them.
                {    
                    if(m_displayControl.HighlightedList.Count>0 || m_displayControl.SelectedList.Count>0)//if nothing to pick but we had some entities highlighted/selected
                    {
                        m_displayControl.ClearHighLightedEntities();                        
                        m_displayControl.ClearSelectedEntities();
                        invalidate = true;
                    }
                }

                // Add Selected Entity and OnPickSelected event.
                if (pickIds.Count > 0)
                {
                    //Check whether the selected has been picked up or not.
                    bool isselected = DRARINIXPair.Contains(m_displayControl.SelectedList, pickIds[0] as Pair);
                    // Re-clicking an entity that is already selected leaves highlight and
                    // selection untouched.
                    if(!isselected)
                    {
                        m_displayControl.ClearHighLightedEntities();
                        // In single-select mode the new pick replaces the old selection; otherwise
                        // it is added to it.
                        if (!m_displayControl.AllowMultiSelect)
                        {
                            m_displayControl.ClearSelectedEntities();
                        }                        
                        m_displayControl.AddSelectedEntity(pickIds[0] as Pair);
                        invalidate = true;

                    }
                }

                //Need to handle pick event registered by application.
                if (eventpicked != null)
                {                    
                    // Stays (0,0,0) when nothing was picked or when the validator left an entry
                    // that is not a dictionary key, because the HybridDictionary indexer then
                    // returns null.
                    double[] coordt = new double[3];
                    if (pickIds.Count > 0)
                    {
                        EsPoint pnt = (EsPoint)pickedIdDictionary[pickIds[0]];
                        if (pnt != null)
                        {
                            coordt[0] = pnt.X;
                            coordt[1] = pnt.Y;
                            coordt[2] = pnt.Z;
                        }
                    }
                    double[] worldCoord = new double[3];
                    int[] viewport = { 0, 0, 0, 0 };
                    // Window y grows downward, while OpenGL y grows upward from the viewport
                    // bottom. With a viewport height of 600 and e.Y = 100, the y sent is 500; z is
                    // fixed at 1.
                    gl.GetIntegerv(gl.GL_VIEWPORT, viewport);
                    worldCoord[0] = e.X;
                    worldCoord[1] = viewport[3] - e.Y;
                    worldCoord[2] = 1;
                    PickEventArgs arg = new PickEventArgs(Mousebutton, pickIds, coordt, worldCoord);
                    // The handler's return value asks for a redraw.
                    if (eventpicked(arg))
                    {
                        invalidate = true;
                    }
                }

                // Both collections are local, so clearing them only drops references before the
                // optional refresh.
                pickIds.Clear();
                pickedIdDictionary.Clear();
                
                if (invalidate)
                {
                   ((IDisplayControlBase)m_displayControl).RefreshDisplay();
                }
            }// left button handling completed.
            else if (Mousebutton == MouseButtons.Right)
            {
                PntForSelctOther = e;
            }
        }

        /// <summary>
        /// Not implemented for picking.
        /// </summary>
        /// <param name="e"></param>
        /// <param name="Mousebutton"></param>
        public void OnButtonUp(Point e, MouseButtons Mousebutton)
        {
            //do nothing right now as user has not configured it to do any specific task.
        }

        /// <summary>
        /// This handler is called when mouse cursor is moved over 3D window.
        /// but not when user is constructing rubber band rectangle over screen
        /// </summary>
        /// <param name="e"></param>
        /// <param name="Mousebutton"></param>
        public void OnMouseMove(System.Drawing.Point e, MouseButtons Mousebutton)
        {
            // Skipped while the candidate form exists, so hovering the 3D view does not change
            // highlights under the open list.
            if (m_SelEntForm == null && m_pickFilter != 0)
            {
                ((System.Windows.Forms.Control)m_displayControl).Focus();
                
                // The OpenGL viewport query below needs this control's rendering context to be
                // current.
                m_displayControl.MakeRenderingContextCurrent();
                //Need to handle mouse move event registered by application.
                if (Mousebutton == MouseButtons.Left && eventpickmousemove != null)
                {
                    int[] viewport = { 0, 0, 0, 0 };
                    gl.GetIntegerv(gl.GL_VIEWPORT, viewport);
                    double[] worldCoord = new double[3];
                    worldCoord[0] = e.X;
                    worldCoord[1] = viewport[3] - e.Y;
                    worldCoord[2] = 1;
                    PickEventArgs arg = new PickEventArgs(Mousebutton, new ArrayList(), new double[3], worldCoord);
                    eventpickmousemove(arg);
                }
                else//fire the pick only if left mouse btn is not pressed
                {
                    ArrayList pickIds = new ArrayList();
                    HybridDictionary pickedIdDictionary = new HybridDictionary();
                    if (m_SelectOther)
                    {
                        // In select-other mode the pick repeats at the stored right-click point,
                        // whatever the cursor position, and the flag is passed on to GetPickedIDs.
                        pickedIdDictionary = m_displayControl.GetPickedIDs(PntForSelctOther, m_pickFilter, m_SelectOther);
                    }
                    else
                    {
                        pickedIdDictionary = m_displayControl.GetPickedIDs(e, m_pickFilter, m_SelectOther);
                    }

                    // Add all pick entities from dictionary to arraylist
                    if (pickedIdDictionary.Count > 0)
                    {
                        pickIds.AddRange(pickedIdDictionary.Keys);
                    }

                    //validate the pick that it can be highlighted or not after performing this check the list of entities picked might be empty or be updated in this call.user can insert his/her own code to validate the entities.
                    if (eventPickedValidate != null)
                        eventPickedValidate(ref pickIds);

                    // Normal hover: highlight the first validated entity, or clear stale
                    // highlights, and notify the application.
                    if (!m_SelectOther)
                    {
                        bool invalidate = false;
                        // Any previous select-other result is dropped as soon as normal hovering
                        // resumes.
                        m_PickdIdInterSectSelOther.Clear();//whenever move event fired clear the hybriddictionary

                        if (pickIds.Count > 0)
                        {
                            //Highlight the entity under cursor.
                            invalidate = m_displayControl.AddHighlightedEntity(pickIds[0] as Pair);
                        }
                        else if (m_displayControl.HighlightedList.Count > 0)
                        {//no entity under cursor ==>no picks.
                            //Unhighlight the entity that was previously highlighted.
                            m_displayControl.ClearHighLightedEntities();
                            invalidate = true;
                        }

                        //Need to handle mouse move event registered by application.
                        if (eventpickmousemove != null && m_displayControl.SelectedList != null)
                        {
                            int[] viewport = { 0, 0, 0, 0 };
                            gl.GetIntegerv(gl.GL_VIEWPORT, viewport);
                            
                            // The point starts as window coordinates. It is replaced by the stored
                            // point on the entity when one exists, and finally by the entity's
                            // vertex position when GetVertexPosition reports success.
                            EsPoint currPnt = new EsPoint(e.X, (viewport[3] - e.Y), 1);
                            if (pickIds.Count > 0)
                            {
                                //retrieve the point on entity
                                EsPoint pointOnEntity=(EsPoint)pickedIdDictionary[pickIds[0]];
                                if (pointOnEntity != null)
                                {
                                    currPnt.coord = pointOnEntity.coord;
                                }

                                //pickid is a structure (entityId,entityObject)
                                Pair pickid = (Pair)pickIds[0];
                                // The unboxing cast needs First to hold an int, as every pick pair
                                // is expected to.
                                int entityId = (int)pickid.First;
                                IEntityItem entityIct = (pickid.Second as IEntityItem);
                                if (entityIct != null)
                                {
                                    EsPoint finalPoint=new EsPoint();
                                    if (entityIct.GetVertexPosition(entityId, ref finalPoint))
                                    {
                                        currPnt.coord = finalPoint.coord;
                                    }
                                }
                            }
                            EsPoint currPntWorld = new EsPoint(e.X, (viewport[3] - e.Y), 1);
                            
                            PickEventArgs arg = new PickEventArgs(Mousebutton, pickIds, currPnt.coord, currPntWorld.coord);
                            // A true return from the move handler forces a redraw, as in
                            // OnButtonDown.
                            if (eventpickmousemove(arg))
                            {
                                invalidate = true;
                            }
                        }

                        if (invalidate)
                        {
                           ((IDisplayControlBase)m_displayControl).RefreshDisplay();
                        }
                    }

                    // A pick at the right-click point that yields candidates opens the list; with
                    // none, the mode simply ends without a form.
                    if (m_SelectOther)
                    {
                        if (pickIds.Count > 0)
                        {
                            m_PickdIdInterSectSelOther.Clear();
                            // Shares the pick dictionary rather than copying it, which is why the
                            // dictionary is not cleared at the end of this method while the mode
                            // is active.
                            m_PickdIdInterSectSelOther = pickedIdDictionary;
                            //Highlight the existing pick entity as wel.
                            m_displayControl.AddHighlightedEntity(pickIds[0] as Pair);
                            ShowSelectOtherEntityForm(ref pickIds);
                            if (m_SelEntForm != null)
                            {
                                //Need to send the focus since we did not call the show on the form.
                                ((System.Windows.Forms.Control)m_SelEntForm.ultraListView1).Focus();
                            }
                        }
                        else
                        {
                            m_SelectOther = false;
                        }
                    }

                    pickIds.Clear();

                    // m_SelectOther may have turned false just above, in which case the dictionary
                    // is not needed and is emptied.
                    if (m_SelectOther == false)
                    {
                        pickedIdDictionary.Clear();
                    }
				}
            }
            // Runs on every mouse move, including when the picking block above was skipped.
            gl.Disable(gl.GL_CLIP_PLANE0);
        }

        void ShowSelectOtherEntityForm(ref ArrayList psids)
        {
            // Each call builds a new form and subscribes to its cancel, hover and list-view
            // mouse-down events; DisposeSelectOtherForm is the matching teardown.
            m_SelEntForm = new SelectOtherEntity(m_displayControl as DisplayControlBase);
            m_SelEntForm.eventControlCancelClick += new SelectOtherEntity.ControlCancelClick(m_SelEntForm_eventControlCancelClick);
            m_SelEntForm.eventControlMouseHover += new SelectOtherEntity.ControlMouseHover(m_SelEntForm_eventControlMouseHover);
            m_SelEntForm.ultraListView1.MouseDown += new MouseEventHandler(m_SelEntForm_eventControlMouseDown);

            UltraListViewItem obj = null;

            for (int i = 0; i < psids.Count; i++)
            {
                Pair pr = psids[i] as Pair;
                PMIItemNode node = pr.Second as PMIItemNode;
                // PMI nodes of the profile subtype are left out of the list; every other candidate
                // is listed.
                if ((node == null) || (node.GetEsDataSubType() != UnifiedInterop.ESDATASUBTYPE.ESD_DST_PROFILE))
                {
                    obj = GetListViewItem(psids[i]);

                    // Candidates are de-duplicated by item Key, so when two entries produce the
                    // same key only the first is listed. For entity picks the key is the numeric
                    // id, so equal ids from different nodes collapse into one item.
                    if (m_SelEntForm.ultraListView1.Items.Count == 0)
                    {
                        m_SelEntForm.ultraListView1.Items.Add(obj);
                    }
                    else
                    {
                        bool exist = false;

                        foreach (UltraListViewItem item in m_SelEntForm.ultraListView1.Items)
                        {
                            if (item.Key == obj.Key)
                                exist = true;
                        }

                        if (exist == false)
                        {
                            m_SelEntForm.ultraListView1.Items.Add(GetListViewItem(psids[i]));
                        }
                    }
                }
            }

            //Need to send the focus since we did not call the show on the form.
            ((System.Windows.Forms.Control)m_SelEntForm.ultraListView1).Focus();
           ((IDisplayControlBase)m_displayControl).RefreshDisplay();
        }

        /// <summary>
        /// Safe to call when no form exists; it then leaves everything as it was.
        /// </summary>
        public void DisposeSelectOtherForm()
        {
            if (m_SelEntForm != null)
            {
                // Removing newly constructed delegates works because delegates with the same
                // target and method compare equal.
                m_SelEntForm.eventControlCancelClick -= new SelectOtherEntity.ControlCancelClick(m_SelEntForm_eventControlCancelClick);
                m_SelEntForm.eventControlMouseHover -= new SelectOtherEntity.ControlMouseHover(m_SelEntForm_eventControlMouseHover);
                m_SelEntForm.Dispose();
                // Setting the field to null re-enables hover picking in OnMouseMove.
                m_SelEntForm = null;
                m_PickdIdInterSectSelOther.Clear();
            }
        }

        void m_SelEntForm_eventControlMouseHover(object currentItem)
        {
            // Only the hovered candidate stays highlighted in the 3D view, which previews the item
            // under the list cursor.
            m_displayControl.ClearHighLightedEntities();
            m_displayControl.AddHighlightedEntity(currentItem as Pair);
           ((IDisplayControlBase)m_displayControl).RefreshDisplay();
        }

        /// <summary>
        /// Builds one list row. Key is used for de-duplication, Value is the shown text, and Tag
        /// keeps the original pair so the click handler can recover the entity and its stored
        /// point.
        /// </summary>
        UltraListViewItem GetListViewItem(Object newitem)
        {
            Pair newitempr = newitem as Pair;
            int Id = (int)newitempr.First;
            string text = "";
            UltraListViewItem item = new UltraListViewItem();
            FileItemNode objectdata = newitempr.Second as FileItemNode;

            PMIItemNode pmidata = newitempr.Second as PMIItemNode;
            RefCoordSysNode CS = newitempr.Second as RefCoordSysNode;
            RefAxisNode LN = newitempr.Second as RefAxisNode;
            ReferencePointNode Pt = newitempr.Second as ReferencePointNode;
            RefPlaneNode RP = newitempr.Second as RefPlaneNode;
            // Typed nodes are checked in the order PMI, coordinate system, axis, point, plane.
            // Each of them takes its key from NODENAME and its icon from LeftImages[0].
            if (pmidata != null)
            {
                item.Key = pmidata.OriginalDataObject.NODENAME;
                item.Value = pmidata.ToString();
                item.Tag = newitem;
                
                item.Appearance.Image = pmidata.LeftImages[0];
            }
            else if (CS != null)
            {
                item.Key = CS.OriginalDataObject.NODENAME;
                item.Value = CS.ToString();
                item.Tag = newitem;
                item.Appearance.Image = CS.LeftImages[0];
            }
            else if (LN != null)
            {
                item.Key = LN.OriginalDataObject.NODENAME;
                item.Value = LN.ToString();
                item.Tag = newitem;
                item.Appearance.Image = LN.LeftImages[0];
            }
            else if (Pt != null)
            {
                item.Key = Pt.OriginalDataObject.NODENAME;
                item.Value = Pt.ToString();
                item.Tag = newitem;
                item.Appearance.Image = Pt.LeftImages[0];
            }
            else if (RP != null)
            {
                item.Key = RP.OriginalDataObject.NODENAME;
                item.Value = RP.ToString();
                item.Tag = newitem;
                item.Appearance.Image = RP.LeftImages[0];
            }
            else
            {
                // An id of -1 stands for the whole file item: the icon depends on IsAssembly and
                // the row shows its NODENAME, so Second must be a FileItemNode here.
                if (Id == -1)
                {
                    if (objectdata.IsAssembly)
                    {
                        item.Appearance.Image = m_SelEntForm.m_EntityImageList.Images[0];//"assembly.ico";
                    }
                    else
                    {
                        item.Appearance.Image = m_SelEntForm.m_EntityImageList.Images[1];//"part.ico";
                    }
                }
                else
                {
                    ITreeNodeInterface tn = (newitempr.Second as ITreeNodeInterface);
                    if (tn != null)
                    {
                        // Only these node types get an entity-type label and icon. For any other
                        // type, or an unlisted entity type, the text stays empty and the row reads
                        // only " < id >".
                        switch (tn.GetNodeType())
                        {
                            case NODETYPE.NODETYPE_DOCUMENT:
                            case NODETYPE.NODETYPE_DOCUMENT_CONFIGURATION:
                            case NODETYPE.NODETYPE_SOLID_BUILDER:
                            case NODETYPE.NODETYPE_BODYPART:
                            case NODETYPE.NODETYPE_BODYPART_CONFIGURATION:
                                switch (tn.GetEntityType(Id))
                                {
                                    case ENTITYTYPE.ENTITYTYPE_BODY: text = "Body"; item.Appearance.Image = m_SelEntForm.m_EntityImageList.Images[2];/*"body.ico";*/ break;
                                    case ENTITYTYPE.ENTITYTYPE_FACE: text = "Face"; item.Appearance.Image = m_SelEntForm.m_EntityImageList.Images[3];/*"face.ico"*/; break;
                                    case ENTITYTYPE.ENTITYTYPE_EDGE: text = "Edge"; item.Appearance.Image = m_SelEntForm.m_EntityImageList.Images[4];/*"edge.ico"*/; break;
                                    case ENTITYTYPE.ENTITYTYPE_VERTEX: text = "Vertex"; item.Appearance.Image = m_SelEntForm.m_EntityImageList.Images[5]; break;
                                    case ENTITYTYPE.ENTITYTYPE_POINT: text = "Point"; item.Appearance.Image = m_SelEntForm.m_EntityImageList.Images[5]; break;
                                }
                                break;
                        }
                    }
                }
                if (Id != -1)
                {
                    // For example, a face with id 12 shows "Face < 12 >" with key "12".
                    text = text + " < " + Id.ToString() + " >";
                }
                else
                {
                    text = objectdata.OriginalDataObject.NODENAME;
                }
                if (Id != -1)
                {
                    item.Key = Id.ToString();
                }
                else
                {
                    item.Key = objectdata.OriginalDataObject.NODENAME;
                }
                item.Value = text;
                item.Tag = newitem;
            }

            return item;
        }
        void m_SelEntForm_eventControlMouseDown(object sender, MouseEventArgs e)
        {
            // Coordinates come from the list view, so only clicks that land on an item do
            // anything.
            UltraListViewItem item = m_SelEntForm.ultraListView1.ItemFromPoint(e.X, e.Y);
            if (e.Button == MouseButtons.Left && item != null)
            {
                m_displayControl.ClearHighLightedEntities();
                if (!m_displayControl.AllowMultiSelect)
                {
                    m_displayControl.ClearSelectedEntities();
                }

                ArrayList idstemp = new ArrayList();
                // The validator sees a one-item list holding the clicked pair, the same object
                // used as a key in the stored pick dictionary.
                idstemp.Add(item.Tag);

                if (eventPickedValidate != null)
                    eventPickedValidate(ref idstemp);

                if (eventpicked != null && idstemp.Count > 0)
                {
                    EsPoint ptOnEntity = (EsPoint)m_PickdIdInterSectSelOther[idstemp[0]];
                    // Falls back to the origin when the stored dictionary has no point for the
                    // pair. PickPositionOnEntity may refine the point only when both an entity
                    // item and a stored point exist.
                    EsPoint toPoint = (ptOnEntity != null) ? new EsPoint(ptOnEntity.coord) : new EsPoint(0, 0, 0);
                    Pair pr=(Pair)idstemp[0];
                    int entityId =(int)pr.First;
                    IEntityItem entityIct = (pr.Second as IEntityItem);
                    if (entityIct != null && ptOnEntity != null)
                    {
                        entityIct.PickPositionOnEntity(ptOnEntity, entityId, ref toPoint);
                    }

                    int[] viewport = { 0, 0, 0, 0 };
                    gl.GetIntegerv(gl.GL_VIEWPORT, viewport);
                    // e is relative to the list view, yet it is flipped with the 3D viewport
                    // height the same way as in the other handlers.
                    EsPoint currPntWorld = new EsPoint(e.X, (viewport[3] - e.Y), 1);
                    PickEventArgs arg = new PickEventArgs(e.Button, idstemp, toPoint.coord, currPntWorld.coord);
                    eventpicked(arg);
                }

                if (idstemp.Count > 0)
                {
                    for (int i = 0; i < idstemp.Count; i++)
                    {
                        // Selection is added after the application handler runs, using the list as
                        // left by the validator.
                        m_displayControl.AddSelectedEntity(idstemp[i] as Pair);
                    }
                }
                idstemp.Clear();
                // Disposal also empties m_PickdIdInterSectSelOther, so the point lookup above has
                // to come first.
                DisposeSelectOtherForm();

                ((IDisplayControlBase)m_displayControl).RefreshDisplay();
                m_SelectOther = false;
                m_PickdIdInterSectSelOther.Clear();
            }
        }
        /// <summary>
        /// handler that is called when teh client form corresponding to selecting ones of the interesected entities is called.
        /// .
        /// </summary>
        /// <param name="selid"></param>
        void m_SelEntForm_eventControlCancelClick(object selid)
        {
            // Cancel drops the preview highlight but keeps whatever selection existed.
            m_displayControl.ClearHighLightedEntities();
            DisposeSelectOtherForm();

            ((IDisplayControlBase)m_displayControl).RefreshDisplay();
            m_SelectOther = false;
        }

        /// <summary>
        /// Wheel input has no effect on picking.
        /// </summary>
        public void OnMouseWheel(int NoofPixelsToMove)
        {
        }

        public Cursor GetCursor()
        {
            // Picking always shows the hand cursor over the 3D view.
            return Cursors.Hand;
        }

	}
}// end of namesapce
