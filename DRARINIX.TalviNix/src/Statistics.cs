/*
 * Shows a statistics panel for the tree node or picked entity in focus, counting its solid, sheet
 * and wire bodies and their faces, and on request running a body check that summarizes faults by
 * state. ComputeEntitiesCountForSelectedNode is the hub: Initialize, OnTreeNodeSelected and
 * PickedEntity call it with a node. It resets the counts, records currentNode and
 * childFolderNodesDic, and clears bIsFaultsComputed. CheckFaultsBtn_Click reads that shared state,
 * so a count must have run before the button is used, and it caches its results until the next
 * selection. CheckBody copies each native fault array into managed memory and releases the native
 * buffer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Web.UI;
using DRARINIX.EnSuiteUIUtility;
using static DRARINIX.EnSuiteUIUtility.LoadSettings;
using DRARINIX.CybeLor;
using DRARINIX.MelveTor;
using DRARINIX.LorlaLio;
using DRARINIX.CADDocuments;
using DRARINIX.Drivers;
using DRARINIX.DraveTia;
using System.Windows.Forms.VisualStyles;
using PLMComponents.Parasolid.PK_.Unsafe;

namespace DRARINIX.TalviNix
{
    public class Statistics : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        /// <summary>
        /// Body counts for the last counted node, reset to zero at the start of every
        /// ComputeEntitiesCountForSelectedNode call.
        /// </summary>
        int solidCount = 0;
        int sheetCount = 0;
        int wireBodyCount = 0;

        /// <summary>
        /// Maps a fault state name, taken from state.ToString(), to the number of faults with that
        /// state; rebuilt only when faults are recomputed and reused for repeat clicks.
        /// </summary>
        Dictionary<string, int> faultTypeDic = new Dictionary<string, int>();
        /// <summary>
        /// Shape nodes found under the current non-shape node; left empty when the current node is
        /// itself a shape, which is how CheckFaultsBtn_Click tells the two cases apart. It is null
        /// until the first count runs.
        /// </summary>
        Dictionary<DRARINIXTreeNode, UnifiedInterop.NODETYPE> childFolderNodesDic = null;
        DRARINIXTreeNode currentNode = null;

        /// <summary>
        /// One fault array per checked body, kept together with faultCount until a new selection
        /// clears bIsFaultsComputed.
        /// </summary>
        check_fault_t[][] body_fault_array = null;
        int faultCount = 0;
        bool bIsFaultsComputed = false;

        string strFaultMsg = String.Empty;

        /// <summary>
        /// Hides the base dialog's Help, OK and Cancel buttons; the panel only displays results.
        /// </summary>
        public Statistics()
        {
            InitializeComponent();

            helpButton.Visible = false;
            Ok.Visible = false;
            Cancel.Visible = false;
        }

        /// <summary>
        /// This method is called to End the statistics command
        /// </summary>
        public void End()
        {
        }

        /// <summary>
        /// This method is called to Initialize the statistics feature UI
        /// </summary>
        public void Initialize()
        {
            //Set the picking filter
            SetPickFilter(24);

            LoadCADSettings loadSettings = LoadSettings.m_LoadSettings.loadCADSettings;

            // The designer text of each option label ends in ":  ", so appending gives text such
            // as "Sheets            :  On".
            if (loadSettings.Solids == true)
                solidOptionLbl.Text += "On";
            else
                solidOptionLbl.Text += "Off";

            if (loadSettings.Sheets == true)
                sheetOptionLbl.Text += "On";
            else
                sheetOptionLbl.Text += "Off";

            if (loadSettings.Wireframe == true)
                wireOptionLbl.Text += "On";
            else
                wireOptionLbl.Text += "Off";

            // The first root node is counted as a folder (false), so the counts cover the shape
            // nodes gathered beneath it.
            DRARINIXTreeNode selNode = CADDocument.GetTree().Nodes[0] as DRARINIXTreeNode;
            if (selNode == null)
                return;

            ComputeEntitiesCountForSelectedNode(selNode, false);

            (Document as CADDocumentBase).IsUnitsDropDownBtnVisible = false;

            this.Focus();
        }
       
        public void OnTreeLostFocus()
        {
        }

        /// <summary>
        /// Implements GetFeatureName() of IFeatureUI interface.
        /// </summary>
        /// <returns></returns>
        public string GetFeatureName()
        {
            return "Statistics";
        }

        /// <summary>
        /// Implemetns OnTreeNodeSelected() method of ITreeEvents interface.
        /// This method gets called when user selects a node in the tree.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="node"></param>
        /// <returns></returns>
        public bool OnTreeNodeSelected(object sender, ITreeItem node)
        {
            //Get the tool tree node
            DRARINIXTreeNode selNode = node as DRARINIXTreeNode;
            if (selNode == null)
                return false;

            // Only shape nodes are counted as a single body; every other node type is searched for
            // shape descendants.
            if (selNode.GetNodeType() == UnifiedInterop.NODETYPE.NODE_TYPE_SHAPE)
                ComputeEntitiesCountForSelectedNode(selNode, true);
            else
                ComputeEntitiesCountForSelectedNode(selNode, false);

            // The document selection is replaced by this node alone, paired with -1 as the first
            // element.
            CADDocument.ClearSelectedEntities();
            CADDocument.AddSelectedEntity(new Pair(-1, selNode));

            return true;
        }
      
        /// <summary>
        /// Implementing Getpickproperty of ICADFeature interface.
        /// </summary>
        OnPickSelected ICADFeature.pickProperty
        {
            // Each read builds a new delegate bound to PickedEntity.
            get { return new OnPickSelected(PickedEntity); }
        }
      
        /// <summary>
        /// PickedEntityCallback for computing the statistics of the picked entity.
        /// </summary>
        /// <param name="e"></param>
        public bool PickedEntity(PickEventArgs e)
        {
            //If an entity is picked then compute the statistics for it.
            if (e.PsIDs.Count > 0)
            {
                // Only the first picked entry is used; the tree node is taken from its Second
                // element.
                DRARINIXTreeNode newNode = (e.PsIDs[0] as Pair).Second as DRARINIXTreeNode;
                if (newNode == null)
                    return false;

                if (newNode.GetNodeType() == UnifiedInterop.NODETYPE.NODE_TYPE_SHAPE)
                    ComputeEntitiesCountForSelectedNode(newNode, true);
                else
                    ComputeEntitiesCountForSelectedNode(newNode, false);
            }

            // Returns false in every case, including after a successful count.
            return false;
        }

        /// <summary>
        /// Classifies each body as solid, sheet or wire, testing in that order, and counts it under
        /// the first test that matches; a body matching none is counted nowhere. Face lists are
        /// shared across all bodies of one kind and only their final sizes are shown. For example,
        /// a folder holding two solids and one wire body shows Solids 2, Sheets 0, Wire Body 1,
        /// with the sheet face label hidden.
        /// </summary>
        public void ComputeEntitiesCountForSelectedNode(DRARINIXTreeNode node, bool bIsEntityNode)
        {
            solidCount = 0;
            sheetCount = 0;
            wireBodyCount = 0;

            List<int> solidFaceList = new List<int>();
            List<int> sheetFaceList = new List<int>();
            // A fresh dictionary and a cleared flag make the next fault check work on this node
            // instead of reusing results from the previous one.
            childFolderNodesDic = new Dictionary<DRARINIXTreeNode, UnifiedInterop.NODETYPE>();
            bIsFaultsComputed = false;
            currentNode = node;

            if (bIsEntityNode)
            {
                // A shape node is cast to EntityItemNode to reach its body tag.
                int originalBody = (node as EntityItemNode).GetOriginalBody();
                if (PsUtility.IsSolidBody(originalBody))
                {
                    //Accumulate the faces
                    PsUtility.GetFaceList(originalBody, ref solidFaceList);
                    solidCount++;
                }
                else if (PsUtility.IsSheetBody(originalBody))
                {
                    //Accumulate the faces
                    PsUtility.GetFaceList(originalBody, ref sheetFaceList);
                    sheetCount++;
                }
                else if (PsUtility.IsWireBody(originalBody))
                    wireBodyCount++;
            }
            else
            {
                List<UnifiedInterop.NODETYPE> nodeTypeList = new List<UnifiedInterop.NODETYPE>(1);
                nodeTypeList.Add(UnifiedInterop.NODETYPE.NODE_TYPE_SHAPE);

                // Fills childFolderNodesDic with the shape nodes under node; CheckFaultsBtn_Click
                // later walks the same dictionary.
                node.GetNodesOfTypes(nodeTypeList, true, ref childFolderNodesDic);

                Dictionary<DRARINIXTreeNode, UnifiedInterop.NODETYPE>.Enumerator enumerator = childFolderNodesDic.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    int originalBody = (enumerator.Current.Key as EntityItemNode).GetOriginalBody();

                    if (PsUtility.IsSolidBody(originalBody))
                    {
                        //Accumulate the faces
                        PsUtility.GetFaceList(originalBody, ref solidFaceList);
                        solidCount++;
                    }
                    else if (PsUtility.IsSheetBody(originalBody))
                    {
                        //Accumulate the faces
                        PsUtility.GetFaceList(originalBody, ref sheetFaceList);
                        sheetCount++;
                    }
                    else if (PsUtility.IsWireBody(originalBody))
                        wireBodyCount++;
                }
            }

            // The label truncates with an ellipsis; SelectedNodeLbl_MouseEnter shows the full text
            // as a tooltip.
            selectedNodeLbl.Text = "Stats for " + node.ToString();

            solidsLbl.Text = solidCount.ToString();
            sheetsLbl.Text = sheetCount.ToString();
            wireBodyLbl.Text = wireBodyCount.ToString();

            // Shows "(1 face)" for one face, otherwise "(N faces)", e.g. 12 gives "(12 faces)";
            // with no faces the label is hidden.
            if (solidFaceList.Count > 0)
            {
                solidFaceLbl.Visible = true;
                if (solidFaceList.Count == 1)
                    solidFaceLbl.Text = "(1 face)";
                else
                    solidFaceLbl.Text = "(" + solidFaceList.Count.ToString() + " faces)";
            }
            else
                solidFaceLbl.Visible = false;

            if (sheetFaceList.Count > 0)
            {
                sheetFaceLbl.Visible = true;
                if (sheetFaceList.Count == 1)
                    sheetFaceLbl.Text = "(1 face)";
                else
                    sheetFaceLbl.Text = "(" + sheetFaceList.Count.ToString() + " faces)";
            }
            else
                sheetFaceLbl.Visible = false;
        }
       
        /// <summary>
        /// Runs the body check once per selection and caches the result. Every click, including the
        /// first, then rebuilds and shows the message from the cached faultCount and faultTypeDic.
        /// </summary>
        unsafe void CheckFaultsBtn_Click(object sender, EventArgs e)
        {
            if (bIsFaultsComputed == false)
            {
                // An empty dictionary means the current node was a shape node, or a folder with no
                // shape descendants. In the folder case the cast yields null, the array is empty,
                // and the message reads "No Errors found!".
                if (childFolderNodesDic.Count == 0)
                {
                    EntityItemNode entityNode = currentNode as EntityItemNode;
                    if (entityNode == null)
                        body_fault_array = new check_fault_t[0][];
                    else
                    {
                        int originalBody = entityNode.GetOriginalBody();
                        body_fault_array = new check_fault_t[1][];
                        BODY_t body = (BODY_t)originalBody;
                        body_fault_array[0] = CheckBody(body);
                    }
                }
                else
                {
                    Dictionary<DRARINIXTreeNode, UnifiedInterop.NODETYPE>.Enumerator enumerator = childFolderNodesDic.GetEnumerator();
                    // One slot per shape node, filled in enumeration order through index.
                    body_fault_array = new check_fault_t[childFolderNodesDic.Count][];

                    int index = 0;
                    while (enumerator.MoveNext())
                    {
                        BODY_t body = (BODY_t)(enumerator.Current.Key as EntityItemNode).GetOriginalBody();
                        body_fault_array[index++] = CheckBody(body);
                    }
                }

                //Compute faults.
                faultCount = 0;
                // Tally example: three faults, two with one state and one with another, give
                // faultCount 3 and two dictionary entries with values 2 and 1.
                faultTypeDic = new Dictionary<string, int>();
                for (int bodyIndex = 0; bodyIndex < body_fault_array.Length; bodyIndex++)
                {
                    for (int faultIndex = 0; faultIndex < body_fault_array[bodyIndex].Length; faultIndex++)
                    {
                        string faultType = body_fault_array[bodyIndex][faultIndex].state.ToString();
                        if (faultTypeDic.ContainsKey(faultType) == false)
                            faultTypeDic.Add(faultType, 1);
                        else
                        {
                            int prevValue = faultTypeDic[faultType];
                            faultTypeDic[faultType] = ++prevValue;
                        }

                        faultCount++;
                    }
                }

                // Later clicks skip the check until a new count clears this flag.
                bIsFaultsComputed = true;
            }

            //Display MessageBox to users with faults information.
            if (faultCount == 0)
                strFaultMsg = "No Errors found!";
            else
                strFaultMsg = "Total No. of Faults : " + faultCount.ToString() + "\n------------------------\n";

            // With zero faults the dictionary is empty, so only "No Errors found!" is shown.
            foreach (KeyValuePair<string, int> pair in faultTypeDic)
            {
                strFaultMsg += "\n";
                strFaultMsg +=  pair.Key + " : " + pair.Value.ToString();
            }

            MessageBox.Show(strFaultMsg, "Fault Info");
        }

        /// <summary>
        /// Passes the options and the addresses of numFaults and facesWithFault to the native
        /// check, which fills them in. The numFaults entries are then copied into a managed array,
        /// whose length is zero when no faults are reported.
        /// </summary>
        unsafe check_fault_t[] CheckBody(BODY_t body)
        {
            check_fault_t* facesWithFault = null;
            int numFaults = 0;
            PLMComponents.Parasolid.PK_.Unsafe.BODY.check_o_t options = new PLMComponents.Parasolid.PK_.Unsafe.BODY.check_o_t(true);

            PLMComponents.Parasolid.PK_.Unsafe.BODY.check(body, (PLMComponents.Parasolid.PK_.Unsafe.BODY.check_o_t*)&options, &numFaults, &facesWithFault);

            // Copying before the free leaves the returned array independent of native memory.
            check_fault_t[] faultArray = new check_fault_t[numFaults];
            for (int i = 0; i < numFaults; i++)
            {
                faultArray[i] = facesWithFault[i];
            }

            // The native buffer is freed only when at least one fault was reported.
            if (numFaults != 0)
                PLMComponents.Parasolid.PK_.Unsafe.MEMORY.free(facesWithFault);

            return faultArray;
        }

        private void SelectedNodeLbl_MouseEnter(object sender, EventArgs e)
        {
            selectedNodeLbl.Focus();
            // Uses the label's full text as its tooltip, since the label itself may be cut off by
            // AutoEllipsis.
            selNodeToolTip.SetToolTip(selectedNodeLbl, selectedNodeLbl.Text);
        }

        /// <summary>
        /// Implements ReDraw() method of IFeatureUI interface.
        /// </summary>
        public void ReDraw()
        {
        }

        /// <summary>
        /// Implemtns HasUI() method of IFeatureUI interface.
        /// </summary>
        /// <returns></returns>
        public bool HasUI()
        {
            return true;
        }

        /// <summary>
        /// Implemetns IsFeatureUIDocked() of IFeatureUI interface.
        /// </summary>
        /// <returns></returns>
        public bool IsFeatureUIDocked()
        {
            return false;
        }

        /// <summary>
        /// Implemetns GetFeatureUIHeight() of IFeatureUI interface.
        /// </summary>
        /// <returns></returns>
        public int GetFeatureUIHeight()
        {
            // Matches the 215-pixel height set for the dialog and the control in
            // InitializeComponent.
            return 215;
        }

        #region Private Methods

        #region Dispose the components
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on explicit disposal, then always lets the base
            // class release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region CreateUI
        /// <summary>
        /// Implemetns InitializeComponent() of UI Designer generated code. 
        /// </summary>
        private void InitializeComponent() 
        {
            this.selectedNodeLbl = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.solidsLbl = new System.Windows.Forms.Label();
            this.sheetsLbl = new System.Windows.Forms.Label();
            this.wireBodyLbl = new System.Windows.Forms.Label();
            this.solidFaceLbl = new System.Windows.Forms.Label();
            this.sheetFaceLbl = new System.Windows.Forms.Label();
            this.loadOptionsLbl = new System.Windows.Forms.Label();
            this.solidOptionLbl = new System.Windows.Forms.Label();
            this.sheetOptionLbl = new System.Windows.Forms.Label();
            this.wireOptionLbl = new System.Windows.Forms.Label();
            this.checkFaultsBtn = new System.Windows.Forms.Button();
            this.selNodeToolTip = new System.Windows.Forms.ToolTip();   

            this.myDialog.ClientArea.SuspendLayout();
            this.SuspendLayout();

            //MyDlalog

            this.myDialog.Size = new System.Drawing.Size(213,215);
            this.myDialog.Dock = System.Windows.Forms.DockStyle.None;
            this.myDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.myDialog.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.myDialog.Location = new System.Drawing.Point(0, 0);
            this.myDialog.Name = "myDialog";

            // selectedNodeLbl
            this.selectedNodeLbl.Location = new System.Drawing.Point(0, 0);
            this.selectedNodeLbl.Name = "Selected Node";
            this.selectedNodeLbl.Size = new System.Drawing.Size(200, 15);
            this.selectedNodeLbl.AutoEllipsis = true;
            this.selectedNodeLbl.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.selectedNodeLbl.ForeColor = System.Drawing.Color.Blue;
            this.selectedNodeLbl.Text = "Stats for ";
            this.selectedNodeLbl.MouseEnter += new EventHandler(SelectedNodeLbl_MouseEnter);

            //
            // loadOptionsLbl
            //
            this.loadOptionsLbl.Location = new System.Drawing.Point(12, 25);
            this.loadOptionsLbl.AutoSize = true;
            this.loadOptionsLbl.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.loadOptionsLbl.Text = "Load Options:";
            //
            // solidOptionLbl
            //
            this.solidOptionLbl.Location = new System.Drawing.Point(30, 45);
            this.solidOptionLbl.AutoSize = true;
            this.solidOptionLbl.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.solidOptionLbl.Text = "Solids              :  ";
            //
            // sheetOptionLbl
            //
            this.sheetOptionLbl.Location = new System.Drawing.Point(30, 65);
            this.sheetOptionLbl.AutoSize = true;
            this.sheetOptionLbl.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.sheetOptionLbl.Text = "Sheets            :  ";
            //
            // wireOptionLbl
            //
            this.wireOptionLbl.Location = new System.Drawing.Point(30, 85);
            this.wireOptionLbl.AutoSize = true;
            this.wireOptionLbl.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.wireOptionLbl.Text = "Wireframes   :  ";
            //
            // label1
            //
            this.label1.Location = new System.Drawing.Point(12, 115);
            this.label1.Name = "label1";
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label1.TabIndex = 0;
            this.label1.Text = "Solids";
            //
            // label2
            //
            this.label2.Location = new System.Drawing.Point(12, 147);
            this.label2.Name = "label2";
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label2.TabIndex = 1;
            this.label2.Text = "Sheets";
            //
            // label3
            //
            this.label3.Location = new System.Drawing.Point(12, 179);
            this.label3.Name = "label3";
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label3.TabIndex = 2;
            this.label3.Text = "Wire Body";
            //
            // label4
            //
            this.label4.Location = new System.Drawing.Point(80, 115);
            this.label4.Name = "label4";
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label4.TabIndex = 13;
            this.label4.Text = ":";
            //
            // label5
            //
            this.label5.Location = new System.Drawing.Point(80, 147);
            this.label5.Name = "label5";
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label5.TabIndex = 14;
            this.label5.Text = ":";
            //
            // label6
            //
            this.label6.Location = new System.Drawing.Point(80, 179);
            this.label6.Name = "label6";
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label6.TabIndex = 15;
            this.label6.Text = ":";
            //
            // solidsLbl
            //
            this.solidsLbl.Location = new System.Drawing.Point(96, 115);
            this.solidsLbl.Name = "solidsLbl";
            this.solidsLbl.AutoSize = true;
            this.solidsLbl.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.solidsLbl.TabIndex = 6;
            this.solidsLbl.Text = "0";
            //
            // solidFaceLbl
            //
            this.solidFaceLbl.Location = new System.Drawing.Point(120, 115);
            this.solidFaceLbl.Name = "solidFaceLbl";
            this.solidFaceLbl.AutoSize = true;
            this.solidFaceLbl.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));            
            this.solidFaceLbl.Text = "";
            //
            // sheetsLbl
            //
            this.sheetsLbl.Location = new System.Drawing.Point(96, 147);
            this.sheetsLbl.Name = "sheetsLbl";
            this.sheetsLbl.AutoSize = true;
            this.sheetsLbl.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.sheetsLbl.TabIndex = 8;
            this.sheetsLbl.Text = "0";
            //
            // sheetFaceLbl
            //
            this.sheetFaceLbl.Location = new System.Drawing.Point(120, 147);
            this.sheetFaceLbl.Name = "sheetFaceLbl";
            this.sheetFaceLbl.AutoSize = true;
            this.sheetFaceLbl.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.sheetFaceLbl.Text = "";
            //
            // wireBodyLbl
            //
            this.wireBodyLbl.Location = new System.Drawing.Point(96, 179);
            this.wireBodyLbl.Name = "wireBodyLbl";
            this.wireBodyLbl.Size = new System.Drawing.Size(150, 13);
            this.wireBodyLbl.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.wireBodyLbl.TabIndex = 10;
            this.wireBodyLbl.Text = "0";


            // checkFaultsBtn
            this.checkFaultsBtn.Location = new System.Drawing.Point(40, 211);
            this.checkFaultsBtn.Name = "checkFaultsBtn";
            this.checkFaultsBtn.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.checkFaultsBtn.Size = new System.Drawing.Size(150, 30);
            this.checkFaultsBtn.TabStop = false;
            this.checkFaultsBtn.BackColor = System.Drawing.Color.WhiteSmoke;
            this.checkFaultsBtn.FlatStyle = FlatStyle.Flat;
            this.checkFaultsBtn.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            checkFaultsBtn.Text = "Check for faults";
            checkFaultsBtn.Click += new EventHandler(CheckFaultsBtn_Click);
            
            //
            // Statistics
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.Size = new System.Drawing.Size(217, 215);          

            myDialog.ClientArea.Controls.Add(this.selectedNodeLbl);  
            myDialog.ClientArea.Controls.Add(this.loadOptionsLbl);              
            myDialog.ClientArea.Controls.Add(this.solidOptionLbl);
            myDialog.ClientArea.Controls.Add(this.sheetOptionLbl);
            myDialog.ClientArea.Controls.Add(this.wireOptionLbl);
            myDialog.ClientArea.Controls.Add(this.label1);
            myDialog.ClientArea.Controls.Add(this.label2);
            myDialog.ClientArea.Controls.Add(this.label3);
            myDialog.ClientArea.Controls.Add(this.label4);
            myDialog.ClientArea.Controls.Add(this.label5);
            myDialog.ClientArea.Controls.Add(this.label6);            
            myDialog.ClientArea.Controls.Add(this.wireBodyLbl);
            myDialog.ClientArea.Controls.Add(this.sheetsLbl);
            myDialog.ClientArea.Controls.Add(this.solidsLbl);            
            myDialog.ClientArea.Controls.Add(this.solidFaceLbl);
            myDialog.ClientArea.Controls.Add(this.sheetFaceLbl);
            myDialog.ClientArea.Controls.Add(this.checkFaultsBtn);            
            this.Name = "Statistics";
            this.Text = "Statistics";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Private data

        private IContainer components;
        private Label selectedNodeLbl;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label solidsLbl;
        private Label sheetsLbl;
        private Label wireBodyLbl;
        private Label solidFaceLbl;
        private Label sheetFaceLbl;
        private Label loadOptionsLbl;
        private Label solidOptionLbl;
        private Label sheetOptionLbl;
        private Label wireOptionLbl;
        private Button checkFaultsBtn;
        private ToolTip selNodeToolTip;


        #endregion

        #region IFeatureUI Members
       
        /// <summary>
        /// Each explicit IFeatureUI member forwards to the matching CADFeatureBase member without
        /// adding behaviour.
        /// </summary>
        string IFeatureUI.GetFeatureType()
        {
            return base.GetFeatureType();
        }

        void IFeatureUI.OkButtonClicked()
        {
            base.OkButtonClicked();
        }

        void IFeatureUI.CancelButtonClicked()
        {
            base.CancelButtonClicked();
        }

        void IFeatureUI.HelpButtonClicked()
        {
            base.HelpButtonClicked();
        }

        bool IFeatureUI.IsTreeFeatureTool()
        {
            return base.IsTreeFeatureTool();
        }
       
        int IFeatureUI.ValidateInput()
        {
            return base.ValidateInput();
        }

        /// <summary>
        /// Reads and writes go straight to the base Document, so both views of the document stay
        /// the same object.
        /// </summary>
        IDocument IFeatureUI.Document
        {
            get
            {
                return base.Document;
            }
            set
            {
                base.Document = value;
            }
        }

        string IFeatureUI.GetSubToolbar()
        {
            return base.GetSubToolbar();
        }

        string IFeatureUI.GetDisplayTitle()
        {
            return base.GetDisplayTitle();
        }

        bool IFeatureUI.IsSubToolbarMultiSelect()
        {
            return base.IsSubToolbarMultiSelect();
        }

        bool IFeatureUI.ShowSubToolbar()
        {
            return base.ShowSubToolbar();
        }

        void IFeatureUI.SetSubOption(string subOption, bool checkedState)
        {
            base.SetSubOption(subOption, checkedState);
        }
        #endregion
        #endregion     
    }
}
