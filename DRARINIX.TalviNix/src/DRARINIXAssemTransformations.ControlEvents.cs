/*
 * Handles the events of a move-component dialog that has three modes: moving about a coordinate
 * system, moving between two coordinate systems, and moving in a specified direction. Focus
 * handlers and FocusInfoEvent record which control is active in m_ControlFocusInfo.
 * OnTreeNodeSelected turns a picked tree node into a component or coordinate-system node, and
 * SelectItemFromList sends it to the combo box or pick control that matches that focus value.
 * Clearing a pick or direction control undoes the preview with RollBackPreviousNodeTransf, zeroes
 * the value editors between UnSubscribeEvents and SubscribeEvents, and closes the plane data when
 * m_CompMovePlaneInfo is set. The OK buttons are re-enabled from the current edit box and spin
 * values, and DrawMovePlaneEntities draws the move arrows and redraws the reference coordinate
 * systems.
 */
using System;
using System.Windows.Forms;
using DRARINIX.TalviNix.CCECADControls;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using Infragistics.Win.UltraWinEditors;
using DRARINIX.MathUtil;
using DRARINIX.DisplayComponent;
using DRARINIX.DisplayUtility;
using DRARINIX.CoreProfileDisplayUtility;
using DRARINIX.CybeLor;
using DRARINIX.CADDocuments;
using DRARINIX.DraveTia;
using UnifiedInterop;
using OpenTK;
using Pair = System.Web.UI.Pair;
using System.Windows.Media.Media3D;
using System.Windows;
using System.Linq;

namespace DRARINIX.TalviNix
{
  //! Feature handling the move component operation.
  public partial class DRARINIXAssemTransformations : CADFeatureBase, DRARINIX.EnSuiteUIUtility.IFeatureUI, DRARINIX.EnSuiteUIUtility.ICADFeature, DRARINIX.EnSuiteUIUtility.ITreeEvents
  {
#region LANTALIAAssemTransformations Function

    /// <summary>
    /// Enables the about-C-Sys OK button only when the requested motion is non-zero. Index 0 of the
    /// move type combo means translation and checks the three displacement boxes; any other index
    /// checks the rotate spin value. For example, X "0", Y "2.5", Z "0" enables the button, and
    /// three zeros disable it.
    /// </summary>
    void EnableDisableCompTransOkButton()
    {
      bool isOkButtonEnabled = false;
      //translation option is selected need to check displacement edit box data
      if (ccecomptransfmovetypeComboBox.SelectedIndex == 0)
      {
        DisplacementVector xyzDisplacement = new DisplacementVector();
        try
        {
          xyzDisplacement.xDisplacement = Convert.ToDouble(ccecomptransfdispXEditBox.Text);
          xyzDisplacement.yDisplacement = Convert.ToDouble(ccecomptransfdispYEditBox.Text);
          xyzDisplacement.zDisplacement = Convert.ToDouble(ccecomptransfdispZEditBox.Text);
        }
        catch
        {
        }
        if ((xyzDisplacement.xDisplacement != 0.0) || (xyzDisplacement.yDisplacement != 0.0) || (xyzDisplacement.zDisplacement != 0.0))
        {
          isOkButtonEnabled = true;
        }
      }
      //this means rotation option is selected
      else if (Convert.ToDouble(rotateSpinCtrl.Value) != 0.0)
      {
        isOkButtonEnabled = true;
      }

      ccecomptransOKButton.Enabled = isOkButtonEnabled;
    }

    /// <summary>
    /// Sends later tree picks to the about-C-Sys component combo and sets the pick filter to the
    /// same value used by the other two component combos.
    /// </summary>
    void ccecomptransfcompnameComboBox_GotFocus(object sender, EventArgs e)
    {
      m_ControlFocusInfo = ControlFocusInfo.AboutCoordCompNameComboBox;
      SetPickFilter(40);
    }

    /// <summary>
    /// Sends later tree picks to the between-two-C-Sys component combo.
    /// </summary>
    void ccecompmovecsyscompnameComboBox_GotFocus(object sender, EventArgs e)
    {
      m_ControlFocusInfo = ControlFocusInfo.BetweenTwoCoordCompNameComboBox;
      SetPickFilter(40);
    }

    /// <summary>
    /// Sends later tree picks to the specified-direction component combo.
    /// </summary>
    void ccecompInSpecDircompnameComboBox_GotFocus(object sender, EventArgs e)
    {
      m_ControlFocusInfo = ControlFocusInfo.InSpecifiedDirectionComboBox;
      SetPickFilter(40);
    }

    /// <summary>
    /// applies the selected tree node to the ui element which currently has the focus
    /// </summary>
    /// <param name="SelectedNode"></param>
    void SelectItemFromList(DRARINIXTreeNode SelectedNode)
    {
      // Each case finds the picked node in m_FileItemNodeList (components) or m_CSysNodeList
      // (coordinate systems) and uses its list position as the combo index. The combo items must
      // therefore be in the same order as m_FileItemNodeList, because other handlers index that
      // list with SelectedIndex. A node found in neither list changes nothing.
      switch (m_ControlFocusInfo)
      {
        case ControlFocusInfo.AboutCoordCompNameComboBox:
          for (int i = 0; i < m_FileItemNodeList.Count; i++)
          {
            if (SelectedNode == (DRARINIXTreeNode)m_FileItemNodeList[i])
            {
              //reset the selection so that the same component gets selected again
              if (ccecomptransfcompnameComboBox.SelectedIndex == i)
                ccecomptransfcompnameComboBox.SelectedIndex = -1;
              ccecomptransfcompnameComboBox.SelectedIndex = i;
              // The index is also stored per mode, so each of the three tabs keeps its own
              // selected component.
              m_SelCompIndex_AboutCSys = i;
              return;
            }
          }
          break;
        case ControlFocusInfo.BetweenTwoCoordCompNameComboBox:
          for (int i = 0; i < m_FileItemNodeList.Count; i++)
          {
            if (SelectedNode == (DRARINIXTreeNode)m_FileItemNodeList[i])
            {
              ccecompmovecsyscompnameComboBox.SelectedIndex = i;
              m_SelCompIndex_BetWeenCSys = i;
              return;
            }
          }
          break;
        case ControlFocusInfo.InSpecifiedDirectionComboBox:
        // The direction control falls through to the combo case, so a component picked while the
        // direction control has focus still fills the specified-direction component combo.
        case ControlFocusInfo.InSpecifiedDirectionControl:
          for (int i = 0; i < m_FileItemNodeList.Count; i++)
          {
            if (SelectedNode == (DRARINIXTreeNode)m_FileItemNodeList[i])
            {
              ccecompInSpecDircompnameComboBox.SelectedIndex = i;
              m_SelCompIndex_InSpecDir = i;
              return;
            }
          }
          break;
        case ControlFocusInfo.SourceCoordinateCtrl:
          // Unlike the combo cases, this case does not return. Both the coordinate-system loop and
          // the component loop run, so the source pick control and the component combo are each
          // updated only by the list that holds the node. The preview uses m_DestinationCSysNode,
          // which only the destination case sets.
          for (int i = 0; i < m_CSysNodeList.Count; i++)
          {
            if (SelectedNode == (DRARINIXTreeNode)m_CSysNodeList[i])
            {
              drarinixMoveCompSourceCSysPickCtrl.SetPickedEntity(SelectedNode);
              m_SourceCSysNode = SelectedNode;
              if (!string.IsNullOrEmpty(drarinixMoveCompSourceCSysPickCtrl.Pick_Text) && !string.IsNullOrEmpty(drarinixMoveCompDestinationCSysPickCtrl.Pick_Text) &&
                ccecompmovecsyscompnameComboBox.Items.Count > 0)
              {
                // The OK button is enabled as soon as both picks have text and the combo has
                // items, even when no component is selected yet.
                ccecompmovecsysOKButton.Enabled = true;
                // Runs only when both source and destination pick controls hold text and the
                // component list is not empty, so the preview needs both coordinate systems
                // picked. It also needs a selected component, so it is skipped while the component
                // combo box index is -1.
                if (ccecompmovecsyscompnameComboBox.SelectedIndex != -1)
                  TransformBetweenTwoCSys((DRARINIXTreeNode)m_FileItemNodeList[ccecompmovecsyscompnameComboBox.SelectedIndex], m_SourceCSysNode, m_DestinationCSysNode);
              }
            }
          }
          for (int i = 0; i < m_FileItemNodeList.Count; i++)
          {
            if (SelectedNode == (DRARINIXTreeNode)m_FileItemNodeList[i])
            {
              ccecompmovecsyscompnameComboBox.SelectedIndex = i;
              m_SelCompIndex_BetWeenCSys = i;
            }
          }
          break;
        case ControlFocusInfo.DestinationCoordCtrl:
          // Mirrors the source case with the roles swapped, and after enabling the OK button it
          // also moves focus to it.
          for (int i = 0; i < m_CSysNodeList.Count; i++)
          {
            if (SelectedNode == (DRARINIXTreeNode)m_CSysNodeList[i])
            {
              drarinixMoveCompDestinationCSysPickCtrl.SetPickedEntity(SelectedNode);
              m_DestinationCSysNode = SelectedNode;
              if (!string.IsNullOrEmpty(drarinixMoveCompSourceCSysPickCtrl.Pick_Text) && !string.IsNullOrEmpty(drarinixMoveCompDestinationCSysPickCtrl.Pick_Text) &&
                ccecompmovecsyscompnameComboBox.Items.Count > 0)
              {
                if (ccecompmovecsyscompnameComboBox.SelectedIndex != -1)
                  TransformBetweenTwoCSys((DRARINIXTreeNode)m_FileItemNodeList[ccecompmovecsyscompnameComboBox.SelectedIndex], m_SourceCSysNode, m_DestinationCSysNode);
                ccecompmovecsysOKButton.Enabled = true;
                ccecompmovecsysOKButton.Focus();
              }
            }
          }
          for (int i = 0; i < m_FileItemNodeList.Count; i++)
          {
            if (SelectedNode == (DRARINIXTreeNode)m_FileItemNodeList[i])
            {
              ccecompmovecsyscompnameComboBox.SelectedIndex = i;
              m_SelCompIndex_BetWeenCSys = i;
            }
          }
          break;
        case ControlFocusInfo.AboutCSysCoordinateCtrl:
          for (int i = 0; i < m_CSysNodeList.Count; i++)
          {
            if (SelectedNode == (DRARINIXTreeNode)m_CSysNodeList[i])
            {
              drarinixAboutCSysPickCtrl.SetPickedEntity(SelectedNode);
              m_AboutCSysNode = SelectedNode;
              // The preview on prevSelectedNode is undone before the displacement and rotation
              // editors are reset, so the new reference starts from the component's untransformed
              // place.
              RollBackPreviousNodeTransf(prevSelectedNode);
              // The zeroing of the three boxes and the rotate value is wrapped in
              // UnSubscribeEvents and SubscribeEvents. Keep the pair around these writes whenever
              // they change.
              UnSubscribeEvents();
              ccecomptransfdispXEditBox.Text = ccecomptransfdispYEditBox.Text = ccecomptransfdispZEditBox.Text = "0";
              rotateSpinCtrl.ultraNumericEditor1.Value = "0";
              SubscribeEvents();
              refCsysNode = SelectedNode as RefCoordSysNode;
              // The picked node is cast to RefCoordSysNode. Its transformed normal and reference
              // directions are stored as three-element arrays in i, j, k order.
              EsVector normalDir = refCsysNode.GetTransformedNormalDirection();
              EsVector refDir = refCsysNode.GetTransformedRefDirection();
              m_CSysNorDir = new double[] { normalDir.i, normalDir.j, normalDir.k };
              m_CSysRefDir = new double[] { refDir.i, refDir.j, refDir.k };
              // Uses the component combo box's current index; the arrows are placed only when a
              // component is selected.
              if (ccecomptransfcompnameComboBox.SelectedIndex != -1)
              {
                FileItemNode fileNode = m_FileItemNodeList[ccecomptransfcompnameComboBox.SelectedIndex] as FileItemNode;
                SetMoveCompArrowPosition(fileNode);
              }
            }
          }
          for (int i = 0; i < m_FileItemNodeList.Count; i++)
          {
            if (SelectedNode == (DRARINIXTreeNode)m_FileItemNodeList[i])
            {
              ccecomptransfcompnameComboBox.SelectedIndex = i;
              m_SelCompIndex_AboutCSys = i;
            }
          }
          break;
        default:
          return;
      }
    }

    /// <summary>
    /// Returns true only when a component or coordinate-system node was found. For a 2D component
    /// item its parent is used, and component and C-Sys nodes are used as they are. Reference axes
    /// and planes go to the direction control instead: m_SpecifiedDir is set from their transformed
    /// normal, the Y and Z displacement boxes are disabled, and the method returns false after a
    /// refresh. Any other node type also returns false.
    /// </summary>
    public bool OnTreeNodeSelected(object sender, ITreeItem node)
    {
      Pair selPair = null;
      DRARINIXTreeNode constantNode = null;


      //in case the selectedNode corresponds to a child of the user tree
      switch (((DRARINIXTreeNode)node).GetNodeType())
      {
        case UnifiedInterop.NODETYPE.NT_2DCOMPONENT_INST_ITEM:
          constantNode = ((DRARINIXTreeNode)node).Parent as DRARINIXTreeNode;

          // Runs before SelectItemFromList, so picking the component that is already selected
          // still re-fires the combo selection.
          if (isInAboutCSys == true)
            Check_And_Manipulate_AlreadySelectedItem(constantNode);

          break;
        case UnifiedInterop.NODETYPE.NT_COMPONENT_INST_ITEM:
          constantNode = (DRARINIXTreeNode)node;
          if (isInAboutCSys == true)
            Check_And_Manipulate_AlreadySelectedItem(constantNode);
          break;
        case UnifiedInterop.NODETYPE.NT_CSYS:
          constantNode = (DRARINIXTreeNode)node;
          break;
        case UnifiedInterop.NODETYPE.NT_REF_AXIS:
          // The pair holds the display node id and the node, which is the form the direction
          // control's SetPickedEntity receives here.
          selPair = new Pair((int)((DisplayItemNode)node).m_NodeID, (DisplayItemNode)node);
          MoveCompSpecDirDirectionCtrl.SetPickedEntity(selPair);
          ChangePickFilterToPMI();
          RefAxisNode refAxisNode = node as RefAxisNode;
          m_SpecifiedDir = refAxisNode.GetTransformedNormalDirection().coord;
          ccecomptransfdispYEditBox.Enabled = false;
          ccecomptransfdispZEditBox.Enabled = false;
          break;
        case UnifiedInterop.NODETYPE.NT_REF_PLANE:
          selPair = new Pair((int)((DisplayItemNode)node).m_NodeID, (DisplayItemNode)node);
          MoveCompSpecDirDirectionCtrl.SetPickedEntity(selPair);
          ChangePickFilterToPMI();
          RefPlaneNode refPlaneNode = node as RefPlaneNode;
          m_SpecifiedDir = refPlaneNode.GetTransformedNormalDirection().coord;
          ccecomptransfdispYEditBox.Enabled = false;
          ccecomptransfdispZEditBox.Enabled = false;
          break;
      }

      if (constantNode != null)
      {
        // The document selection is replaced by the original node, not the parent used for the
        // combo lookup. It is paired with -1 rather than a node id.
        SelectItemFromList(constantNode);
        CADDocument.ClearSelectedEntities();
        CADDocument.AddSelectedEntity(new Pair(-1, node));
        return true;
      }
      else
      {
        CADDocument.RefreshDisplay();
        return false;

      }
    }

    /// <summary>
    /// In about-C-Sys mode, if the node is the component currently selected, the index is set to -1
    /// with m_FireValueChanged false and then restored with it true. This forces a selection change
    /// for the same component. Nothing happens for a null node, no selection, or a different
    /// component.
    /// </summary>
    void Check_And_Manipulate_AlreadySelectedItem(DRARINIXTreeNode selectedNode)
    {
      if (selectedNode == null)
        return;

      if (isInAboutCSys == true)
      {
        int curSelectedItem = ccecomptransfcompnameComboBox.SelectedIndex;
        if (curSelectedItem == -1)
          return;
        if (m_FileItemNodeList[curSelectedItem] as FileItemNode == selectedNode)
        {
          m_FireValueChanged = false;
          ccecomptransfcompnameComboBox.SelectedIndex = -1;
          m_FireValueChanged = true;

          ccecomptransfcompnameComboBox.SelectedIndex = curSelectedItem;
        }
      }
    }

    public void OnTreeLostFocus()
    {

    }

    /// <summary>
    /// receives the event from child elements to aware about which ui element has the focus 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="info"></param>
    void FocusInfoEvent(object sender, object info)
    {
      // Only "C-Sys" notifications from a pick control change the focus state, chosen by the
      // control's Tag. The source tag uses an underscore, "Source C_Sys", while the others use a
      // hyphen, and the match is exact. An unknown tag leaves m_ControlFocusInfo unchanged.
      if (info.ToString() == "C-Sys")
      {
        DRARINIX.TalviNix.CCECADControls.DRARINIXPickCtrl pickControl = sender as DRARINIX.TalviNix.CCECADControls.DRARINIXPickCtrl;
        if (pickControl != null)
        {
          String senderId = pickControl.Tag.ToString();
          switch (senderId)
          {
            case "Source C_Sys":
              m_ControlFocusInfo = ControlFocusInfo.SourceCoordinateCtrl;
              break;
            case "Destination C-Sys":
              m_ControlFocusInfo = ControlFocusInfo.DestinationCoordCtrl;
              break;
            case "About C-Sys":
              m_ControlFocusInfo = ControlFocusInfo.AboutCSysCoordinateCtrl;
              break;
          }
        }
      }
    }

    /// <summary>
    /// event driven from the Displacement edit box 
    /// a function which makes the specified EditBox fill with '0' (ZERO)
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void ccecomptransfdispEditBox_AfterExitEditMode(object sender, EventArgs e)
    {
      DRARINIX.LorlaLio.DRARINIXEditBox activeEditBox = sender as DRARINIX.LorlaLio.DRARINIXEditBox;
      if (activeEditBox.Text == string.Empty)
        activeEditBox.Text = "0";
      else
      {
        try
        {
          double dummyVar = double.Parse(activeEditBox.Text);
        }
        catch
        {
          activeEditBox.Text = "0";
        }
      }
    }

    /// <summary>
    /// Source and destination clears disable the between-C-Sys OK button, undo the preview and
    /// forget the stored node. An about-C-Sys clear forgets both the node and refCsysNode, zeroes
    /// the editors and closes the plane data. Whatever the tag, when the sender is a pick control
    /// the document and tree selections are cleared and the display is refreshed.
    /// </summary>
    void PickCtrl_PickCtrlOnDataClearEvent(object sender)
    {
      DRARINIX.TalviNix.CCECADControls.DRARINIXPickCtrl clearSender = sender as DRARINIX.TalviNix.CCECADControls.DRARINIXPickCtrl;
      if (clearSender != null)
      {
        String clearCtrlId = clearSender.Tag.ToString();
        switch (clearCtrlId)
        {
          case "Source C_Sys":
            ccecompmovecsysOKButton.Enabled = false;
            RollBackPreviousNodeTransf(prevSelectedNode);
            m_SourceCSysNode = null;
            break;
          case "Destination C-Sys":
            ccecompmovecsysOKButton.Enabled = false;
            RollBackPreviousNodeTransf(prevSelectedNode);
            m_DestinationCSysNode = null;
            break;
          case "About C-Sys":
            m_AboutCSysNode = null;
            refCsysNode = null;
            RollBackPreviousNodeTransf(prevSelectedNode);
            UnSubscribeEvents();
            ccecomptransfdispXEditBox.Text = ccecomptransfdispYEditBox.Text = ccecomptransfdispZEditBox.Text = "0";
            rotateSpinCtrl.ultraNumericEditor1.Value = "0";
            SubscribeEvents();
            if (m_CompMovePlaneInfo != null)
            {
              ClosemoveCompData();
            }
            // Repositions the arrows for the selected component after the reference is cleared.
            // This is done only when a component is selected in the combo box.
            if (ccecomptransfcompnameComboBox.SelectedIndex != -1)
            {
              FileItemNode fileNode = m_FileItemNodeList[ccecomptransfcompnameComboBox.SelectedIndex] as FileItemNode;
              SetMoveCompArrowPosition(fileNode);
            }

            break;
        }
        CADDocument.ClearSelectedEntities();
        CCECADFeatureUtility.ClearSelectedTreeNodes(CADDocument.GetTree());
        CADDocument.RefreshDisplay();
      }
    }

    #endregion

    #region Specified Direction functions

    /// <summary>
    /// Does nothing without a selected component. The plane data is closed before the direction
    /// text is checked, so it is closed even when the method returns because that text is null.
    /// </summary>
    void ccecompSpecDirOKButton_Click(object sender, EventArgs e)
    {
      if (ccecompInSpecDircompnameComboBox.SelectedIndex == -1)
        return;
      if (m_CompMovePlaneInfo != null)
      {
        ClosemoveCompData();
      }
      if (MoveCompSpecDirDirectionCtrl.EditBoxText == null)
        return;

      // Any state other than review or 2D review is switched to 2D review before the view is
      // fitted.
      if (this.CADDocument.DocumentState != DRARINIX.EnSuiteUIUtility.DOCUMENTSTATE.DS_REVIEW &&
        this.CADDocument.DocumentState != DRARINIX.EnSuiteUIUtility.DOCUMENTSTATE.DS_2D_REVIEW)//If Document is READONLY or CAD_INPUT state    
        this.CADDocument.DocumentState = DRARINIX.EnSuiteUIUtility.DOCUMENTSTATE.DS_2D_REVIEW;
      CADDocument.DisplayControl.Fit();

      // Focus goes back to the component combo, so the next tree pick selects a component for the
      // following move.
      m_ControlFocusInfo = ControlFocusInfo.InSpecifiedDirectionComboBox;
      //make the Dialog ready for further use
      MakeUIReadyForNextUse();
    }

    /// <summary>
    /// Closes the plane data and, when Document is a CADDocumentBase, asks it to reset the feature.
    /// No transform is committed here.
    /// </summary>
    void ccecompSpecDirCancelButton_Click(object sender, EventArgs e)
    {
      if (m_CompMovePlaneInfo != null)
      {
        ClosemoveCompData();
      }
      DRARINIX.CADDocuments.CADDocumentBase esDoc = this.Document as DRARINIX.CADDocuments.CADDocumentBase;
      if (esDoc != null)
        esDoc.ResetFeature();
    }

    #region Specified OK button enable disable functionality

    /// <summary>
    /// Only the "X Direction" tag forgets m_SpecifiedDir and m_SelectedEntityId. The rest runs for
    /// any direction control: the OK button is re-evaluated from the control's own X/Y/Z text, the
    /// selection and preview are cleared, and both spins are zeroed.
    /// </summary>
    void MoveCompSpecDirDirectionCtrl_DirectionCtrlOnDataClearEvent(object sender)
    {
      DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl clearSender = sender as DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl;
      if (clearSender != null)
      {
        if (clearSender.Tag.ToString() == "X Direction")
        {

          m_SpecifiedDir = null;
          m_SelectedEntityId = 0;

        }
        EnableDisableInSpecDirOkButton();
        CADDocument.ClearSelectedEntities();
        CCECADFeatureUtility.ClearSelectedTreeNodes(CADDocument.GetTree());
        RollBackPreviousNodeTransf(prevSelectedNode);
        UnSubscribeEvents();
        drarinixSprcDirTranslateSpinCtrl.ultraNumericEditor1.Value = 0;
        drarinixSprcDirRotateSpinCtrl.ultraNumericEditor1.Value = 0;
        SubscribeEvents();
        if (m_CompMovePlaneInfo != null)
        {
          ClosemoveCompData();
        }
        CADDocument.RefreshDisplay();
      }
    }

    #endregion

    /// <summary>
    /// Reads the edited direction, normalised, into m_SpecifiedDir. With plane data present, the
    /// plane normal becomes the negated direction, so (0,0,1) gives (0,0,-1), and the VAO flag is
    /// reset. Otherwise the spins are zeroed, a perpendicular reference vector is derived, and the
    /// arrows are placed on the selected component.
    /// </summary>
    void MoveCompSpecDirDirectionCtrl_InfoValueChangedEvent(object sender, EventArgs e)
    {
      UpdateRefData(MoveCompSpecDirDirectionCtrl);
      EnableDisableInSpecDirOkButton();
      m_SelectedEntityId = 0;
      RollBackPreviousNodeTransf(prevSelectedNode);
      if (m_CompMovePlaneInfo != null)
      {
        m_CompMovePlaneInfo.m_PlaneNormal = new double[] { -m_SpecifiedDir[0], -m_SpecifiedDir[1], -m_SpecifiedDir[2] };
        m_CompMovePlaneInfo.m_bISVAOCreated = false;
      }
      else
      {
        RollBackPreviousNodeTransf(prevSelectedNode);
        UnSubscribeEvents();
        drarinixSprcDirTranslateSpinCtrl.ultraNumericEditor1.Value = 0;
        drarinixSprcDirRotateSpinCtrl.ultraNumericEditor1.Value = 0;
        SubscribeEvents();
        ChangePickFilterToPMI();
        m_Ref_SpecifiedDir = new double[3];
        // m_Ref_SpecifiedDir is allocated fresh and then filled by GetPerpendicularVector from the
        // current m_SpecifiedDir.
        MathUtility.GetPerpendicularVector(m_SpecifiedDir, ref m_Ref_SpecifiedDir);
        if (ccecompInSpecDircompnameComboBox.SelectedIndex != -1)
        {
          FileItemNode fileNode = m_FileItemNodeList[ccecompInSpecDircompnameComboBox.SelectedIndex] as FileItemNode;
          SetMoveCompArrowPosition(fileNode);
        }
      }
      CADDocument.RefreshDisplay();

    }

    /// <summary>
    /// Re-reads the flipped direction. With plane data present it negates the normal as in the
    /// value-changed handler and re-runs the preview. The feature display node's GL list is deleted
    /// only if that id still names a GL list.
    /// </summary>
    void MoveCompSpecDirDirectionCtrl_FlipEvent(object sender, EventArgs e)
    {
      DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl dirSender = sender as DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl;
      if (dirSender != null)
        UpdateRefData(dirSender);
      if (m_CompMovePlaneInfo != null)
      {
        m_CompMovePlaneInfo.m_PlaneNormal = new double[] { -m_SpecifiedDir[0], -m_SpecifiedDir[1], -m_SpecifiedDir[2] };
        m_CompMovePlaneInfo.m_bISVAOCreated = false;
        MoveCompSpecDirDirectionCtrl_ValueChanged();
      }

      if (m_featureDisplayNode != null && GlUtility.IsGLList(((DisplayItemNode)m_featureDisplayNode).m_NodeID))
      {
        GlUtility.DeleteGLList(((DisplayItemNode)m_featureDisplayNode).m_NodeID);
      }

      if (this.CADDocument != null)
        this.Document.RefreshDisplay();
    }

    /// <summary>
    /// Expects a component to be selected in the specified-direction combo, because SelectedIndex
    /// is used directly to index m_FileItemNodeList. The transform is previewed with
    /// TransformAboutCSys using m_AboutCSysNode and the specified-direction sub-option.
    /// </summary>
    void MoveCompSpecDirDirectionCtrl_ValueChanged()
    {
      TRANSFORMTYPE SubOptionType;
      SubOptionType = GetSubOptionType_InSpecifiedDirection();
      DisplacementVector xyzDisplacement = new DisplacementVector();
      GetDataInSpecifiedDir(ref xyzDisplacement, SubOptionType);

      CreateAxisForInSpecDir();
      EnableDisableInSpecDirOkButton();

      TransformAboutCSys((DRARINIXTreeNode)m_FileItemNodeList[ccecompInSpecDircompnameComboBox.SelectedIndex], m_AboutCSysNode, SubOptionType);
      this.Document.RefreshDisplay();

    }


    /// <summary>
    /// Copies the first three elements of inputData into targetData in place, allocating targetData
    /// only when it is null. A null input leaves the target untouched. Because an existing array is
    /// overwritten rather than replaced, every other reference to that array sees the new values.
    /// </summary>
    void UpdatePreviewData(double[] inputData, ref double[] targetData)
    {
      if (inputData == null)
        return;
      if (targetData == null)
      {
        targetData = new double[3];
      }
      for (int i = 0; i < 3; i++)
      {
        if (targetData[i] != inputData[i])
        {
          targetData[i] = inputData[i];
        }
      }
    }

    /// <summary>
    /// Reads the control's X/Y/Z text and normalises it before copying it into m_SpecifiedDir. If a
    /// conversion throws, the empty catch keeps the elements read so far, unnormalised. For
    /// example, "1", "x", "0" gives (1,0,0), and that is still copied.
    /// </summary>
    void UpdateRefData(DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl dirCtrl)
    {
      if (dirCtrl == null)
        return;
      double[] value = new double[3];
      try
      {
        value[0] = Convert.ToDouble(dirCtrl.X_Direction);
        value[1] = Convert.ToDouble(dirCtrl.Y_Direction);
        value[2] = Convert.ToDouble(dirCtrl.Z_Direction);
        DRARINIX.MathUtil.Vector.Normalize(ref value);
      }
      catch
      {

      }
      UpdatePreviewData(value, ref m_SpecifiedDir);

      value = null;
    }

    /// <summary>
    /// Only a "Direction" notification from the control tagged "X Direction" sets focus to the
    /// direction control. SelectItemFromList treats that state like the specified-direction combo.
    /// </summary>
    void MoveCompSpecDirDirectionCtrl_FocusInfoEvent(object sender, object info)
    {
      if (info.ToString() == "Direction")
      {
        DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl currentSender = sender as DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl;
        if (currentSender != null)
        {
          String senderId = currentSender.Tag.ToString();
          if (senderId == "X Direction")
          {
            m_ControlFocusInfo = ControlFocusInfo.InSpecifiedDirectionControl;
          }
        }
      }
    }

    /// <summary>
    /// Re-previews only when a direction and plane data both exist, which guards the negation and
    /// indexing done on that path.
    /// </summary>
    void MoveCompSpecDirDirectionCtrl_ValueChangedEvent(object sender, EventArgs e)
    {
      if ((m_SpecifiedDir == null) || (m_CompMovePlaneInfo == null))
        return;


      MoveCompSpecDirDirectionCtrl_ValueChanged();

    }


    /// <summary>
    /// Sets the specified-direction OK button and returns the same value. It needs a non-zero
    /// direction in the control plus a non-zero amount for the chosen move type: index 0 uses the
    /// translate spin, any other index the rotate spin. For example, direction (0,0,1) with
    /// translate 10 enables it, and direction (0,0,0) never does.
    /// </summary>
    bool EnableDisableInSpecDirOkButton()
    {
      bool isOkButtonEnabled = false;
      bool bEditBoxData = false;
      DisplacementVector xyzDirection = new DisplacementVector();
      try
      {
        xyzDirection.xDisplacement = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.X_Direction);
        xyzDirection.yDisplacement = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.Y_Direction);
        xyzDirection.zDisplacement = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.Z_Direction);
      }
      catch (Exception e)
      {
      }
      if ((xyzDirection.xDisplacement != 0.0) || (xyzDirection.yDisplacement != 0.0) || (xyzDirection.zDisplacement != 0.0))
      {
        bEditBoxData = true;
      }
      //translation option is selected need to check spin edit box data
      if (ccecompSpecDirmovetypeComboBox.SelectedIndex == 0)
      {

        double translateSpinValue = Convert.ToDouble((drarinixSprcDirTranslateSpinCtrl.Value));
        if ((bEditBoxData == true) && (translateSpinValue != 0.0))
        {
          isOkButtonEnabled = true;
        }
      }
      //this means rotation option is selected
      else
      {
        double rotateSpinValue = Convert.ToDouble(drarinixSprcDirRotateSpinCtrl.Value);
        if ((bEditBoxData == true) && (rotateSpinValue != 0.0))
        {
          isOkButtonEnabled = true;
        }
      }
      if (isOkButtonEnabled == true)
      {
        ccecompSpecDirOKButton.Enabled = true;
        return true;
      }
      else
        ccecompSpecDirOKButton.Enabled = false;
      return false;

    }
    #endregion


    /// <summary>
    /// draws the move component arrows for the given plane information and redraws the 
    /// reference coordinate systems of the display control.
    /// </summary>    
    void DrawMovePlaneEntities(MoveCompPlane planeInfo, ScreenTransforms scrTransforms)
    {
      if (planeInfo == null)
        return;

      TRANSFORMTYPE SubOptionType;
      if (isInAboutCSys == true)
        SubOptionType = GetSubOptionType();
      else
        SubOptionType = GetSubOptionType_InSpecifiedDirection();

      // Sets the rotation flag on m_CompMovePlaneInfo, not on planeInfo, from the active mode's
      // sub-option. Only the two translation types count as non-rotation.
      if ((SubOptionType == TRANSFORMTYPE.Translation) || (SubOptionType == TRANSFORMTYPE.SpecifiedDir_Translation))
      {
        m_CompMovePlaneInfo.m_bIsRotation = false;
      }
      else
      {
        m_CompMovePlaneInfo.m_bIsRotation = true;
      }




      // A folder plane draws every ArrowDir value except None. A translation or rotation plane
      // draws only its own arrow, and any other plane type draws none.
      if (planeInfo.m_PlaneType == MoveCompPlane.PlaneType.Folder)
      {
        //display all arrows
        foreach (MoveCompPlane.ArrowDir LpDirEnum in System.Enum.GetValues(typeof(MoveCompPlane.ArrowDir)))
        {
          if (LpDirEnum != MoveCompPlane.ArrowDir.None)
            DrawMoveCompArrow(planeInfo, LpDirEnum);
        }
      }
      else if (((planeInfo.m_PlaneType == MoveCompPlane.PlaneType.TranslationPlane) ||
        (planeInfo.m_PlaneType == MoveCompPlane.PlaneType.RotationPlane)))
      {
        DrawMoveCompArrow(planeInfo, planeInfo.m_ArrowDir);
      }

      // Only display nodes that are reference-coordinate-system PMI items are redrawn, so they
      // stay visible over the arrows.
      for (int i = 0; i < m_dispCtrl.m_DisplayNodes.Count; i++)
      {
        if (m_dispCtrl.m_DisplayNodes[i] is IDisplayTreeNode)
        {

          if ((m_dispCtrl.m_DisplayNodes[i] as PMIItemNode) != null && (m_dispCtrl.m_DisplayNodes[i] as PMIItemNode).GetEsDataSubType() == ESDATASUBTYPE.ES_REFERENCECOORDSYS)
          {
            if ((m_dispCtrl is DRARINIX.CybeLor.Cad3DCoreProfileGLControl) || (m_dispCtrl is DRARINIX.DisplayComponent.CoreProfileGLControl))
            {
              DRARINIX.CoreProfileDisplayUtility.CoreProfileUtility.ShaderInputs shadeInput = new DRARINIX.CoreProfileDisplayUtility.CoreProfileUtility.ShaderInputs();
              // In OpenTK's row-vector convention, ModelView times Projection gives the
              // model-view-projection matrix. The viewport spans the whole control from (0,0) to
              // its width and height.
              shadeInput.mvpMat = (m_dispCtrl as DRARINIX.DisplayComponent.CoreProfileGLControl).ModelViewMatrix * (m_dispCtrl as DRARINIX.DisplayComponent.CoreProfileGLControl).ProjectionMatrix;
              shadeInput.viewport = new Vector4((float)0, (float)0, (float)m_dispCtrl.Width, (float)m_dispCtrl.Height);
              shadeInput.shaderList = (m_dispCtrl as DRARINIX.DisplayComponent.CoreProfileGLControl).ShaderList;
              (m_dispCtrl.m_DisplayNodes[i] as IDisplayTreeNode).UpdateGLParams(shadeInput, scrTransforms);

              (m_dispCtrl.m_DisplayNodes[i] as PMIItemNode).DrawCoreProfile(DRAWCATEGORY.NONSELECTED);
            }
            else
            {
              (m_dispCtrl.m_DisplayNodes[i] as PMIItemNode).ReDraw();
            }
          }
        }
      }
    }
  }
}
