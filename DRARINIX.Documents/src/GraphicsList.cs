/*
 * Holds the ordered collection of markup objects drawn over an image and changes it for the
 * editing tools, recording deletions and property changes as undo commands in the owning
 * ImageControl. An Add puts its object at index 0, so the newest addition comes first. Selection
 * is not stored here: it is read from each object's IsSelected flag, so Selection, SelectionCount,
 * DeleteSelection and SetProperties act on whatever objects are flagged when they are called.
 * GraphicsProperties carries a partial set of changes for SetProperties, where a null value means
 * leave that property as it is.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace DRARINIX.Documents
{
    using ImageProcList = System.Collections.Generic.List<MarkUpBase>;


    public class GraphicsList 
    {
        #region Private declaration

        /// <summary>
        /// Backing store whose order is the public index order, with the object from the latest Add
        /// at the front.
        /// </summary>
        private ImageProcList graphicsList;

        #endregion

        #region Constructor
        public GraphicsList()
        {
            this.graphicsList = new ImageProcList();
        }

        #endregion

        #region Public method
        /// <summary>
        /// Returns whether anything was removed: false for an already empty list, true otherwise.
        /// No undo command is recorded.
        /// </summary>
        public bool Clear()
        {
            bool result = (graphicsList.Count > 0);
            graphicsList.Clear();
            return result;
        }
        #endregion

        // Number of graphics objects in this list 
        public int Count
        {
            get { return graphicsList.Count; }
        }
        
        // Returns the number of selected items 
        public int SelectionCount
        {
            // Counts by walking Selection, so each read scans the whole list; gives zero when no
            // object is flagged.
            get
            {
                int result = 0;
                foreach (MarkUpBase graphicsObject in this.Selection)
                {
                    result++;
                }
                return result;
            }
        }

        // Enumerates only the graphics objects that are selected 
        public System.Collections.Generic.IEnumerable<MarkUpBase> Selection
        {
            // Yields lazily in list order, newest first, and reads each flag as enumeration
            // reaches it; changing the list during enumeration makes List<T> throw.
            get
            {
                foreach (MarkUpBase graphicsObject in graphicsList)
                {
                    if (graphicsObject.IsSelected)
                    {
                        yield return graphicsObject;
                    }
                }
            }
        }



		public MarkUpBase this[int index]
		{
            // Out-of-range reads, negative indexes included, return null rather than throwing.
            get
            {
                object result = null;
                if (index < 0 || index >= graphicsList.Count)
                {
                    return (MarkUpBase) result;
                }

                result = graphicsList[index];
                return (MarkUpBase)result;
            }

            // Writes are not range-checked; an index outside 0..Count-1 makes List<T> throw
            // ArgumentOutOfRangeException.
            set
            {
                graphicsList[index] = value;
            }
        }

        // Add a graphics object to the list 
        public void Add(MarkUpBase obj)
        {
        	// Inserting at the front keeps the newest object at index 0, which
        	// DeleteLastAddedObject relies on.
        	graphicsList.Insert(0, obj);   
        }

        // Inserts a graphics object at a certain position 
        public void Insert(int index, MarkUpBase obj)
        {
        	// Only indexes of existing entries are accepted. With three entries, 0 to 2 insert
        	// before that entry, while 3 (appending) or -1 are ignored without error, as is any
        	// index on an empty list.
        	if ((index >= 0) && (index < graphicsList.Count))
        	{
                graphicsList.Insert(index, obj);
        	}
        }

        // Replaces a graphics object at a certain position 
        public void Replace(int index, MarkUpBase obj)
        {
            // Out-of-range indexes are ignored. In range, the old entry is removed and the new one
            // placed at the same index, so every other entry keeps its position.
            if ((index >= 0) && (index < graphicsList.Count))
            {
                graphicsList.RemoveAt(index);
                graphicsList.Insert(index, obj); 
            }
        }

        // Removes the specified object from the list 
        public void RemoveAt(int index)
        {
        	// Unlike Insert and Replace there is no range check, so List<T> throws for a bad
        	// index.
        	graphicsList.RemoveAt(index);
        }

        /// <summary>
        /// Removes index 0, which holds the object from the latest Add unless something was
        /// inserted in front of it since. Does nothing on an empty list.
        /// </summary>
        public void DeleteLastAddedObject()
        {
            if (graphicsList.Count > 0)
            {
                graphicsList.RemoveAt(0);
            }
        }

        // Unselects all graphic objects 
        public void UnselectAll()
        {
        	// Clears both the highlight and the selection flag of every entry, without recording
        	// an undo command.
        	for (int i=0; i <graphicsList.Count; i++)
            {
            	MarkUpBase graphicsObject = graphicsList[i];
            	graphicsObject.IsHighlight = false;
				graphicsObject.IsSelected = false;
                graphicsList[i] = graphicsObject;
            }
        }

        // Removes the selected members from the list.
        // Returns true if a member was deleted 
        public bool DeleteSelection(ImageControl parent)
        {
            // With nothing selected, returns false at once and builds no command.
            if (this.SelectionCount < 1)
            {
                return false; 
            }

            // create a delete command to save the delete information for undo/redo.
            CommandDelete delcmd = new CommandDelete(this);
            
            // The command above was built before any removal, so it sees the list with the
            // selected entries still present. Result records whether at least one entry went.
            bool result = false;
            int count = graphicsList.Count;
            // Scans from the end, so a removal leaves the entries still to be scanned where they
            // were.
            for (int i = count - 1; i >= 0; i--)
            {
                if (graphicsList[i].IsSelected)
                {
                    graphicsList.RemoveAt(i);
                    result = true;
                }
            }

            // The command joins the history only when an entry was actually removed, so no undo
            // step stands for a no-op.
            if (result)
            {
                parent.AddCommandToHistory(delcmd, this);
            }
            return result;
        }

        // Apply any given property to a selected object in the list
        public bool ApplyProperties(GraphicsProperties properties)
        {
            // Becomes true as soon as any one field of any selected entry differs from the
            // requested value.
            bool result = false;
            for (int i = 0; i < graphicsList.Count; i++)
            {
                // Each entry is cloned and the clone is edited. The list slot is overwritten with
                // the clone only when a field really changes, so unchanged entries keep their
                // original object. Example: with BrushWidth 3 requested, a selected entry at width
                // 2 is replaced by a width-3 clone, while one already at 3 is left untouched.
                MarkUpBase graphicsObject = (MarkUpBase)graphicsList[i].Clone();
                if (graphicsObject.IsSelected)
                {
                    // A null property means leave it alone; only values that are set are compared
                    // and applied.
                    if (properties.StartPoint != null)
                    {
                        if (graphicsObject.StartPoint != properties.StartPoint.Value)
                        {
                            graphicsObject.StartPoint = properties.StartPoint.Value;
                            graphicsList[i] = graphicsObject;
                            result = true;
                        }
                    }

                    if (properties.EndPoint != null)
                    {
                        if (graphicsObject.EndPoint != properties.EndPoint.Value)
                        {
                            graphicsObject.EndPoint = properties.EndPoint.Value;
                            graphicsList[i] = graphicsObject;
                            result = true;
                        }
                    }

                    if (properties.CalloutPoint != null)
                    {
                        if (graphicsObject.CalloutPoint != properties.CalloutPoint.Value)
                        {
                            graphicsObject.CalloutPoint = properties.CalloutPoint.Value;
                            graphicsList[i] = graphicsObject;
                            result = true;
                        }
                    }

                    if (properties.PenColor != null)
                    {
                        if (graphicsObject.PenColor != properties.PenColor.Value)
                    	{
                            graphicsObject.PenColor = properties.PenColor.Value;
                            graphicsList[i] = graphicsObject;
                            result = true;
                        }
                    }

                    if (properties.BrushWidth != null)
                    {
                        if (graphicsObject.BrushWidth != properties.BrushWidth.Value)
                        {
                            graphicsObject.BrushWidth = properties.BrushWidth.Value;
                            graphicsList[i] = graphicsObject;
                            result = true;
                        }
                    }

                    // All five text fields come from the one InsertText value, so setting it
                    // overwrites Text, Name, Callout, Font and TextColor together wherever they
                    // differ.
                    if (properties.InsertText != null)
                    {
                        if (graphicsObject.Text != properties.InsertText.Value.Text)
                        {
                            graphicsObject.Text = properties.InsertText.Value.Text;
                            graphicsList[i] = graphicsObject;
                            result = true;
                        }

                        // A Name changed here also drives the switch below, which reads the
                        // clone's updated Name.
                        if (graphicsObject.Name != properties.InsertText.Value.Name)
                        {
                            graphicsObject.Name = properties.InsertText.Value.Name;
                            graphicsList[i] = graphicsObject;
                            result = true;
                        }

                        if (graphicsObject.Callout != properties.InsertText.Value.Callout)
                        {
                            graphicsObject.Callout = properties.InsertText.Value.Callout;
                            graphicsList[i] = graphicsObject;
                            result = true;
                        }

                        if (graphicsObject.Font != properties.InsertText.Value.Font)
                        {
                            graphicsObject.Font = properties.InsertText.Value.Font;
                            graphicsList[i] = graphicsObject;
                            result = true;
                        }

                        if (graphicsObject.TextColor != properties.InsertText.Value.TextColor)
                        {
                            graphicsObject.TextColor = properties.InsertText.Value.TextColor;
                            graphicsList[i] = graphicsObject;
                            result = true;
                        }
                    }
 
                    // Arrow style applies only to entries named LINE. For any other name a
                    // requested ArrowStyle is ignored and does not affect the result.
                    switch (graphicsObject.Name)
                    {
                        case "LINE": 
                            {
                                if (properties.ArrowStyle != null)
                                {
                                    // The stored int is compared with the enum's numeric value and
                                    // cast to ARROWTYPE when it differs.
                                    if ((int)graphicsObject.ArrowStyle != properties.ArrowStyle.Value)
                                    {
                                        graphicsObject.ArrowStyle = (MarkUpBase.ARROWTYPE) properties.ArrowStyle.Value;
                                        graphicsList[i] = graphicsObject;
                                        result = true;
                                    }
                                }
                            }
                            break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Applies a property change to every selected entry as one undoable step. Returns false
        /// when nothing is selected or nothing differed.
        /// </summary>
        public bool SetProperties(ImageControl parent, GraphicsProperties properties)
        {
            if (this.SelectionCount < 1)
            {
                return false;
            }
            
            // create a property change command for do/undo stuff 
        	CommandPropertyChange cpc = new CommandPropertyChange(this);

            // apply given property to the selected object(s)
            bool result = ApplyProperties(properties);

            // The command was made before ApplyProperties ran, so it holds the earlier state.
            // NewState then records the later state, and the pair enters history only when
            // something changed.
            if (result)
            {
                // assign new state if it really changed 
                cpc.NewState(this);

                // now add this command to parents list of commands 
                parent.AddCommandToHistory(cpc, this);
            }
            return result;
        }
    }

    /// <summary>
    /// A sparse change request for GraphicsList.SetProperties. Each property left null is skipped;
    /// each one that is set is compared with, and copied onto, every selected markup.
    /// </summary>
    public class GraphicsProperties
    {
        #region Private Declaration

        private System.Nullable<Point> startPoint;
        private System.Nullable<Point> endPoint;
        private System.Nullable<Point> calloutPoint;
        private System.Nullable<Color> penColor;
        private System.Nullable<float> brushWidth;
        private System.Nullable<int> arrowStyle;
        private System.Nullable<MarkUpBase.MarkUpTextStruct> insertText;
        #endregion

        #region Constructor
        /// <summary>
        /// Every field already defaults to null, so a new instance requests no change until a
        /// property is set.
        /// </summary>
        public GraphicsProperties()
        {
            this.penColor = null;
            this.brushWidth = null;
        }
        #endregion

        #region Public Properties

        public System.Nullable<Point> StartPoint
        {
            get
            {
                return this.startPoint;
            }

            set
            {
                this.startPoint = value;
            }
        }

        public System.Nullable<Point> EndPoint
        {
            get
            {
                return this.endPoint;
            }

            set
            {
                this.endPoint = value;
            }
        }

        public System.Nullable<Point> CalloutPoint
        {
            get
            {
                return this.calloutPoint;
            }

            set
            {
                this.calloutPoint = value;
            }
        }

        public System.Nullable<Color> PenColor
        {
            get
            {
                return this.penColor;
            }

            set
            {
                this.penColor = value;
            }
        }

        public System.Nullable<float> BrushWidth
        {
            get
            {
                return this.brushWidth;
            }

            set
            {
                this.brushWidth = value;
            }
        }

        /// <summary>
        /// Held as an int and cast to MarkUpBase.ARROWTYPE when applied; it only takes effect on
        /// entries named LINE.
        /// </summary>
        public System.Nullable<int> ArrowStyle
        {
            get
            {
                return this.arrowStyle;
            }

            set
            {
                this.arrowStyle = value;
            }
        }

        /// <summary>
        /// One value carries the text, name, callout, font and text colour, which are applied
        /// together.
        /// </summary>
        public System.Nullable<MarkUpBase.MarkUpTextStruct> InsertText
        {
            get
            {
                return this.insertText;
            }

            set
            {
                this.insertText = value;
            }
        }

        #endregion
    }
}
