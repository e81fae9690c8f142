/*
 * Implements the pick tool that selects, moves and resizes existing markups with the mouse. A left
 * press hit-tests the control's markup list and keeps a clone of the entry that was hit. Left
 * drags move or resize that clone, and the release writes its points back through
 * GraphicsList.SetProperties, which applies them to the flagged entry and records an undoable
 * step. Moves without the left button only update cursors and hover highlights. The previous mouse
 * point, the chosen handle and the move and resize flags carry state between calls, so the calls
 * are expected in the order press, moves, release.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DRARINIX.EnSuiteUIUtility;
using System.Drawing.Drawing2D;

namespace DRARINIX.Documents
{
    public class Select : MarkUpBase, IMouseEvents, IMarkUp
    {
        /// <summary>
        /// Index in the markup list of the entry last selected by a click, or -1.
        /// </summary>
        private int selectedIndex = -1;
        /// <summary>
        /// Index into the clone's EditRectangles of the handle being dragged, or -1 when a drag
        /// moves the whole markup.
        /// </summary>
        private int selectedVertex = -1;
        private Rectangle selectedEditRect;
        private bool isMove;
        private bool isResize;
        private Point previousMovePoint;
        /// <summary>
        /// A clone of the selected list entry; drags change only this copy until the release
        /// commits it.
        /// </summary>
        private MarkUpBase selectedMarkUp;
        private Microsoft.VisualBasic.Devices.Keyboard sysKeyboard = new Microsoft.VisualBasic.Devices.Keyboard();

        public Select(ImageControl ctrl)
            : base(ctrl)
        {
        }

        public MarkUpBase SelectedMarkUp
        {
            get { return this.selectedMarkUp; }
            set { this.selectedMarkUp = value; }
        }

        #region IMouseEvents Members

        public void OnMouseWheel(int NoofPixelsToMove)
        {
        }

        public void OnButtonDown(Point e, MouseButtons Mousebutton)
        {
            if (Mousebutton != MouseButtons.Left)
            {
                return;
            }

            this.SelectMarkUp(e);
        }

        public void OnMouseMove(Point e, MouseButtons Mousebutton)
        {
            switch (Mousebutton)
            {
                case MouseButtons.Left:
                    if (!this.m_PictureBox.ClientRectangle.Contains(e))
                    {
                        return;
                    }
                    // A handle picked at press time makes the drag a resize. Otherwise it is a
                    // move, which does nothing unless a selected clone exists.
                    if (this.selectedVertex != -1)
                    {
                        this.ResizeMarkUp(e);
                    }
                    else
                    {
                        this.MoveMarkUp(e, this.previousMovePoint);
                    }

                    // Both flags stay false when nothing was dragged, so the pick cursor is
                    // restored.
                    if (!this.isResize && !this.isMove)
                    {
                        this.m_ImageControl.Cursor = this.GetCursor();
                    }

                    this.m_ImageControl.m_PictureBox.Invalidate();
                    break;
                // Any other button state, including no button, only updates hover feedback.
                default:
                    this.HighlightMarkUp(e);
                    break;
            }

            // Stored after handling, so the next move measures its offset from this event.
            this.previousMovePoint = e;
        }

        public void OnButtonUp(Point e, MouseButtons Mousebutton)
        {
            if (Mousebutton != MouseButtons.Left)
            {
                return;
            }
            this.SetPropertyChange();
        }

        #endregion

        #region IMarkUp Members

        public new Cursor GetCursor()
        {
            return new Cursor(this.GetType(), "Cursors.Pick.cur");
        }

        public void Draw(Graphics graphics)
        {
            // Draws the clone, so during a drag the moved or resized copy is what appears.
            if (this.SelectedMarkUp != null)
            {
                (this.SelectedMarkUp as IMarkUp).Draw(graphics);
            }
        }

        public void UpdateMarkUp()
        {
        }

        public string GetName()
        {
            return "SELECT";
        }

        #endregion

        public int GetCount()
        {
            return -1;
        }

        internal override void SetSubOption(string subOption, bool checkedState)
        {
            switch (subOption)
            {
                // Arrow choices are set on the clone and pushed to the list, where GraphicsList
                // applies them only to entries named LINE.
                case "None":
                case "SingleHead":
                case "DoubleHead":
                    {
                        GraphicsProperties gProperties = new GraphicsProperties();
                        this.selectedMarkUp.ArrowStyle = (MarkUpBase.ARROWTYPE)GetArrowType(subOption);
                        gProperties.ArrowStyle = (int)this.selectedMarkUp.ArrowStyle;
                        m_ImageControl.IMarkUpList.SetProperties(m_ImageControl, gProperties);
                    }
                    break;
                case "1":
                case "2":
                case "3":
                case "4":
                case "5":
                    {
                        GraphicsProperties pProperties = new GraphicsProperties();
                        // The menu text is the width itself: "3" becomes 3.0 for both the clone
                        // and the selected list entries.
                        pProperties.BrushWidth = this.selectedMarkUp.BrushWidth = float.Parse(subOption);
                        m_ImageControl.IMarkUpList.SetProperties(m_ImageControl, pProperties);
                    }
                    break;
                case "MarkUp PenColor":
                    {
                        GraphicsProperties cProperties = new GraphicsProperties();
                        cProperties.PenColor = this.selectedMarkUp.PenColor = this.m_ImageControl.GetPenColor();
                        m_ImageControl.IMarkUpList.SetProperties(m_ImageControl, cProperties);
                    }
                    break;
                // Removes every flagged entry as one undoable step and drops the clone, so nothing
                // stale is drawn or dragged afterwards.
                case "Delete":
                    {
                        this.m_ImageControl.IMarkUpList.DeleteSelection(this.m_ImageControl);
                        if (this.selectedMarkUp != null)
                        {
                            this.selectedMarkUp = null;
                        }
                    }
                    break;
                case "Edit Text":
                    // Only text markups can be edited; the dialog receives the clone held in
                    // selectedMarkUp, switched to edit mode.
                    if (this.selectedMarkUp is InsertText)
                    {
                        InsertText insertText = this.selectedMarkUp as InsertText;
                        insertText.MarkUpMode = MarkUpBase._MODETYPE.EDIT;
                        MarkUpTextForm.ShowMarkUpTextDialog(insertText);
                    }
                    break;
            }

            // Every choice, an unrecognised one included, ends with a repaint.
            this.m_PictureBox.Invalidate();
        }

        internal override void End()
        {
            // Clears the list's selection flags and the clone and hides the property panel before
            // the base class ends the tool.
            this.ClearMarkUpSelection();
            this.selectedMarkUp = null;
            this.selectedVertex = -1;
            m_ImageControl.ShowEditProperty(false, false, null, null, Color.Red);
            base.End();
        }

        #region PRIVATE METHOD

        /// <summary>
        /// Resolves a press into one of three outcomes. It grabs a handle of the current selection,
        /// or keeps the selection for a move when the press is on its outline, or else hit-tests
        /// the whole list anew.
        /// </summary>
        private void SelectMarkUp(Point absolutePoint)
        {
            // check if the last selected markup is selected 
            if (this.selectedMarkUp != null)
            {
                if (this.selectedVertex == -1)
                {
                    int index = 0;
                    // The first handle containing the point wins. Its position in EditRectangles
                    // becomes the vertex number that ResizeMarkUp switches on.
                    foreach (Rectangle rect in this.selectedMarkUp.EditRectangles)
                    {
                        if (rect.Contains(absolutePoint))
                        {
                            this.selectedEditRect = rect;
                            this.selectedVertex = index;
                            break;
                        }
                        ++index;
                    }
                }

                if (this.selectedVertex == -1)
                {
                    Pen linePen = new Pen(this.selectedMarkUp.PenColor, this.selectedMarkUp.BrushWidth);
                    // The outline test uses the markup's unscaled BrushWidth as its tolerance. A
                    // hit keeps the current selection, so the following drag moves it.
                    if (this.selectedMarkUp.GraphicsPath.IsOutlineVisible(absolutePoint, linePen))
                    {
                        return;
                    }
                }
            }


            // if the user wants to resize marup 
            if (this.selectedVertex != -1)
            {
                return;
            }

            // From here the list is searched afresh, and the old clone is dropped.
            this.selectedMarkUp = null;

            // check if the mouse hover around any markup margin

            bool isMarkUpSelected = false;

            GraphicsList markUpList = this.m_ImageControl.IMarkUpList;

            int count = markUpList.Count;
            // The loop does not stop at the first hit; only the last hit entry stays selected, and
            // the clone and index kept are those of that hit.
            for (int index = 0; index < count; index++)
            {
                MarkUpBase markup = markUpList[index];
                Pen pen = new Pen(markup.PenColor, markup.BrushWidth);
                if (markup.GraphicsPath.IsOutlineVisible(absolutePoint, pen))
                {
                    this.selectedMarkUp = markup.Clone() as MarkUpBase;
                    // An earlier hit in this pass, or a previous click's entry at a lower index,
                    // is unflagged when a later entry is hit.
                    if (this.selectedIndex >= 0 && this.selectedIndex < index)
                    {
                        markUpList[this.selectedIndex].IsSelected = false;
                    }
                    // Both the list entry and the clone are flagged, so SetProperties later finds
                    // the entry by its flag.
                    isMarkUpSelected = this.selectedMarkUp.IsSelected = markup.IsSelected = true;
                    this.selectedMarkUp.IsHighlight = false;
                    this.selectedIndex = index;
                }
                else
                {
                    markup.IsSelected = false;
                }
            }


            // no markup is selected 
            if (!isMarkUpSelected)
            {
                // A press on empty space forgets the handle and index and hides the property
                // panel.
                this.selectedVertex = this.selectedIndex = -1;
                this.m_ImageControl.ShowEditProperty(false, false, null, null, Color.Red);
                return;
            }

            string arrowProperty = null;

            // Arrow style is reported only for lines; for any other markup the panel receives
            // null.
            if (this.selectedMarkUp.Name == "LINE")
            {
                arrowProperty = this.selectedMarkUp.ArrowStyle.ToString();
            }

            string penThickness = this.selectedMarkUp.BrushWidth.ToString();
            Color penColor = this.selectedMarkUp.PenColor;
            // The callout option is shown only when the markup has text: empty or null Text gives
            // false.
            bool isCallOut = (string.IsNullOrEmpty(this.selectedMarkUp.Text) ? false : true);
            this.m_ImageControl.ShowEditProperty(true, isCallOut, arrowProperty, penThickness, penColor);
        }

        /// <summary>
        /// Sets the hover cursor: resize over a handle of the selected clone, move over its
        /// outline, a hand over another markup, and the pick cursor otherwise.
        /// </summary>
        private void HighlightMarkUp(Point absolutePoint)
        {
            GraphicsList markUpList = this.m_ImageControl.IMarkUpList;

            this.m_ImageControl.Cursor = this.GetCursor();

            // check if the mouse hover around any markup margin 
            if (markUpList != null)
            {
                for (int index = 0; index < markUpList.Count; index++)
                {
                    MarkUpBase markup = markUpList[index];
                    Pen pen = new Pen(markup.PenColor, markup.BrushWidth);
                   
                    // if existing markup is being selecterd 
                    if (markup.IsSelected)
                    {
                        // find if mouse pointer is over vertex of selected markup 
                        bool isOnVertex = false;
                        // Relies on the clone existing whenever a list entry is flagged, which
                        // SelectMarkUp ensures by flagging both together.
                        for (int count = this.selectedMarkUp.EditRectangles.Length, vertexCount = 0; vertexCount < count; vertexCount++)
                        {
                            // The loop bound and the handles tested both come from the clone.
                            if (this.selectedMarkUp.EditRectangles[vertexCount].Contains(absolutePoint))
                            {
                                isOnVertex = true;
                                this.m_ImageControl.Cursor = new Cursor(this.GetType(), "Cursors.Resize.cur");
                                break;
                            }
                            isOnVertex = false;
                        }

                        if (isOnVertex)
                        {
                            return;
                        }

                        // Off the handles, the clone's outline, tested with the list entry's pen,
                        // gives the move cursor.
                        if (this.selectedMarkUp.GraphicsPath.IsOutlineVisible(absolutePoint, pen))
                        {
                            this.m_ImageControl.Cursor = Cursors.SizeAll;
                            return;
                        }
                    }
                    else if (markup.GraphicsPath.IsOutlineVisible(absolutePoint, pen))
                    {
                        // The first unselected markup under the pointer is highlighted and the
                        // scan stops, so entries after it keep their previous highlight state.
                        this.m_ImageControl.Cursor = Cursors.Hand;
                        markup.IsHighlight = true;
                        markUpList[index] = markup;
                        return;
                    }
                    // Any entry the pointer is not over loses its highlight as the scan passes it.
                    markup.IsHighlight = false;
                    markUpList[index] = markup;
                }
            }
        }

        private void MoveMarkUp(Point location, Point previousMovePoint)
        {
            if (this.selectedMarkUp == null)
            {
                return;
            }
            if (!this.selectedMarkUp.IsSelected)
            {
                return;
            }

            // Both points go through the same conversion, so the step is measured in stored
            // coordinates. Absolute points (200,200) then (206,196) shift a StartPoint of (50,50)
            // to (56,46).
            Point absPoint = this.GetAbsolutePoint(location);
            Point absPreviousPoint = this.GetAbsolutePoint(previousMovePoint);

            float distanceX = absPoint.X - absPreviousPoint.X;
            float distanceY = absPoint.Y - absPreviousPoint.Y;

            this.selectedMarkUp.StartPoint = new Point(this.selectedMarkUp.StartPoint.X + (int)distanceX, this.selectedMarkUp.StartPoint.Y + (int)distanceY);
            this.selectedMarkUp.EndPoint = new Point(this.selectedMarkUp.EndPoint.X + (int)distanceX, this.selectedMarkUp.EndPoint.Y + (int)distanceY);
            // An empty callout point (0,0) means there is no callout, and it is left in place.
            if (!this.selectedMarkUp.CalloutPoint.IsEmpty)
            {
                this.selectedMarkUp.CalloutPoint = new Point(this.selectedMarkUp.CalloutPoint.X + (int)distanceX, this.selectedMarkUp.CalloutPoint.Y + (int)distanceY);
            }

            this.isMove = true;
        }

        private void ResizeMarkUp(Point location)
        {
            if (this.selectedMarkUp == null)
            {
                return;
            }
            if (!this.selectedMarkUp.IsSelected)
            {
                return;
            }
            if (this.selectedVertex == -1)
            {
                return;
            }

            Point absPoint = this.GetAbsolutePoint(location);

            // Each handle number maps to a fixed edit of the corner points. For example, with
            // THIRD, a start of (10,10) and an end of (50,40) dragged to (60,5) become start
            // (10,5) and end (60,40).
            switch ((VERTEX)this.selectedVertex)
            {
                case VERTEX.FIRST:
                    this.selectedMarkUp.StartPoint = absPoint;
                    break;
                case VERTEX.SECOND:
                    this.selectedMarkUp.EndPoint = absPoint;
                    break;
                case VERTEX.THIRD:
                    this.selectedMarkUp.StartPoint = new Point(this.selectedMarkUp.StartPoint.X, absPoint.Y);
                    this.selectedMarkUp.EndPoint = new Point(absPoint.X, this.selectedMarkUp.EndPoint.Y);
                    break;
                case VERTEX.FOURTH:
                    this.selectedMarkUp.StartPoint = new Point(absPoint.X, this.selectedMarkUp.StartPoint.Y);
                    this.selectedMarkUp.EndPoint = new Point(this.selectedMarkUp.EndPoint.X, absPoint.Y);
                    break;
                // The fifth handle moves only the callout point.
                case VERTEX.FIFTH:
                    this.selectedMarkUp.CalloutPoint = absPoint;
                    break;
            }

            this.isResize = true;
        }

        /// <summary>
        /// On release, copies the clone's three points into a GraphicsProperties and applies them
        /// to the flagged list entries. SetProperties records an undo step only when a point
        /// differs.
        /// </summary>
        private void SetPropertyChange()
        {
            if (this.isMove || this.isResize)
            {
                if (this.selectedMarkUp != null)
                {
                    GraphicsProperties gProperties = new GraphicsProperties();
                    gProperties.StartPoint = this.selectedMarkUp.StartPoint;
                    gProperties.EndPoint = this.selectedMarkUp.EndPoint;
                    gProperties.CalloutPoint = this.selectedMarkUp.CalloutPoint;
                    this.m_ImageControl.IMarkUpList.SetProperties(this.m_ImageControl, gProperties);
                }
                else
                {
                    this.isMove = this.isResize = false;
                }
            }

            // The flags and the handle are reset on every release, so the next press starts a
            // fresh hit test.
            this.isMove = this.isResize = false;
            this.selectedVertex = -1;
            this.m_PictureBox.Refresh();
        }

        /// <summary>
        /// Unflags every entry without touching highlights or recording any undo step.
        /// </summary>
        private void ClearMarkUpSelection()
        {
            GraphicsList markUpList = this.m_ImageControl.IMarkUpList;
            int count = markUpList.Count;
            for (int index = 0; index < count; index++)
            {
                MarkUpBase markUp = markUpList[index];
                markUp.IsSelected = false;
            }
        }
        #endregion
    }
}
