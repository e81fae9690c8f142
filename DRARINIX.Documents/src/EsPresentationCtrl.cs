/*
 * Edits one page of a publication as a WinForms control. The page has five template tabs, and each
 * tab holds rich text boxes and picture boxes that the user draws with the mouse, drops from
 * files, cuts, copies, pastes, deletes and styles from two toolbars. _Enter records the focused
 * box in focusedRTBox or focusedPictureBox and loads the matching toolbar. The toolbar and menu
 * handlers then act on that box and call SetDirty, which raises ModifyControl. GetFixedPageContent
 * turns the selected tab into a WPF FixedPage of TextBlock and Border children named after their
 * controls, and SetFixedPageContent clears the named tab and rebuilds boxes from such a page.
 * Drawing needs PublishingParent set to an EsPublicationCtrl whose ActiveFeatureName picks text or
 * picture, and new boxes are chained through the ChildControl of their EsResizeCtrl helpers.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using DRARINIX.LorlaLio;
using DRARINIX.EnSuiteUIUtility;
using Infragistics.Win;
using Infragistics.Win.IGControls;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Clipboard = System.Windows.Forms.Clipboard;
using Color = System.Drawing.Color;
using Control = System.Windows.Forms.Control;
using DataFormats = System.Windows.Forms.DataFormats;
using DragDropEffects = System.Windows.Forms.DragDropEffects;
using DragEventArgs = System.Windows.Forms.DragEventArgs;
using FontStyle = System.Drawing.FontStyle;
using Image = System.Drawing.Image;
using MessageBox = System.Windows.Forms.MessageBox;
using Panel = System.Windows.Forms.Panel;
using Point = System.Drawing.Point;
using PreviewKeyDownEventArgs = System.Windows.Forms.PreviewKeyDownEventArgs;
using PrivateFontCollection =System.Drawing.Text.PrivateFontCollection;
using Size = System.Drawing.Size;
using TextDataFormat = System.Windows.Forms.TextDataFormat;
using UIElement = System.Windows.UIElement;
using UserControl = System.Windows.Forms.UserControl;

namespace DRARINIX.Documents
{
    /// <summary>
    /// The five page layouts, one per tab of templateTabCtrl. The SelectedTemplate setter maps each
    /// value to the tab key "template1" to "template5", GetTabPageCtrl maps the key back, and
    /// GetControlName turns the value into the "t1" to "t5" prefix of generated box names.
    /// </summary>
    public enum TEMPLATES
    {
        /// <summary>
        /// Heading box at (75,75), picture box at (75,120) and description box at (75,425), each
        /// 462 pixels wide.
        /// </summary>
        TEMPLATE_1,
        /// <summary>
        /// The same three boxes as template 1, with the description and the picture swapped:
        /// description at (75,120) and picture at (75,425).
        /// </summary>
        TEMPLATE_2,
        /// <summary>
        /// A heading box and a 462x597 description box, with no picture box.
        /// </summary>
        TEMPLATE_3,
        /// <summary>
        /// A single 462x642 description box at (75,75).
        /// </summary>
        TEMPLATE_4,
        /// <summary>
        /// An empty page. Every box on it is drawn, dropped or pasted by the user.
        /// </summary>
        TEMPLATE_5  
    }

    /// <summary>
    /// Tells GetControlName which kind of box is being named, which chooses the "TextBox" or
    /// "PictureBox" part of the name.
    /// </summary>
    public enum UTILTIY
    {
        /// <summary>
        /// Rich text box, named for example "t2TextBox1".
        /// </summary>
        TEXTBOX,
        /// <summary>
        /// Picture box, named for example "t2PictureBox1".
        /// </summary>
        PICTUREBOX
    }

    /// <summary>
    /// Keeps the control out of the designer toolbox.
    /// </summary>
    [ToolboxItem(false)]
    public class EsPresentationCtrl : UserControl
    {
        #region Constructor

        /// <summary>
        /// InitializeComponent must run first, because it creates fontToolbarsManager and
        /// toolbarContainerPanel, which the rest of the constructor reads.
        /// </summary>
        public EsPresentationCtrl()
        {
            // Builds every designer control, toolbar and tool. The tool keys created there are the
            // strings the handlers below switch on.
            InitializeComponent();

            // The context menu's items are added through addContextMenuItem, and every item it
            // creates routes its click to menuItem_Click.
            this.contextMenu = new IGContextMenu();
            this.contextMenu.Style = Infragistics.Win.IGControls.MenuStyle.ExplorerBar;

            UltraToolbar ultraToolbar;
            // The toolbar sizes are read once here and reused each time a toolbar is positioned.
            ultraToolbar = fontToolbarsManager.Toolbars["FontToolbar"];
            // A missing toolbar leaves the size at 0x0. PositionToolbarContainerPanel then gives
            // the panel a 15x1 size.
            if (ultraToolbar != null)
                fontToolbarSize = new Size(ultraToolbar.Width, ultraToolbar.Height);

            ultraToolbar = fontToolbarsManager.Toolbars["PictureToolbar"];
            if (ultraToolbar != null)
                pictureToolbarSize = new Size(ultraToolbar.Width, ultraToolbar.Height);

            // This outer panel is what the host places in its own layout. It starts at 600x50, and
            // its Resize handler keeps the inner toolbar panel centred.
            m_toolbarPanelContainer = new Panel();
            m_toolbarPanelContainer.BackColor = Color.WhiteSmoke;
            m_toolbarPanelContainer.Name = "m_toolbarPanelContainer";
            
            m_toolbarPanelContainer.Size = new Size(600, 50);
            // Without this hook, the inner panel keeps the x position from the last time a box
            // took focus, even after the host widens or narrows the outer panel.
            m_toolbarPanelContainer.Resize += m_toolbarPanelContainer_Resize;
            // Adding the panel here takes it out of ultraTabPageControl1, because a control has
            // only one parent. The host shows it through GetFontToolbarManager.
            m_toolbarPanelContainer.Controls.Add(toolbarContainerPanel);
        }

        /// <summary>
        /// Re-centres the visible toolbar whenever the host resizes its container.
        /// </summary>
        void m_toolbarPanelContainer_Resize(object sender, EventArgs e)
        {
            // A focused text box wins over a focused picture box. If neither is set, the resize
            // changes nothing.
            if (focusedRTBox != null)
                PositionToolbarContainerPanel(fontToolbarSize);

            else if (focusedPictureBox != null)
                PositionToolbarContainerPanel(pictureToolbarSize);
        }

        #endregion

        #region Events

        /// <summary>
        /// A parameterless delegate, so subscribers learn only that something changed, not what
        /// changed.
        /// </summary>
        public delegate void ModifiedEventHandler();
        /// <summary>
        /// Raised through SetDirty on text, size and location changes of a box, on any control
        /// added to or removed from a page, after most toolbar actions and after inserting a
        /// picture from file. A host subscribes to track unsaved edits.
        /// </summary>
        public event ModifiedEventHandler ModifyControl;

        #endregion

        #region Properties

        /// <summary>
        /// Zero-based page number. It is used only to build the "_PageN" suffix of saved names,
        /// with N = PageIndex + 1. Loading ignores the suffix, because the name is cut at the first
        /// underscore.
        /// </summary>
        public int PageIndex
        {
            get { return m_pageIndex; }
            set { m_pageIndex = value; }
        }

        /// <summary>
        /// The getter supplies the prefix for GetControlName. The setter attaches resize helpers to
        /// the predefined boxes of the chosen layout and shows its tab.
        /// </summary>
        public TEMPLATES SelectedTemplate
        {
            get { return m_selectedTemplate; }
            set
            {
                m_selectedTemplate = value;

                switch (m_selectedTemplate)
                {
                    case TEMPLATES.TEMPLATE_1:

                        // The resize helper is not kept here. Other methods look for it in the
                        // control's Tag. Template 5 has no predefined boxes, so nothing is
                        // attached for it.
                        new EsResizeCtrl(t1HeadingTextBox, true, true);
                        new EsResizeCtrl(t1DescriptionTextBox, true, true);
                        new EsResizeCtrl(t1PictureBox, true, true);
                        // The tab keys used here are the Key values that InitializeComponent gives
                        // the five UltraTab objects.
                        templateTabCtrl.SelectedTab = templateTabCtrl.Tabs["template1"]; 
                        break;

                    case TEMPLATES.TEMPLATE_2:

                        new EsResizeCtrl(t2HeadingTextBox, true, true);
                        new EsResizeCtrl(t2DescriptionTextBox, true, true);
                        new EsResizeCtrl(t2PictureBox, true, true);

                        templateTabCtrl.SelectedTab = templateTabCtrl.Tabs["template2"]; 
                        break;

                    case TEMPLATES.TEMPLATE_3:

                        new EsResizeCtrl(t3HeadingTextBox, true, true);
                        new EsResizeCtrl(t3DescriptionTextBox, true, true);
                        templateTabCtrl.SelectedTab = templateTabCtrl.Tabs["template3"];      
                        break;

                    case TEMPLATES.TEMPLATE_4:

                        new EsResizeCtrl(t4DescriptionTextBox, true, true);
                        templateTabCtrl.SelectedTab = templateTabCtrl.Tabs["template4"]; 
                        break;

                    case TEMPLATES.TEMPLATE_5:

                        templateTabCtrl.SelectedTab = templateTabCtrl.Tabs["template5"];       
                        break;

                    // A value outside the enum is stored, but neither the tab nor any helper
                    // changes.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Must be set before the mouse handlers can draw boxes, since each of them returns early
        /// while it is null. The toolbar handlers call ResetFeature on publishingParent.Parent,
        /// read as an EsPublicationDocument, with no null check, so they also rely on this being
        /// set.
        /// </summary>
        public Control  PublishingParent
        {
            get { return publishingParent; }
            set  
            { 
                publishingParent = value; 
            }
        }
        #endregion

        #region Methods

       
        /// <summary>
        /// Returns the outer toolbar panel, not the toolbars manager. The host adds this panel to
        /// its own UI so the toolbars are shown outside the page.
        /// </summary>
        public Panel GetFontToolbarManager()
        {
            return m_toolbarPanelContainer;
        }

        /// <summary>
        /// Only the currently selected tab is saved, and the page is built fresh on each call.
        /// </summary>
        public FixedPage GetFixedPageContent()
        { 
            FixedPage fixedPage = new FixedPage(); 
            // The tab key travels with the page so that SetFixedPageContent can select the same
            // layout on load.
            fixedPage.Name = templateTabCtrl.SelectedTab.Key; 
            
            // A tab without a page control gives a FixedPage that carries the tab key as its Name
            // but has no children.
            UltraTabPageControl tabPageControl = templateTabCtrl.SelectedTab.TabPage; 
            if (tabPageControl != null)
            { 
                ControlCollection ctls = tabPageControl.Controls; 
                // Only rich text boxes and picture boxes are saved, in the order of the page's
                // Controls collection. Any other control on the page is left out.
                foreach (Control control in ctls) 
                { 
                    TextBlock textBlock; 
                    Border border; 
                    if (control is DRARINIXRichTextBox) 
                    { 
                        // Each text box becomes one TextBlock in page units. Each picture box
                        // becomes a Border, and that step also writes the picture to a temp file.
                        textBlock = GetTextBlock(control as DRARINIXRichTextBox); 
                        fixedPage.Children.Add(textBlock); 
                    } 
                    else if (control is EsPictureBox)
                    { 
                        border = GetImageBlock(control as EsPictureBox); 
                        fixedPage.Children.Add(border); 
                    }
                } 
            }

            return fixedPage; 
        }

        /// <summary>
        /// Rebuilds a tab from a page saved by GetFixedPageContent. The tab is both selected and
        /// cleared before any child is read.
        /// </summary>
        public void SetFixedPageContent(FixedPage fixedPage) 
        { 
            // fixedPage.Name must be a tab key, "template1" to "template5", as written by
            // GetFixedPageContent. Any other name gives a null page from GetTabPageCtrl, and the
            // Set methods then add nothing.
            templateTabCtrl.SelectedTab = templateTabCtrl.Tabs[fixedPage.Name]; 
            // GetTabPageCtrl also updates m_selectedTemplate and the page's Tag. This keeps
            // GetControlName's prefix in step with the loaded layout.
            UltraTabPageControl tabPageCtrl = GetTabPageCtrl(fixedPage.Name); 

            UIElementCollection uiElemCollection = fixedPage.Children;           
            // The count is read once. The loop reads the saved page's children and only adds
            // controls to the tab page, so the count stays fixed.
            int childrenCount = uiElemCollection.Count;

            // The page is cleared before it is rebuilt. The lookups in SetTextBlock and
            // SetImageBlock therefore find nothing, and every box is created fresh from the saved
            // page.
            ClearExistingCtls(tabPageCtrl);
            for (int index = 0; index < childrenCount; index++) 
            { 
                UIElement uiElement = uiElemCollection[index]; 
                Type uiElementType = uiElement.GetType(); 
                // Matching on the exact type name means only plain TextBlock and Border children
                // are restored. Subclasses have a different Name and are skipped.
                switch (uiElementType.Name)
                { 
                    case "TextBlock": 
                        if (uiElement is TextBlock) 
                        { 
                            TextBlock textBlock = (TextBlock)uiElement; 
                            SetTextBlock(tabPageCtrl, textBlock); 
                        } 
                        break; 
                    case "Border": 
                        if (uiElement is Border)
                        { 
                            Border border = (Border)uiElement; 
                            SetImageBlock(tabPageCtrl, border); 
                        } 
                        break; 
                } 
            } 
        }

        /// <summary>
        /// Removes every control on the page, the designer's predefined boxes included. The toolbar
        /// panel is not among them, because the constructor moved it to m_toolbarPanelContainer.
        /// Returns false only for a null page.
        /// </summary>
        private bool ClearExistingCtls(UltraTabPageControl tabPageCtrl)
        {
            if (tabPageCtrl == null)
                return false;

            tabPageCtrl.Controls.Clear();
            return true;
        }

        /// <summary>
        /// Returns the path of the last image written by GetImageBlock, or an empty string if none
        /// has been written.
        /// </summary>
        public string ClearTempPath()
        {
            return tempImagePath;
        }

        /// <summary>
        /// Called from _Leave whenever a box loses focus. It is public so the host can also hide
        /// the toolbars.
        /// </summary>
        public void InitializeToolbarIfAny()
        {
            var fontToolbar = fontToolbarsManager.Toolbars["FontToolbar"];

            if (fontToolbar != null)
            {
                // While the Font, Font Size or Color tool is being edited, leaving the box keeps
                // the toolbars shown. Otherwise every toolbar is hidden.
                if (fontToolbar.Tools["Font"].IsActiveTool
                    || fontToolbar.Tools["Font Size"].IsActiveTool
                    || fontToolbar.Tools["Color"].IsActiveTool)
                    return;                
            }
           
            // Only the toolbars are hidden. toolbarContainerPanel stays visible with no toolbar in
            // it until a box takes focus again.
            foreach (var toolbar in fontToolbarsManager.Toolbars)
                    toolbar.Visible = false;          
          
        }

        /// <summary>
        /// Converts one text box into a WPF TextBlock that carries its name, geometry, alignment,
        /// font, colour and plain text. Only the text is kept, not per-character formatting.
        /// </summary>
        private TextBlock GetTextBlock(DRARINIXRichTextBox editBox)
        {
            TextBlock textBlock = new TextBlock();
            // Page numbers in saved names are 1-based: PageIndex 0 becomes "_Page1".
            int pgIndex = m_pageIndex + 1;
            // The saved name is the control name, "_Page" and the 1-based page number, for example
            // "t1HeadingTextBox_Page3". SetTextBlock recovers the control name by cutting at the
            // first underscore, so control names must not contain "_".
            textBlock.Name = editBox.Name + "_Page" + pgIndex.ToString();

            // Box geometry is stored in page units as pixel value / 0.75, and SetTextBoxProperty
            // multiplies by 0.75 to read it back. Example: Left 75 and Width 462 are saved as 100
            // and 616. If either factor changes, the other must change with it, or boxes shift on
            // every save and load.
            float factor = 0.75f;
            FixedPage.SetTop(textBlock, editBox.Top / factor);
            FixedPage.SetLeft(textBlock, editBox.Left / factor);
            FixedPage.SetRight(textBlock, editBox.Right / factor);
            FixedPage.SetBottom(textBlock, editBox.Bottom / factor); 
            textBlock.Width = editBox.Width / factor; 
            textBlock.Height = editBox.Height / factor;
            textBlock.TextWrapping = System.Windows.TextWrapping.Wrap;

            // Reads the alignment reported by SelectionAlignment. Any value other than the four
            // listed keeps the TextBlock's default alignment.
            switch (editBox.SelectionAlignment)
            {
                case DRARINIXRichTextBox.TextAlign.Left:
                    textBlock.TextAlignment = System.Windows.TextAlignment.Left;
                    break;
                case DRARINIXRichTextBox.TextAlign.Center:
                    textBlock.TextAlignment = System.Windows.TextAlignment.Center;
                    break;
                case DRARINIXRichTextBox.TextAlign.Right:
                    textBlock.TextAlignment = System.Windows.TextAlignment.Right;
                    break;
                case DRARINIXRichTextBox.TextAlign.Justify:
                    textBlock.TextAlignment = System.Windows.TextAlignment.Justify;
                    break;
            }

            // Only the family name is written. On load, GetFontfromTrueTypeFont first tries this
            // name as a font file path, then falls back to this control's own family.
            textBlock.FontFamily = new System.Windows.Media.FontFamily(editBox.Font.Name);
            // The size number is written unchanged, so a 14-point box saves 14 and loads back as
            // 14.
            textBlock.FontSize = editBox.Font.Size;

            // Only bold and italic are carried into the saved block. Other font styles such as
            // underline are not written.
            if (editBox.Font.Bold)
                textBlock.FontWeight = FontWeights.Bold;

            if (editBox.Font.Italic)
                textBlock.FontStyle = FontStyles.Italic;            

            // All four channels, alpha included, are copied. SetTextBoxProperty rebuilds the
            // colour from the same four.
            var fgColor = new System.Windows.Media.Color();
            fgColor.R = editBox.ForeColor.R;
            fgColor.G = editBox.ForeColor.G;
            fgColor.B = editBox.ForeColor.B;
            fgColor.A = editBox.ForeColor.A;
            var fgBrsh = new System.Windows.Media.SolidColorBrush();
            fgBrsh.Color = fgColor;
            textBlock.Foreground = fgBrsh;

            // While the placeholder is showing, an empty string is saved instead of its text.
            // SetTextBoxProperty turns an empty text back into the placeholder.
            string text = editBox.ShowNullText ? string.Empty : editBox.Text;
            // The text goes into a single Run. SetTextBoxProperty reads FirstInline and casts it
            // to Run.
            Run block = new Run(text);
            textBlock.Inlines.Add(block);

            return textBlock;           
        }

        /// <summary>
        /// Writes the box's image to a new temp PNG and wraps it in Border, then Image, then
        /// DrawingImage, then DrawingGroup, then ImageDrawing. The Border carries the box geometry
        /// in page units and the name "&lt;control&gt;_PageN".
        /// </summary>
        private Border GetImageBlock(EsPictureBox pictureBox)
        {
            // These start as the box bounds in pixels. GetImagePathData then replaces them with
            // the aspect-kept image rectangle.
            float left = pictureBox.Left;
            float top = pictureBox.Top;
            float width = pictureBox.Width;
            float height = pictureBox.Height;
            
            if (pictureBox.Image != null)
            {                               
                // The date and time parts are not zero-padded, so different moments can give the
                // same string. The loop below adds "_1", "_2" and so on until the file name is
                // unused.
                string name = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString()
                        + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString();
                // Path.GetTempPath returns the user's temp folder, ending in a directory
                // separator, so the name can be appended directly.
                string tempPath = Path.GetTempPath();

                // tempImagePath is a field. A box with no image therefore leaves the path of an
                // earlier save in place, and the Image check before ImageSource is set keeps that
                // old file from being used for this box.
                tempImagePath = tempPath + name + ".png";

                // Example: if "2024115930.png" already exists, the loop tries "2024115930_1.png",
                // then "_2", and so on.
                int count = 0;                
                while(File.Exists(tempImagePath))
                {
                    count++;
                    tempImagePath = tempPath + name;
                    tempImagePath = tempImagePath + "_" + count.ToString();
                    tempImagePath = tempImagePath + ".png";
                }
               
                // The picture is written as a PNG to the temp folder. The saved page refers to it
                // by that path, and SetPictureBoxProperty reads it back from the same file.
                pictureBox.Image.Save(tempImagePath, System.Drawing.Imaging.ImageFormat.Png);                
            }

            // Both outcomes compute the fitted rectangle from the box and its image. For a box
            // without an image, the rectangle ends up zero-sized.
            if (File.Exists(tempImagePath))
            {
                GetImagePathData(ref left, ref top, ref width, ref height, pictureBox);
            }

            else
            {
                GetImagePathData(ref left, ref top, ref width, ref height, pictureBox);
            }

            left = left/0.7f;
            top = top/0.7f;
            width = width/0.75f;
            height = height / 0.75f;

            // The group holds exactly one ImageDrawing. SetPictureBoxProperty reads it back as
            // Children[0].
            DrawingGroup drawingGroup = new DrawingGroup();
            ImageDrawing currencyImage = new ImageDrawing();
            // The rectangle is in the drawing's own coordinates, and the Border set below carries
            // the box's position on the page.
            currencyImage.Rect = new System.Windows.Rect(left, top, width, height);

            if (pictureBox.Image != null && File.Exists(tempImagePath))
                currencyImage.ImageSource = new BitmapImage(new Uri(tempImagePath, UriKind.Absolute));

            drawingGroup.Children.Add(currencyImage);
            DrawingImage drawingImage = new DrawingImage(drawingGroup);
            // Freezing makes the drawing read-only. On load it is only read, through the chain
            // Border, Image, DrawingImage, DrawingGroup, ImageDrawing.
            drawingImage.Freeze();

            // The WPF Image's Stretch records the box's SizeMode, so the mode survives the round
            // trip through SetPictureBoxProperty.
            System.Windows.Controls.Image img2 = new System.Windows.Controls.Image();
            // Only Normal, StretchImage and Zoom are mapped. Any other size mode keeps the WPF
            // Image default of Uniform, which loads back as Zoom.
            switch (pictureBox.SizeMode)
            {
                case System.Windows.Forms.PictureBoxSizeMode.Normal:
                    img2.Stretch = System.Windows.Media.Stretch.None;
                    break;

                case System.Windows.Forms.PictureBoxSizeMode.StretchImage:
                    img2.Stretch = System.Windows.Media.Stretch.Fill;
                    break;

                case System.Windows.Forms.PictureBoxSizeMode.Zoom:
                    img2.Stretch = System.Windows.Media.Stretch.Uniform;
                    break;
            }

            img2.Source = drawingImage;

            // The Border is named like a text block, for example "t1PictureBox_Page2".
            // SetImageBlock cuts at the first underscore to find "t1PictureBox".
            Border border = new Border();
            int pgIndex = m_pageIndex + 1;
            border.Name = pictureBox.Name + "_Page" + pgIndex.ToString();
            // A transparent 1-unit border with no margin, so nothing visible is added around the
            // picture.
            border.BorderBrush = System.Windows.Media.Brushes.Transparent;
            border.BorderThickness = new Thickness(1);
            border.Margin = new Thickness(0);
            // The border uses the same / 0.75 page units as text blocks, and SetPictureBoxProperty
            // multiplies by 0.75 on load.
            border.Width = (pictureBox.Width / 0.75);
            border.Height = (pictureBox.Height / 0.75);
            border.Child = img2;

            FixedPage.SetTop(border, (pictureBox.Top / 0.75));
            FixedPage.SetLeft(border, (pictureBox.Left / 0.75)); 
            FixedPage.SetRight(border, (pictureBox.Right / 0.75)); 
            FixedPage.SetBottom(border, (pictureBox.Bottom / 0.75));
 
            return border;
        }

        /// <summary>
        /// Computes the image rectangle inside the box, keeping the aspect ratio. A wide image
        /// fills the box height and is centred horizontally. Example: a 400x200 image in a 462x292
        /// box gives height 292, width 584 and x = (462 - 584) / 2 = -61. A tall image fills the
        /// width instead, and a square image keeps its own size and is centred.
        /// </summary>
        private void GetImagePathData(ref float x, ref float y, ref float width, ref float height, EsPictureBox pictureBox)
        {
            // Both stay 0 when the box has no image.
            float imageWidth = 0;
            float imageHeight = 0;

            float boxWidth = pictureBox.Width;
            float boxHeight = pictureBox.Height;

            // With no image, both sizes stay 0, so the square branch runs and yields a zero-size
            // rectangle at the box centre.
            if (pictureBox.Image != null)
            {
                imageWidth = pictureBox.Image.Width;
                imageHeight = pictureBox.Image.Height;
            }

            // Wide image: y is not touched, so it keeps the value the caller passed in, the box's
            // Top.
            if (imageWidth > imageHeight)
            {
                height = boxHeight;
                width = (height / imageHeight) * imageWidth;

                x = (boxWidth - width) / 2;                
            }

            else if (imageHeight > imageWidth)
            {
                // Tall image: x is left as passed in. Example: a 200x400 image in a 462x292 box
                // gives width 462, height (462 / 200) * 400 = 924 and y = (292 - 924) / 2 = -316.
                width = boxWidth;
                height = (width / imageWidth) * imageHeight;

                y = (boxHeight - height) / 2;
            }

            else
            {
                // Square image: the image keeps its own size. Example: 100x100 in a 462x292 box
                // gives x = 181 and y = 96.
                height = imageHeight;
                width = imageWidth;

                x = (boxWidth - width) / 2;
                y = (boxHeight - height) / 2;
            }

        }

        /// <summary>
        /// Sets m_selectedTemplate directly, so no resize helpers are attached to the predefined
        /// boxes here.
        /// </summary>
        private UltraTabPageControl GetTabPageCtrl(string template)
        {
            // An unknown key returns null and leaves m_selectedTemplate and every Tag as they
            // were.
            UltraTabPageControl tabPageCtrl = null;
            switch (template)
            {
                case "template1":
                    tabPageCtrl = ultraTabPageControl1;
                    // The page's Tag is set to its key string, for example "template1".
                    tabPageCtrl.Tag = template;
                    m_selectedTemplate = TEMPLATES.TEMPLATE_1; 
                    break;

                case "template2": 
                    tabPageCtrl = ultraTabPageControl2; 
                    tabPageCtrl.Tag = template;
                    m_selectedTemplate = TEMPLATES.TEMPLATE_2; 
                    break;

                case "template3": 
                    tabPageCtrl = ultraTabPageControl3; 
                    tabPageCtrl.Tag = template;
                    m_selectedTemplate = TEMPLATES.TEMPLATE_3; 
                    break;

                case "template4": 
                    tabPageCtrl = ultraTabPageControl4; 
                    tabPageCtrl.Tag = template;
                    m_selectedTemplate = TEMPLATES.TEMPLATE_4; 
                    break;

                case "template5":
                    tabPageCtrl = ultraTabPageControl5;
                    tabPageCtrl.Tag = template;
                    m_selectedTemplate = TEMPLATES.TEMPLATE_5;
                    break;

                default: break;
            }
            return tabPageCtrl; 
        }

        /// <summary>
        /// Creates a runtime text box with Times New Roman 14, justified text, no border and no
        /// scroll bars. Focus, mouse and key handlers are wired here. The dirty-tracking handlers
        /// (size, text, location) are left to each caller.
        /// </summary>
        private DRARINIXRichTextBox GetTextBoxCtrl(string name)
        { 
            DRARINIXRichTextBox textBoxCtrl = new DRARINIXRichTextBox(); 
            textBoxCtrl.BorderStyle = BorderStyle.None; 
            textBoxCtrl.DetectUrls = false; 
            textBoxCtrl.Font = new Font("Times New Roman", 14f); 
            // The counter is read after CreateTextBox has incremented it. Boxes made by
            // SetTextBlock or CloneDesignerCtrl take whatever the counter holds at that moment.
            textBoxCtrl.TabIndex = udTBCount; 
            textBoxCtrl.Name = name; 
            textBoxCtrl.ScrollBars = RichTextBoxScrollBars.None; 
            textBoxCtrl.SelectionAlignment = DRARINIXRichTextBox.TextAlign.Justify; 
            // Boxes start at 0.75 zoom. SetTextBoxProperty divides by 0.75 for boxes that hold
            // text.
            textBoxCtrl.ZoomFactor = 0.75f; 

            // Add Events...
            textBoxCtrl.Enter += new System.EventHandler(_Enter); 
            textBoxCtrl.Leave += new System.EventHandler(_Leave); 
            textBoxCtrl.MouseClick += new System.Windows.Forms.MouseEventHandler(ctrl_MouseClick);
            textBoxCtrl.KeyDown += new System.Windows.Forms.KeyEventHandler(textBox_KeyDown); 
            return textBoxCtrl; 
        }

        /// <summary>
        /// Creates a runtime picture box in Zoom mode. Ctrl+V is caught through PreviewKeyDown,
        /// because a picture box gets no key handler of its own here. The size and location dirty
        /// handlers are wired by the callers.
        /// </summary>
        private EsPictureBox GetPictureBoxCtrl(string name) 
        { 
            EsPictureBox pictureBoxCtrl = new EsPictureBox();
            pictureBoxCtrl.BorderStyle = BorderStyle.None; 
            pictureBoxCtrl.Cursor = Cursors.Arrow;
            pictureBoxCtrl.TabIndex = udPBCount; 
            pictureBoxCtrl.Name = name;
            // Zoom matches the "Fit" tool, which InitializeComponent checks by default.
            pictureBoxCtrl.SizeMode = PictureBoxSizeMode.Zoom;
            // With TabStop off, the box is reached only by clicking. ctrl_MouseClick then focuses
            // it so _Enter can show the picture toolbar.
            pictureBoxCtrl.TabStop = false; 

            // Add Events...
            pictureBoxCtrl.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(PictureBox_MouseDoubleClick);
            pictureBoxCtrl.Leave += this._Leave;
            pictureBoxCtrl.Enter += this._Enter;
            pictureBoxCtrl.MouseClick += new System.Windows.Forms.MouseEventHandler(ctrl_MouseClick);
            pictureBoxCtrl.PreviewKeyDown += new PreviewKeyDownEventHandler(ctrl_PreviewKeyDown); 
            return pictureBoxCtrl; 
        }

        /// <summary>
        /// Builds names such as "t1TextBox3" from the template prefix, the box kind and a counter.
        /// These names contain no underscore, as SetTextBlock requires.
        /// </summary>
        private string GetControlName(UTILTIY controlType, int count)
        {
            // Example: with TEMPLATE_5 selected, GetControlName(UTILTIY.TEXTBOX, 3) returns
            // "t5TextBox3".
            string ctrlName = string.Empty;
            string templateController = string.Empty;
            string utilityCtrlName = string.Empty;
            string controlCount = string.Empty; ;
            // A template value outside the enum leaves the prefix empty, giving names such as
            // "TextBox3".
            switch (this.SelectedTemplate)
            {
                case  TEMPLATES.TEMPLATE_1:
                    templateController = "t1";
                    break;
                case TEMPLATES.TEMPLATE_2:
                    templateController = "t2";
                    break;
                case TEMPLATES.TEMPLATE_3:
                    templateController = "t3";
                    break;
                case TEMPLATES.TEMPLATE_4:
                    templateController = "t4";
                    break;
                case TEMPLATES.TEMPLATE_5:
                    templateController = "t5";
                    break;
            }

            if(controlType == UTILTIY.TEXTBOX)
                utilityCtrlName = "TextBox";

            else if(controlType == UTILTIY.PICTUREBOX)
                utilityCtrlName = "PictureBox";

            // The three parts are joined with no separator, so generated names never contain an
            // underscore.
            ctrlName = string.Format("{0}{1}{2}", templateController, utilityCtrlName, count.ToString());
            return ctrlName;
        }

        /// <summary>
        /// Finds or creates the text box named in the saved block, loads its properties, then
        /// attaches the resize helper and the dirty handlers.
        /// </summary>
        private void SetTextBlock(UltraTabPageControl tabPageCtrl, TextBlock textBlock) 
        { 
            if (tabPageCtrl == null)
                return; 

            // A name without an underscore gives index -1, and Remove(-1) throws. Names written by
            // GetTextBlock always contain "_Page".
            int index = textBlock.Name.IndexOf("_");

            string controlName = textBlock.Name.Remove(index); 
            // Controls[name] returns the first control with that name, or null. The cast throws if
            // that control is not a DRARINIXRichTextBox.
            DRARINIXRichTextBox textBox = (DRARINIXRichTextBox)tabPageCtrl.Controls[controlName];
            
            // A box already on the page under that name is reused, and only its properties are
            // overwritten.
            if (textBox == null || !tabPageCtrl.Controls.Contains(textBox)) 
            { 
                textBox = GetTextBoxCtrl(controlName);
                tabPageCtrl.Controls.Add(textBox); 
            }

            SetTextBoxProperty(textBox, textBlock); 

            // Handlers are attached after the properties are loaded, so loading the values does
            // not reach them.
            new EsResizeCtrl(textBox, true, true); 

            //Add Events
            textBox.SizeChanged += new System.EventHandler(control_SizeChanged); 
            textBox.TextChanged += new System.EventHandler(textBox_TextChanged); 
            textBox.LocationChanged += new System.EventHandler(control_LocationChanged); 
        }

        /// <summary>
        /// The picture counterpart of SetTextBlock: find or create the box, load it from the
        /// Border, then attach the helper and the size and location handlers.
        /// </summary>
        private void SetImageBlock(UltraTabPageControl tabPageCtrl, Border imageBorder)
        { 
            if (tabPageCtrl == null)
                return; 

            // The name is cut the same way as in SetTextBlock: everything before the first
            // underscore is the control name.
            int index = imageBorder.Name.IndexOf("_");
            string controlName = imageBorder.Name.Remove(index);
            // The cast throws if the control found under that name is not an EsPictureBox.
            EsPictureBox pictureBox = (EsPictureBox)tabPageCtrl.Controls[controlName];
            
            if (pictureBox == null || !tabPageCtrl.Controls.Contains(pictureBox))
            { 
                pictureBox = GetPictureBoxCtrl(controlName);
                tabPageCtrl.Controls.Add(pictureBox);
            } 
            
            SetPictureBoxProperty(pictureBox, imageBorder);

            // Attached after the box is sized and placed, like the helper in SetTextBlock.
            new EsResizeCtrl(pictureBox, true, true); 

            //Add Events 
            pictureBox.SizeChanged += new System.EventHandler(control_SizeChanged); 
            pictureBox.LocationChanged += new System.EventHandler(control_LocationChanged);
        }

        /// <summary>
        /// Reverses GetTextBlock. It restores text or the placeholder, font, geometry, colour,
        /// wrapping and alignment, each from the saved block.
        /// </summary>
        private void SetTextBoxProperty(DRARINIXRichTextBox editBox, TextBlock textBlock)
        { 
            InlineCollection collection = textBlock.Inlines; 
            float factor = 0.75f;

            if (collection.FirstInline != null)
            {
                // Only the first inline is read, and it must be a Run. GetTextBlock always writes
                // exactly one Run.
                Run inline = (Run)collection.FirstInline; 
                editBox.Text = inline.Text;

                // An empty saved text always gets the placeholder "Click to add text", heading
                // boxes included, although the designer gives those "Click to add title".
                if (editBox.Text == string.Empty)
                {
                    editBox.ShowNullText = true;
                    editBox.NullText = "Click to add text";
                }

                else
                {
                    editBox.ShowNullText = false;
                    // New boxes start at ZoomFactor 0.75 (GetTextBoxCtrl), so a box with text is
                    // restored at 0.75 / 0.75 = 1.0. An empty box keeps 0.75.
                    editBox.ZoomFactor = editBox.ZoomFactor / factor; 
                }
            }

            else
            {
                // A block with no inlines is treated as an empty box.
                editBox.ShowNullText = true;
                editBox.NullText = "Click to add text";
            }

            // The size number is kept, but new Font(family, size, style) uses points, whereas
            // GetFontfromTrueTypeFont built the font in pixels.
            Font font = GetFontfromTrueTypeFont(textBlock);
            // The font is rebuilt from family, size and style alone.
            editBox.Font = new Font(font.FontFamily, font.Size, font.Style); 
            // The (int) casts truncate, so a value that does not come back exact after * 0.75
            // loses the fraction. 100 * 0.75 returns exactly 75.
            editBox.Top = (int)(FixedPage.GetTop(textBlock) * factor);
            editBox.Left = (int)(FixedPage.GetLeft(textBlock) * factor);
            editBox.Width = (int)(textBlock.Width * factor);
            editBox.Height = (int)(textBlock.Height * factor);

            // The saved foreground must be a SolidColorBrush. Any other brush type makes this cast
            // throw.
            System.Windows.Media.SolidColorBrush brsh = (System.Windows.Media.SolidColorBrush)textBlock.Foreground;
            // FromArgb takes alpha first, matching the four channels that GetTextBlock copied.
            editBox.ForeColor = System.Drawing.Color.FromArgb(brsh.Color.A, brsh.Color.R,brsh.Color.G, brsh.Color.B);

            // GetTextBlock always writes Wrap, so pages it saved always load with WordWrap on.
            if (textBlock.TextWrapping == System.Windows.TextWrapping.Wrap)
            {
                editBox.WordWrap = true;
            }

            else
            {
                editBox.WordWrap = false;
            }

            // Any other alignment leaves the Justify that GetTextBoxCtrl set.
            switch (textBlock.TextAlignment)
            {
                case System.Windows.TextAlignment.Left:
                    editBox.SelectionAlignment = DRARINIXRichTextBox.TextAlign.Left;
                    break;
                case System.Windows.TextAlignment.Center:
                    editBox.SelectionAlignment = DRARINIXRichTextBox.TextAlign.Center;
                    break;
                case System.Windows.TextAlignment.Right:
                    editBox.SelectionAlignment = DRARINIXRichTextBox.TextAlign.Right;
                    break;
                case System.Windows.TextAlignment.Justify:
                    editBox.SelectionAlignment = DRARINIXRichTextBox.TextAlign.Justify;
                    break;
            }
        }

        /// <summary>
        /// Reverses GetImageBlock. It reloads the picture from the temp file named in the
        /// ImageDrawing, restores the size mode, then applies the saved geometry.
        /// </summary>
        private void SetPictureBoxProperty(EsPictureBox pictureBox, Border imageBorder)
        {
            System.Windows.Controls.Image image; 
            DrawingImage drawingImage; 
            DrawingGroup drawingGroup; 
            DrawingCollection drawCollection; 
            ImageDrawing imagedrawing;

            // Expects exactly the shape GetImageBlock writes: Border, then Image, then a
            // DrawingImage whose DrawingGroup holds the ImageDrawing first. Any other shape throws
            // on one of these casts.
            image = (System.Windows.Controls.Image)imageBorder.Child; 
            drawingImage = (DrawingImage)image.Source;
            drawingGroup = (DrawingGroup)drawingImage.Drawing;
            drawCollection = drawingGroup.Children;
            imagedrawing = (ImageDrawing)drawCollection[0];

            if (imagedrawing.ImageSource != null) 
            { 
                string imagePath = imagedrawing.ImageSource.ToString();
                if (imagePath.Contains("file:///"))
                {
                    imagePath = imagePath.Remove(0, 8);
                } 
          
                Bitmap pictImage         = new Bitmap(imagePath);
                // The box holds the copy made from pictImage, not the bitmap read from the file.
                Bitmap picture           = new Bitmap(pictImage);
                                pictureBox.Image         = picture;

                // The stretch mode is restored only when there is an image source. Otherwise the
                // box keeps Zoom from GetPictureBoxCtrl.
                switch (image.Stretch)
                { 
                    case System.Windows.Media.Stretch.None: 
                        pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal; 
                        break; 
                    case System.Windows.Media.Stretch.Fill: 
                        pictureBox.SizeMode =System.Windows.Forms.PictureBoxSizeMode.StretchImage; 
                        break; 
                    case System.Windows.Media.Stretch.Uniform: 
                        pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom; 
                        break; 
                } 
            }

            // Saved page units times 0.75, truncated to whole pixels. Example: a saved Top of 160
            // gives 120.
            pictureBox.Top     = (int)(FixedPage.GetTop(imageBorder) * 0.75);
            pictureBox.Left    = (int)(FixedPage.GetLeft(imageBorder) * 0.75);
            pictureBox.Width  = (int)(imageBorder.Width * 0.75);
            pictureBox.Height = (int)(imageBorder.Height * 0.75);
        }

        /// <summary>
        /// Runs on mouse release. It creates a text box or a picture box over the rectangle dragged
        /// between m_startPoint and m_endPoint, ends the active feature through the host, and
        /// repaints so the dotted rectangle disappears.
        /// </summary>
        private void SetUserDefinedControl(object sender)
        {
            UltraTabPageControl tabPageCtrl = sender as UltraTabPageControl;
            if (tabPageCtrl == null || publishingParent == null)
                return;

            // publishingParent must be an EsPublicationCtrl, and its Parent an
            // EsPublicationDocument.
            DragWindowInfo dwi = DocumentUtilities.GetDragWindowSize(m_endPoint, m_startPoint);
            string feature = (publishingParent as EsPublicationCtrl).ActiveFeatureName;
            switch (feature)
            { 
                case "InsertTextBox": 
                    CreateTextBox(tabPageCtrl, dwi, string.Empty); 
                    break; 
                case "InsertPictureBox": 
                    CreatePictureBox(tabPageCtrl, dwi, string.Empty); 
                    break; 
            }

            (publishingParent.Parent as EsPublicationDocument).ResetFeature();
            this.Refresh(); 
        }

        /// <summary>
        /// Gives childCtrl to the first box, in Controls order, whose resize helper has no
        /// ChildControl yet. The break stops after that one assignment.
        /// </summary>
        private void SetChildToPreviousCtrl( UltraTabPageControl tabPageCtrl, Control childCtrl )
        {
             
            ControlCollection ctrls = tabPageCtrl.Controls; 
             
            if ( null != ctrls && ctrls.Count > 0 )
            {
                foreach ( Control ctrl in ctrls )
                {
                     
                    if ( ctrl is EsPictureBox || ctrl is DRARINIXRichTextBox )
                    {
                                             
                        // Boxes with no EsResizeCtrl in Tag are skipped and never take part in the
                        // chain.
                        if ( ctrl.Tag is EsResizeCtrl )
                        {
                              EsResizeCtrl resizeCtrl = ( EsResizeCtrl )ctrl.Tag;
                            if ( resizeCtrl != null && resizeCtrl.ChildControl == null )
                            {
                                resizeCtrl.ChildControl = childCtrl;
                                break;
                            }
                        }
                    }                    
                }
            }
        }

        /// <summary>
        /// Shows only the picture toolbar and loads its tools from the box: the size-mode buttons,
        /// then Clear, the rotate buttons and Paste.
        /// </summary>
        private void SetPictureProperties(EsPictureBox pictureBox)
        {
            if (!this.fontToolbarsManager.Toolbars.Exists("PictureToolbar"))
                return;
         
            // Handlers are detached while the toolbar is synced to the box, so setting Checked
            // here does not reapply styles to the box or mark the page dirty. They are reattached
            // at the end.
            this.fontToolbarsManager.ToolClick -= fontToolbarsManager_ToolClick;
            this.fontToolbarsManager.ToolValueChanged -= fontToolbarsManager_ToolValueChanged;

            UltraToolbar ultraToolbar = fontToolbarsManager.Toolbars["PictureToolbar"];
            if (ultraToolbar == null)
                return;

            // All toolbars are hidden first, so only the picture toolbar remains visible.
            foreach (UltraToolbar toolbar in fontToolbarsManager.Toolbars)
            {
                toolbar.Visible = false;
            }

            ultraToolbar.Visible = true;

            // The panel is sized for the picture toolbar, which differs from the font toolbar's
            // stored size.
            PositionToolbarContainerPanel(pictureToolbarSize);

            // All three mode buttons are cleared before one is checked, so switching between boxes
            // never leaves two checked.
            StateButtonTool normalTool = ultraToolbar.Tools["Normal"] as StateButtonTool;
            normalTool.Checked = false;

            StateButtonTool stretchTool = ultraToolbar.Tools["StretchImage"] as StateButtonTool;
            stretchTool.Checked = false;

            StateButtonTool bestFitTool = ultraToolbar.Tools["Fit"] as StateButtonTool;
            bestFitTool.Checked = false;

            // The AutoSize and CenterImage modes leave all three buttons unchecked.
            switch (pictureBox.SizeMode)
            {
                case PictureBoxSizeMode.Normal:
                    normalTool.Checked = true;
                    break;

                case PictureBoxSizeMode.StretchImage:
                    stretchTool.Checked = true;
                    break;

                case PictureBoxSizeMode.Zoom:
                    bestFitTool.Checked = true;
                    break;
            }

            bool enable = false;
            // _Enter sets focusedPictureBox to the same box just before calling this method.
            if (focusedPictureBox.Image != null)
                enable = true;

            ToolbarUtility.SetToolEnableState(fontToolbarsManager, "Clear", enable);
            ToolbarUtility.SetToolEnableState(fontToolbarsManager, "RotateClockwise", enable);
            ToolbarUtility.SetToolEnableState(fontToolbarsManager, "RotateCounterclockwise", enable);

            // Paste is enabled only when the clipboard holds an image. The text toolbar checks for
            // plain text instead.
            bool containsImage = Clipboard.ContainsImage();
            ToolbarUtility.SetToolEnableState(fontToolbarsManager, "Paste", containsImage);

            this.fontToolbarsManager.ToolClick += fontToolbarsManager_ToolClick;
            this.fontToolbarsManager.ToolValueChanged += fontToolbarsManager_ToolValueChanged;
        }

        /// <summary>
        /// Replaces the box's whole text with the chosen file's contents. An empty file leaves the
        /// text unchanged.
        /// </summary>
        private void ShowInsertTextBrowseDlg(object sender)
        {
            DRARINIXRichTextBox editBox = sender as DRARINIXRichTextBox;
            if (editBox == null)
                return;

            openFileDialog.Filter = "Text Files (*.txt)|*.txt";
            openFileDialog.RestoreDirectory = true;
            openFileDialog.Multiselect = false;
            openFileDialog.Title = "Insert Text";
            openFileDialog.CheckFileExists = true;
            openFileDialog.FileName = string.Empty;
            // The dialog blocks until it is closed. Cancel leaves the box untouched.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string fileName = openFileDialog.FileName;
                StreamReader sr = File.OpenText(fileName);
                if (sr != null)
                {
                    string content = sr.ReadToEnd();
                    if (!string.IsNullOrEmpty(content))
                        editBox.Text = content;
                }
            }
        }

        /// <summary>
        /// Loads the chosen image file into the box, enables the image tools and marks the page
        /// dirty.
        /// </summary>
        private void ShowInsertPictureBrowseDlg(object sender)
        {
            EsPictureBox pictureBox = sender as EsPictureBox;
            if (pictureBox == null)
                return;

            openFileDialog.Filter = "Bitmap Files (*.bmp)|*.bmp|GIF Files (*.gif)|*.gif|JPEG Files (*.jpg;*.jpeg;*.jpe;*.jfif)|*.jpg;*.jpeg;*.jpe;*.jfif|TIFF Files (*.tif;*.tiff)|*.tif;*.tiff|PNG Files (*.png)|*.png";
            openFileDialog.RestoreDirectory = true;
            openFileDialog.Multiselect = false;
            openFileDialog.Title = "Insert Picture";
            openFileDialog.CheckFileExists = true;
            openFileDialog.FileName = string.Empty;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string fileName = openFileDialog.FileName;
                // ImageLocation makes the picture box load the image from this path.
                pictureBox.ImageLocation = fileName;

                ToolbarUtility.SetToolEnableState(fontToolbarsManager, "Clear", true);
                ToolbarUtility.SetToolEnableState(fontToolbarsManager, "RotateClockwise", true);
                ToolbarUtility.SetToolEnableState(fontToolbarsManager, "RotateCounterclockwise", true);

                SetDirty();
            }
        }

        /// <summary>
        /// Creates a text box over a dragged or drop rectangle, chains it to the previous box, adds
        /// it to the page and focuses it so the font toolbar appears.
        /// </summary>
        private void CreateTextBox(UltraTabPageControl tabPageCtrl, DragWindowInfo dwi, string text)
        {
            // Pre-increment makes the first drawn box number 1. GetTextBoxCtrl reads the already
            // incremented count for TabIndex.
            string controlName = GetControlName(UTILTIY.TEXTBOX, ++udTBCount);
            DRARINIXRichTextBox textBox = GetTextBoxCtrl(controlName);
            // The box is inset 4 pixels on each side of the dragged rectangle. Example: a 100x60
            // drag gives a 92x52 box. A drag under 8 pixels wide or tall asks for a zero or
            // negative size.
            textBox.Location = new Point(dwi.TopLeft.X + 4, dwi.TopLeft.Y + 4);
            textBox.Size = new Size(dwi.WindowSize.Width - 8, dwi.WindowSize.Height - 8);
            // The text comes from a dropped text file, or is empty for a drawn box.
            textBox.Text = text;

            textBox.SizeChanged += new System.EventHandler(control_SizeChanged); 
            textBox.TextChanged += new System.EventHandler(textBox_TextChanged); 
            textBox.LocationChanged += new System.EventHandler(control_LocationChanged); 
           
            // This must run before Controls.Add, so the new box is not yet in the collection and
            // cannot become its own child. It links the box as ChildControl of the first box whose
            // resize helper has none, building a chain.
            SetChildToPreviousCtrl(tabPageCtrl, textBox);
            textBox.ZoomFactor = 0.75f;
            // Only the placeholder string is set. Whether it shows is left to the box's
            // ShowNullText.
            textBox.NullText = "Click to add text";
           
            tabPageCtrl.Controls.Add(textBox);

            // The resize helper is attached after the box is on the page.
            new EsResizeCtrl(textBox, true, true);
            // Focusing raises Enter, so _Enter sets focusedRTBox and loads the font toolbar.
            textBox.Focus();
        }

        /// <summary>
        /// Same steps as CreateTextBox for a picture. imagePath is empty for a drawn box and a file
        /// path for a dropped image.
        /// </summary>
        private void CreatePictureBox(UltraTabPageControl tabPageCtrl, DragWindowInfo dwi, string imagePath)
        {
            string controlName = GetControlName(UTILTIY.PICTUREBOX, ++udPBCount);
            EsPictureBox pictureBox = GetPictureBoxCtrl(controlName);
            pictureBox.Location = new Point(dwi.TopLeft.X + 4, dwi.TopLeft.Y + 4);
            pictureBox.Size = new Size(dwi.WindowSize.Width - 8, dwi.WindowSize.Height - 8);
            pictureBox.ImageLocation = imagePath;

            //Add Events 
            pictureBox.SizeChanged += new System.EventHandler(control_SizeChanged); 
            pictureBox.LocationChanged += new System.EventHandler(control_LocationChanged);

            SetChildToPreviousCtrl( tabPageCtrl, pictureBox );
            tabPageCtrl.Controls.Add(pictureBox);
            new EsResizeCtrl(pictureBox, true, true);

            pictureBox.Focus();
        }

        /// <summary>
        /// The clone is taken before deleting, because DeleteDesignerCtrl disposes the original.
        /// </summary>
        private void CutClicked()
        {
            if (focusedRTBox != null)
            {
                clipboardCtrl = CloneDesignerCtrl(focusedRTBox);
                DeleteDesignerCtrl(focusedRTBox);
            }
            else if (focusedPictureBox != null)
            {
                clipboardCtrl = CloneDesignerCtrl(focusedPictureBox);
                DeleteDesignerCtrl(focusedPictureBox);
            }
        }

        /// <summary>
        /// Stores the live box, not a copy. PasteClick clones it at paste time, so edits made
        /// between Copy and Paste are pasted too.
        /// </summary>
        private void CopyClicked()
        {
            if (focusedRTBox != null)
                clipboardCtrl = focusedRTBox;
            else if (focusedPictureBox != null)
                clipboardCtrl = focusedPictureBox;
        }

        /// <summary>
        /// Clones the stored box, places it at the mouse position, gives it a name not yet on the
        /// page and adds it with a resize helper.
        /// </summary>
        private void PasteClick( UltraTabPageControl tabPageCtrl)
        {            
            if (clipboardCtrl != null)
            {
                // ArrayList.Clone copies only the list, not the control. The real copy is made by
                // CloneDesignerCtrl.
                ArrayList selectCtrls = new ArrayList();
                selectCtrls.Add(clipboardCtrl);

                ArrayList clonesCtrls = (ArrayList)selectCtrls.Clone();
                Control pastedControl = CloneDesignerCtrl((Control)clonesCtrls[0]);

                // The mouse's screen position is converted to page coordinates. Both drag points
                // are the same, so the clone keeps its own size and is offset 3 pixels from the
                // pointer.
                Point pt = ( tabPageCtrl ).PointToClient( new Point( Control.MousePosition.X, Control.MousePosition.Y ) );
                DragWindowInfo dwi = DocumentUtilities.GetDragWindowSize( new Point( pt.X, pt.Y ), pt );
                pastedControl.Location = new Point(dwi.TopLeft.X + 3, dwi.TopLeft.Y + 3);
                // "1" is appended until the name is free. Example: "t5TextBox2" becomes
                // "t5TextBox21", then "t5TextBox211" if that is also taken.
                pastedControl.Name = pastedControl.Name + "1";
                while (( tabPageCtrl ).Controls.ContainsKey(pastedControl.Name))
                    pastedControl.Name = pastedControl.Name + "1";
                ( tabPageCtrl ).Controls.Add(pastedControl);
                new EsResizeCtrl(pastedControl, true, true);
                // BringToFront puts the clone on top of any box it overlaps.
                pastedControl.BringToFront();
                pastedControl.Focus();

                this.Refresh();
            }
        }

        /// <summary>
        /// Copies size, style and content into a new box built by GetTextBoxCtrl or
        /// GetPictureBoxCtrl, and wires its dirty handlers. The location is not copied. Any other
        /// control type is returned as is.
        /// </summary>
        private Control CloneDesignerCtrl(Control source)
        {
            if (source is DRARINIXRichTextBox)
            {
                DRARINIXRichTextBox src = (DRARINIXRichTextBox)source;
                DRARINIXRichTextBox textBox = GetTextBoxCtrl(src.Name);
                textBox.Size = src.Size;
                textBox.Font = src.Font;
                textBox.ForeColor = src.ForeColor;
                textBox.Text = src.Text;
                textBox.NullText = src.NullText;
                textBox.ShowNullText = src.ShowNullText;
                textBox.SelectionAlignment = src.SelectionAlignment;
                textBox.ZoomFactor = src.ZoomFactor;
                textBox.SizeChanged += new System.EventHandler(control_SizeChanged);
                textBox.TextChanged += new System.EventHandler(textBox_TextChanged);
                textBox.LocationChanged += new System.EventHandler(control_LocationChanged);
                return textBox;
            }
            else if (source is EsPictureBox)
            {
                EsPictureBox src = (EsPictureBox)source;
                EsPictureBox pictureBox = GetPictureBoxCtrl(src.Name);
                pictureBox.Size = src.Size;
                pictureBox.SizeMode = src.SizeMode;
                if (src.Image != null)
                    pictureBox.Image = new Bitmap(src.Image);
                pictureBox.SizeChanged += new System.EventHandler(control_SizeChanged);
                pictureBox.LocationChanged += new System.EventHandler(control_LocationChanged);
                return pictureBox;
            }
            return source;
        }

        /// <summary>
        /// Deletes whichever box last had focus. The focus fields are not cleared on Leave, so this
        /// works after clicking a menu or toolbar.
        /// </summary>
        private void DeleteClicked()
        {
            if (focusedRTBox != null)
                DeleteDesignerCtrl(focusedRTBox);
            else if (focusedPictureBox != null)
                DeleteDesignerCtrl(focusedPictureBox);
        }

        /// <summary>
        /// Removes a box from the page. It first relinks the chain, then disposes the helper and
        /// the control, and finally focuses the next box in the chain.
        /// </summary>
        private void DeleteDesignerCtrl(Control designerCtrl)
        {
            var selectedTab = templateTabCtrl.SelectedTab;
            if (selectedTab == null)
                return;

            var tabPageCtrl = selectedTab.TabPage;
            if (tabPageCtrl == null)
                return;

            // The chain is repaired while designerCtrl's helper still holds its ChildControl.
            UpdateChildCtrl(tabPageCtrl, designerCtrl);         

            Control childCtrl = null;
            // Tag must be null or an EsResizeCtrl, or this cast throws. The helper is disposed and
            // Tag cleared before the control itself is removed and disposed.
            var resizeCtrl = (EsResizeCtrl)designerCtrl.Tag;
            if (resizeCtrl != null)
            {                
                childCtrl = resizeCtrl.ChildControl;
                resizeCtrl.Dispose();
                designerCtrl.Tag = null;
                resizeCtrl = null;
            }
            
         
            // Removing the control raises the page's ControlRemoved event, which marks the page
            // dirty.
            tabPageCtrl.Controls.Remove(designerCtrl);
            designerCtrl.Dispose();
            designerCtrl = null;

            // Focus moves to the next box in the chain, if any, so its toolbar is shown.
            if (childCtrl != null)
                childCtrl.Focus();

            tabPageCtrl.Refresh();
        }

      
        /// <summary>
        /// Removes designerCtrl from the chain: the box that points to it takes over its
        /// ChildControl. Example: for A to B to C, deleting B leaves A pointing to C.
        /// </summary>
        private void UpdateChildCtrl(UltraTabPageControl tabPageCtrl, Control designerCtrl)
        {
            // Stops at the first box whose helper points to designerCtrl. That box then takes
            // designerCtrl's own ChildControl.
            ControlCollection ctrls = tabPageCtrl.Controls;

            if (null != ctrls && ctrls.Count > 0)
            {
                foreach (Control ctrl in ctrls)
                {
                    if (ctrl is EsPictureBox || ctrl is DRARINIXRichTextBox)
                    {
                        if (ctrl.Tag is EsResizeCtrl)
                        {
                            EsResizeCtrl resizeCtrl = (EsResizeCtrl)ctrl.Tag;
                            if (resizeCtrl != null && resizeCtrl.ChildControl != null && resizeCtrl.ChildControl.Equals(designerCtrl))
                            {
                                EsResizeCtrl delResizeCtrl = (EsResizeCtrl)designerCtrl.Tag;
                                if (resizeCtrl != null)
                                {
                                    var childCtrl = delResizeCtrl.ChildControl;
                                    resizeCtrl.ChildControl = childCtrl;
                                    break;
                                }
                            }
                        }                       
                    } 
                }
            }
        }
        /// <summary>
        /// Pastes into the box that last had focus.
        /// </summary>
        private void PasteClipboardText()
        {
            DataFormats.Format fmt = DataFormats.GetFormat(DataFormats.Text);
            // Only the plain-text clipboard format is pasted, and nothing happens when it is
            // absent. focusedRTBox is set by _Enter before the box receives keys.
            if (focusedRTBox.CanPaste(fmt))
                focusedRTBox.Paste(fmt);
        }

        /// <summary>
        /// Replaces the focused picture box's image with the clipboard image and enables the image
        /// tools. An empty clipboard image changes nothing.
        /// </summary>
        private void PasteClipboardImage()
        {
            Image img = Clipboard.GetImage();
            if (img != null)
            {
                focusedPictureBox.Image = img;

                ToolbarUtility.SetToolEnableState(fontToolbarsManager, "Clear", true);
                ToolbarUtility.SetToolEnableState(fontToolbarsManager, "RotateClockwise", true);
                ToolbarUtility.SetToolEnableState(fontToolbarsManager, "RotateCounterclockwise", true);
            }
        }

        /// <summary>
        /// A left double-click opens the picture file dialog. Other buttons are ignored.
        /// </summary>
        private void PictureBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            ShowInsertPictureBrowseDlg(sender);
        }
          
        /// <summary>
        /// Uses the item text as its key as well.
        /// </summary>
        void addContextMenuItem(string itemText)
        {
            addContextMenuItem(itemText, itemText);
        }

        /// <summary>
        /// The key is kept in Tag. menuItem_Click reads it as a control name for items whose text
        /// contains "Select".
        /// </summary>
        void addContextMenuItem(string itemText, string key)
        {
              IGMenuItem item = new IGMenuItem(itemText, this.menuItem_Click);
            item.Tag = key;
            switch (key)
            {
                case "Paste":
                    // Paste is offered only after Cut or Copy has stored a control.
                    item.Enabled = (this.clipboardCtrl != null);
                    break;
            }
            this.contextMenu.MenuItems.Add(item);
        }

        /// <summary>
        /// Handles every context menu item. It needs a selected tab with a page control.
        /// </summary>
        private void menuItem_Click(object sender, EventArgs e)
        {
            UltraTab selectedTab = templateTabCtrl.SelectedTab;
            if (selectedTab == null)
                return;

            UltraTabPageControl tabPageCtrl = selectedTab.TabPage;
            if (tabPageCtrl == null)
                return;

              IGMenuItem item = sender as IGMenuItem; 
            // Items whose text contains "Select" carry the target control's name in Tag. All other
            // items are dispatched by their text.
            if ( item.Text.Contains( "Select" ) )
            {
                Control ctrl = tabPageCtrl.Controls[item.Tag.ToString()];
                if ( ctrl != null )
                {
                    ctrl.BringToFront();
                    ctrl.Focus();
                    return;
                }
            }
            else
            {
                // The case strings must match the item texts exactly, including capitals.
                switch (item.Text)
                {
                    case "Cut":
                        CutClicked();
                        break;
                    case "Copy":
                        CopyClicked();
                        break;
                    case "Paste":
                        PasteClick(tabPageCtrl);
                        break;
                    case "Delete":
                        DeleteClicked();
                        break;
                }
            }

           
        }

        private void fontToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            // flag is always true. Comparing with it is the same as testing the Checked value.
            // Before the switch, the host's drawing feature is reset on every tool click.
            bool flag = true;

            (publishingParent.Parent as EsPublicationDocument).ResetFeature();
            // The keys are the tool keys created in InitializeComponent. Text tools need
            // focusedRTBox and picture tools need focusedPictureBox.
            switch (e.Tool.Key)
            {
                case "Insert Text": 
                    if (focusedRTBox == null)
                        return;

                    ShowInsertTextBrowseDlg(focusedRTBox);
                    break;

                case "Bold": 
                    if (focusedRTBox == null) 
                        return;

                    StateButtonTool boldTool = (StateButtonTool)e.Tool;
                    bool blnBold = boldTool.Checked;
                    // The state button has already toggled when ToolClick fires, so Checked is the
                    // new state: false removes bold, true adds it.
                    if (blnBold == false) 
                        focusedRTBox.Font = new Font(focusedRTBox.Font, focusedRTBox.Font.Style & ~FontStyle.Bold);
                    else if (blnBold == flag) 
                        focusedRTBox.Font = new Font(focusedRTBox.Font, focusedRTBox.Font.Style | FontStyle.Bold); 
                    break;

                case "Italic": 
                    if (focusedRTBox == null) 
                        return;

                    StateButtonTool italicTool = (StateButtonTool)e.Tool;
                    bool blnItalic = italicTool.Checked;
                    if (blnItalic == false)
                    {
                        // With Monotype Corsiva, turning italic off keeps the italic style on.
                        if (focusedRTBox.Font.Name.ToLower().Equals("monotype corsiva"))
                            focusedRTBox.Font = new Font(focusedRTBox.Font, focusedRTBox.Font.Style | FontStyle.Italic);
                        else
                            focusedRTBox.Font = new Font(focusedRTBox.Font, focusedRTBox.Font.Style & ~FontStyle.Italic);
                    }

                    else if (blnItalic == flag) 
                        focusedRTBox.Font = new Font(focusedRTBox.Font, focusedRTBox.Font.Style | FontStyle.Italic); 
                    break;

                // The four alignment buttons behave as a group, so only the chosen one stays
                // checked.
                case "Align Left": 
                    if (focusedRTBox == null) 
                        return; 
                    focusedRTBox.SelectionAlignment = DRARINIXRichTextBox.TextAlign.Left; 
                    CheckorUnCheckAlignTools(e.Tool.Key); 
                    break;

                case "Align Center": 
                    if (focusedRTBox == null)
                        return; 
                    focusedRTBox.SelectionAlignment = DRARINIXRichTextBox.TextAlign.Center; 
                    CheckorUnCheckAlignTools(e.Tool.Key); 
                    break;

                case "Align Right": 
                    if (focusedRTBox == null) 
                        return; 
                    focusedRTBox.SelectionAlignment = DRARINIXRichTextBox.TextAlign.Right; 
                    CheckorUnCheckAlignTools(e.Tool.Key); 
                    break;

                case "Justify":
                    if (focusedRTBox == null)
                        return;
                    focusedRTBox.SelectionAlignment = DRARINIXRichTextBox.TextAlign.Justify;
                    CheckorUnCheckAlignTools(e.Tool.Key);
                    break;

                case "Insert Picture": 
                    if (focusedPictureBox == null)
                        return;

                    ShowInsertPictureBrowseDlg(focusedPictureBox);
                    break;

                // The three size-mode buttons form a group like the alignment buttons.
                case "Normal": 
                    if (focusedPictureBox == null) 
                        return;

                    focusedPictureBox.SizeMode = PictureBoxSizeMode.Normal; 
                    CheckorUnCheckImageModeTools(e.Tool.Key); 
                    break;

                case "StretchImage": 
                    if (focusedPictureBox == null) 
                        return; focusedPictureBox.SizeMode = PictureBoxSizeMode.StretchImage; 
                    CheckorUnCheckImageModeTools(e.Tool.Key); 
                    break;

                case "Fit": 
                    if (focusedPictureBox == null) 
                        return; 

                    focusedPictureBox.SizeMode = PictureBoxSizeMode.Zoom; 
                    CheckorUnCheckImageModeTools(e.Tool.Key); 
                    break;

                // RotateFlip turns the image in place. Refresh repaints the box with the rotated
                // image.
                case "RotateClockwise": 
                    if (focusedPictureBox == null) 
                        return; 

                    if (focusedPictureBox.Image == null)
                        return; 

                    focusedPictureBox.Image.RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipNone);
                    focusedPictureBox.Refresh();
                    break;

                case "RotateCounterclockwise": 
                    if (focusedPictureBox == null) 
                        return; 

                    if (focusedPictureBox.Image == null) 
                        return;

                    focusedPictureBox.Image.RotateFlip(System.Drawing.RotateFlipType.Rotate270FlipNone);
                    focusedPictureBox.Refresh();
                    break;

                // Text is pasted into a focused text box, otherwise an image into a focused
                // picture box.
                case "Paste": 
                    if (focusedRTBox != null) 
                        PasteClipboardText(); 
                    else if (focusedPictureBox != null) 
                        PasteClipboardImage(); 
                    break;

                // With the image gone, Clear and both rotate tools are disabled until a new image
                // arrives.
                case "Clear": 
                    if (focusedPictureBox == null) 
                        return; 

                    focusedPictureBox.Image = null; 
                    e.Tool.SharedProps.Enabled = false; 
                    ToolbarUtility.SetToolEnableState(fontToolbarsManager, "RotateClockwise", false); 
                    ToolbarUtility.SetToolEnableState(fontToolbarsManager, "RotateCounterclockwise", false); 
                    break; 

                // Deletion also ends up in SetDirty, through ControlRemoved and again here.
                case "Delete": 
                    DeleteClicked(); 
                    break;
            }
            // Only cases that reach the end of the switch mark the page dirty. The early returns
            // for a missing box do not.
            SetDirty();
        }

        /// <summary>
        /// Applies Font, Font Size and Color edits to the focused text box. It needs focusedRTBox,
        /// and returns before touching anything if none is set.
        /// </summary>
        private void fontToolbarsManager_ToolValueChanged(object sender, ToolEventArgs e)
        {
            (publishingParent.Parent as EsPublicationDocument).ResetFeature();
            if (focusedRTBox == null)
                return;
            
            switch (e.Tool.Key)
            {                
                // The new family keeps the box's size and style.
                case "Font":

                    FontListTool fontToolItem = e.Tool as FontListTool;
                    // The Italic state is read from the manager-level tool, which
                    // SetFontProperties keeps in step with the box.
                    StateButtonTool italicTool = (StateButtonTool)this.fontToolbarsManager.Tools["Italic"];
                    bool blnItalic = italicTool.Checked;
                    if (blnItalic == false)
                    {
                        // Choosing Monotype Corsiva while italic is off keeps the style without
                        // italic.
                        if (fontToolItem.Text.ToLower().Equals("monotype corsiva"))
                            focusedRTBox.Font = new Font(fontToolItem.Text, focusedRTBox.Font.Size, focusedRTBox.Font.Style & ~FontStyle.Italic);
                        else
                            focusedRTBox.Font = new Font(fontToolItem.Text, focusedRTBox.Font.Size, focusedRTBox.Font.Style); 
                    }

                    else if (blnItalic == true)
                    {
                        // With italic on, the style is kept as is.
                        focusedRTBox.Font =  new Font(fontToolItem.Text, focusedRTBox.Font.Size, focusedRTBox.Font.Style); 
                    }

                    break;

                case "Font Size":

                    ComboBoxTool comboBoxTool = e.Tool as ComboBoxTool;

                    // The typed size is parsed with the current culture. If it does not parse, or
                    // Font rejects the size (zero or less), the font stays as it was.
                    try
                    {
                        focusedRTBox.Font = new Font(focusedRTBox.Font.Name, float.Parse(comboBoxTool.Text), focusedRTBox.Font.Style);
                    }
                    catch { }

                    break;

                // SelectedColor is applied as the whole box's ForeColor.
                case "Color":
                    PopupColorPickerTool colorTool = e.Tool as PopupColorPickerTool;
                    focusedRTBox.ForeColor = colorTool.SelectedColor;
                    break;
            }

            // Focus goes back to the box after a toolbar value change.
            focusedRTBox.Focus();
            SetDirty();
        }

        /// <summary>
        /// Runs when a box gains focus. It records the box, loads the matching toolbar from it and
        /// enables Delete.
        /// </summary>
        private void _Enter(object sender, EventArgs e)
        {
                // The Delete tool, whose SharedProps enable or disable it on every toolbar that
                // shows it.
                var deleteBtn = fontToolbarsManager.Tools["Delete"] as ButtonTool;

            // At most one of focusedRTBox and focusedPictureBox is set at a time. Entering any
            // other control clears both and disables Delete.
            if (sender is DRARINIX.LorlaLio.DRARINIXRichTextBox)
            {
                focusedPictureBox = null;
                focusedRTBox = sender as DRARINIXRichTextBox;
                if (focusedRTBox != null)
                    SetFontProperties(focusedRTBox);
                deleteBtn.SharedProps.Enabled = true;
            }
            else if (sender is EsPictureBox)
            {
                focusedRTBox = null;
                focusedPictureBox = sender as EsPictureBox;
                if (focusedPictureBox != null)
                    SetPictureProperties(focusedPictureBox);
                deleteBtn.SharedProps.Enabled = true;
            }
            else
            {
                focusedRTBox = null;
                focusedPictureBox = null;
                deleteBtn.SharedProps.Enabled = false;
            }
        }

        /// <summary>
        /// The focused box fields are not cleared here. Cut, Copy and Delete therefore still act on
        /// the last box that had focus.
        /// </summary>
        private void _Leave(object sender, EventArgs e)
        {
             
              // Delete is disabled on every leave. The next _Enter turns it back on for a box.
              ButtonTool deleteBtn = fontToolbarsManager.Tools["Delete"] as ButtonTool;
            deleteBtn.SharedProps.Enabled = false;
             
            InitializeToolbarIfAny();
        }

        /// <summary>
        /// Shows only the font toolbar and loads every tool from the box: family, size, bold,
        /// italic, alignment, colour and Paste.
        /// </summary>
        private void SetFontProperties(DRARINIXRichTextBox richTextBox)
        {
                if (!this.fontToolbarsManager.Toolbars.Exists("FontToolbar"))
                return;

            // Same as in SetPictureProperties: while Font, Font Size, Bold and the other tools are
            // loaded from the box, their change handlers must not run.
            this.fontToolbarsManager.ToolClick -= new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.fontToolbarsManager_ToolClick);
            this.fontToolbarsManager.ToolValueChanged -= new Infragistics.Win.UltraWinToolbars.ToolEventHandler(this.fontToolbarsManager_ToolValueChanged);

                UltraToolbar ultraToolbar = fontToolbarsManager.Toolbars["FontToolbar"];
                if (ultraToolbar == null)
                return;

                foreach (UltraToolbar toolbar in fontToolbarsManager.Toolbars)
                {
                    toolbar.Visible = false;
                }

                ultraToolbar.Visible = true;

                // The panel is sized to the font toolbar stored in the constructor.
                PositionToolbarContainerPanel(fontToolbarSize);
    
              FontListTool fontListTool = ultraToolbar.Tools["Font"] as FontListTool;
              fontListTool.Text = richTextBox.Font.Name;

              ComboBoxTool comboBoxTool = ultraToolbar.Tools["Font Size"] as ComboBoxTool;
              // The size string comes from Font.Size.ToString(). A 14-point box gives "14", index
              // 5.
              comboBoxTool.SelectedIndex = GetFontIndex(richTextBox.Font.Size.ToString());
            
              StateButtonTool boldTool = ultraToolbar.Tools["Bold"] as StateButtonTool;
              boldTool.Checked = richTextBox.Font.Bold;
          
              StateButtonTool italicTool = ultraToolbar.Tools["Italic"] as StateButtonTool;
              italicTool.Checked = richTextBox.Font.Italic;
              
              // All four alignment buttons are cleared before the box's alignment is checked.
              StateButtonTool alignLeftTool = ultraToolbar.Tools["Align Left"] as StateButtonTool;
              alignLeftTool.Checked = false;
              StateButtonTool alignCenterTool = ultraToolbar.Tools["Align Center"] as StateButtonTool;
              alignCenterTool.Checked = false;
              StateButtonTool alignRightTool = ultraToolbar.Tools["Align Right"] as StateButtonTool;
              alignRightTool.Checked = false;
              StateButtonTool justifyTool = ultraToolbar.Tools["Justify"] as StateButtonTool;
              justifyTool.Checked = false;
            
              switch (richTextBox.SelectionAlignment)
              {
                  case DRARINIXRichTextBox.TextAlign.Left:
                        alignLeftTool.Checked = true;
                      break;
                  case DRARINIXRichTextBox.TextAlign.Center:
                        alignCenterTool.Checked = true;
                      break;
                  case DRARINIXRichTextBox.TextAlign.Right:
                        alignRightTool.Checked = true;
                      break;
                  case DRARINIXRichTextBox.TextAlign.Justify:
                        justifyTool.Checked = true;
                      break;
              }


              PopupColorPickerTool textColorTool = ultraToolbar.Tools["Color"] as PopupColorPickerTool;
              textColorTool.SelectedColor = richTextBox.ForeColor;

                // Checked once, on entry. The clipboard can change later without updating the
                // tool.
                bool containsDocument = Clipboard.ContainsText(TextDataFormat.Text);
            ToolbarUtility.SetToolEnableState(fontToolbarsManager, "Paste", containsDocument);

            this.fontToolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.fontToolbarsManager_ToolClick);
            this.fontToolbarsManager.ToolValueChanged += new Infragistics.Win.UltraWinToolbars.ToolEventHandler(this.fontToolbarsManager_ToolValueChanged);
        }

        /// <summary>
        /// The panel is the toolbar size plus 15 wide and plus 1 high, centred horizontally in
        /// m_toolbarPanelContainer. Example: for a 600-wide container and a 400-wide toolbar, the
        /// panel is 415 wide at x = 300 - 207 = 93.
        /// </summary>
        private void PositionToolbarContainerPanel(Size toolbarSize)
        {          
            int containerWidth = toolbarSize.Width + 15;
            int containerHeight = toolbarSize.Height + 1;
            toolbarContainerPanel.Width = containerWidth;
            toolbarContainerPanel.Height = containerHeight;

            int xPosition = m_toolbarPanelContainer.Width / 2 - toolbarContainerPanel.Width / 2;
            // y is the outer panel's own Location.Y within its parent, not 0 inside it.
            int yPosition = m_toolbarPanelContainer.Location.Y;

            toolbarContainerPanel.Visible = true;
            toolbarContainerPanel.Show();
            toolbarContainerPanel.Location = new Point(xPosition, yPosition);
            toolbarContainerPanel.Width = containerWidth;
            toolbarContainerPanel.Height = containerHeight;            
            // BringToFront keeps the toolbar panel above the other controls in the outer panel.
            toolbarContainerPanel.BringToFront();
        }

        /// <summary>
        /// Maps a size string to its index in the Font Size list. The order must match the value
        /// list built in InitializeComponent, 8 through 72. Any size not in the list, such as "13"
        /// or "10.5", returns 0, which is 8.
        /// </summary>
        private int GetFontIndex(string sSize)
        {
            int iFontSize = 0;
            
            // The match is on the exact string form of the size, so "14" matches but "14.5" does
            // not.
            switch (sSize)
            {
                case "8":
                    iFontSize = 0;
                    break;

                case "9":
                    iFontSize = 1;
                    break;

                case "10":
                    iFontSize = 2;
                    break;

                case "11":
                    iFontSize = 3;
                    break;

                case "12":
                    iFontSize = 4;
                    break;

                case "14":
                    iFontSize = 5;
                    break;

                case "16":
                    iFontSize = 6;
                    break;

                case "18":
                    iFontSize = 7;
                    break;

                case "20":
                    iFontSize = 8;
                    break;

                case "22":
                    iFontSize = 9;
                    break;

                case "24":
                    iFontSize = 10;
                    break;

                case "26":
                    iFontSize = 11;
                    break;

                case "28":
                    iFontSize = 12;
                    break;

                case "36":
                    iFontSize = 13;
                    break;

                case "48":
                    iFontSize = 14;
                    break;

                case "72":
                    iFontSize = 15;
                    break;
            }

            return iFontSize;
        }

        /// <summary>
        /// Leaves exactly one tool of the group checked, the one whose key matches toolkey.
        /// </summary>
        private void CheckorUnCheckTools(string[] toolKeys, string toolkey)
        {
            // Each key is looked up in the manager's Tools, so all keys passed in must exist
            // there.
            foreach (string key in toolKeys)
            {
                ToolBase alignleftTool = fontToolbarsManager.Tools[key];

                if (alignleftTool.Key.Equals(toolkey))
                    ToolbarUtility.SetToolCheckState(fontToolbarsManager, alignleftTool, true);
                else
                    ToolbarUtility.SetToolCheckState(fontToolbarsManager, alignleftTool, false);
            }
        }

        /// <summary>
        /// The four alignment keys, in toolbar order.
        /// </summary>
        private void CheckorUnCheckAlignTools(string toolkey)
        {
            string[] alignTools; 
            alignTools = new string[]{ "Align Left", "Align Center", "Align Right", "Justify" }; 
            CheckorUnCheckTools(alignTools, toolkey);
        }

        /// <summary>
        /// The three size-mode keys: "Normal" (Actual Size), "StretchImage" (Stretch) and "Fit"
        /// (Best Fit).
        /// </summary>
        private void CheckorUnCheckImageModeTools(string toolkey)
        {
            string[] imageTools; 
            imageTools = new string[]{ "Normal", "StretchImage", "Fit" }; 
            CheckorUnCheckTools(imageTools, toolkey);
        }

        /// <summary>
        /// Builds a pixel-unit font from a saved TextBlock's family, size, weight and style.
        /// SetTextBoxProperty then uses only its family, size number and style.
        /// </summary>
        private Font GetFontfromTrueTypeFont( TextBlock textBlock )
        {
            string fontName = this.Font.FontFamily.Name;
            // The block's font family source is tried as a font file path. If loading it fails for
            // any reason, the catch keeps this control's own font family name.
            string fontPath = textBlock.FontFamily.Source;
            // WPF FontSize is a double, and it is narrowed to float for System.Drawing.Font.
            float fontSize = ( float )textBlock.FontSize;

               PrivateFontCollection privateFontCollection = new PrivateFontCollection();

            try
            {
                privateFontCollection.AddFontFile( fontPath );
                System.Drawing.FontFamily[] fontFamily = privateFontCollection.Families;
                fontName = fontFamily[0].Name;
            }
            catch
            {
            }

              Font  font = null;
            // Only an exact Bold weight and an exact Italic style are recognised. Other weights
            // give Regular, and Oblique is ignored.
            if ( textBlock.FontWeight.ToString() == "Bold" )
            {
                font = new Font( fontName, fontSize,  FontStyle.Bold , GraphicsUnit.Pixel );
            }
            else
            {
                font = new Font( fontName, fontSize,  FontStyle.Regular, GraphicsUnit.Pixel );
            }

            if ( textBlock.FontStyle.ToString() == "Italic" )
            {
                // Italic is added to the style already chosen, so a bold italic block gives Bold |
                // Italic.
                font = new Font( font.FontFamily.Name, fontSize, FontStyle.Italic | font.Style, GraphicsUnit.Pixel );
            }
            return font;
        }

        #endregion

        #region Events

        /// <summary>
        /// Draws the dotted drag rectangle on every paint while a box-drawing feature is active.
        /// Other features draw nothing.
        /// </summary>
        private void templateTabCtrl_Paint(object sender, PaintEventArgs e)
        {
            if ( null == publishingParent )
                return;

            string feature = ( publishingParent as EsPublicationCtrl ).ActiveFeatureName;
            switch ( feature )
            {
                case "InsertTextBox":
                case "InsertPictureBox":
                    Graphics g = e.Graphics;
                    System.Drawing.Pen pen = new System.Drawing.Pen( System.Drawing.Brushes.Black, 1f );
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                    // Uses the same two points that SetUserDefinedControl uses, so the drawn
                    // rectangle is the one the box is built from.
                    DragWindowInfo window = DocumentUtilities.GetDragWindowSize( m_endPoint, m_startPoint );
                    Rectangle rec = new Rectangle( window.TopLeft.X, window.TopLeft.Y, window.WindowSize.Width, window.WindowSize.Height );
                    g.DrawRectangle( pen, rec );
                     
                  break;
                    default:
                  break;
            }
        }

        /// <summary>
        /// Starts a drag rectangle while a feature is active. Otherwise it focuses the page that
        /// was clicked.
        /// </summary>
        private void templateTabCtrl_MouseDown(object sender, MouseEventArgs e)
        {
            if (PublishingParent == null)
                return;

            // Any non-null feature name starts a drag rectangle, but only "InsertTextBox" and
            // "InsertPictureBox" create a box on release.
            if (e.Button == MouseButtons.Left && (PublishingParent as EsPublicationCtrl).ActiveFeatureName != null)
            {
                m_startPoint = e.Location;
                m_endPoint = m_startPoint;
                this.Focus();
                Refresh();                
            }
            else
            {
                // A click on empty page area focuses the page. The box that had focus then runs
                // _Leave and the toolbars are hidden.
                UltraTabPageControl tab = sender as UltraTabPageControl;
                if (tab != null)
                    tab.Focus();
            }
        }

        /// <summary>
        /// Moving with the left button held extends the rectangle.
        /// </summary>
        private void templateTabCtrl_MouseMove(object sender, MouseEventArgs e)
        {
            if (PublishingParent == null)
                return;

            if (e.Button == MouseButtons.Left &&  (PublishingParent as EsPublicationCtrl).ActiveFeatureName != null)
            {
                m_endPoint =e.Location;
                // Each move repaints so that the dotted rectangle follows the mouse.
                Refresh();
            }
        }

        /// <summary>
        /// The sender may be a page or the tab control. SetUserDefinedControl ignores anything that
        /// is not a page.
        /// </summary>
        private void templateTabCtrl_MouseUp(object sender, MouseEventArgs e)
        {
            if (PublishingParent == null)
                return;

            if (e.Button == MouseButtons.Left && (PublishingParent as EsPublicationCtrl).ActiveFeatureName != null)
            {
                // A click without movement creates nothing and leaves the feature active.
                if ( m_startPoint.Equals( m_endPoint ) )
                    return;

                SetUserDefinedControl(sender);
                // The points are reset to the origin after a box is created.
                m_startPoint = m_endPoint = new Point(0, 0);
            }
        }

        /// <summary>
        /// A right click empties the context menu. A left click on a picture box gives it focus.
        /// </summary>
        private void ctrl_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.contextMenu.MenuItems.Clear();
            }

            else if (e.Button == MouseButtons.Left)
            {
                // The picture box is focused explicitly so that _Enter can run and show the
                // picture toolbar.
                if (sender is EsPictureBox)
                    (sender as EsPictureBox).Focus();
            }
        }

        /// <summary>
        /// Wired to picture boxes only, by GetPictureBoxCtrl and the designer. Text boxes use
        /// textBox_KeyDown.
        /// </summary>
        private void ctrl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Ctrl+V in a picture box pastes an image. In a text box it pastes plain text.
            if (e.Control && e.KeyCode == Keys.V)
            {
                if (sender is DRARINIXRichTextBox)
                    PasteClipboardText();
                else if (sender is EsPictureBox)
                    PasteClipboardImage();
            }
        }

        /// <summary>
        /// Wired to every text box.
        /// </summary>
        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+V pastes plain text only. Handled is set so the key goes no further.
            if (e.Control && e.KeyCode == Keys.V)
            {
                PasteClipboardText();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Creates one box per dropped file, stepping each new box 50 pixels down and right.
        /// Example: a drop at page point (100,100) spans (100,100) to (350,500), and the next file
        /// starts at (150,150).
        /// </summary>
        private void templateTabCtrl_DragDrop(object sender, DragEventArgs e)
        {
            // Each file is tried as an image first. If loading it throws, the file is accepted as
            // text only with a ".txt" extension, in any case. Files that fail both ways are
            // skipped.
            string[] fileList = (string[])e.Data.GetData(DataFormats.FileDrop);
            UltraTabPageControl tabPageCtrl = sender as UltraTabPageControl;
            if (tabPageCtrl == null)
                return;

            int x = 0;
            int y = 0;

            // DragEnter admits only file drops, so GetData returns the array of dropped paths
            // here.
            foreach (string path in fileList)
            {
                try
                {
                    // Image.FromFile throws for a file it cannot read as an image. That sends text
                    // files to the catch block below.
                    Image image = Image.FromFile(path);                    
                    if (image != null)
                    {
                        // Drop coordinates are screen coordinates, so they are converted to the
                        // page. Each new box is placed 50 pixels right of and below the previous
                        // one, with the far corner 250 right and 400 below the drop point.
                        Point pt = (tabPageCtrl).PointToClient(new Point(e.X + x, e.Y + y));
                        DragWindowInfo dwi = DocumentUtilities.GetDragWindowSize(new Point(pt.X + 250, pt.Y + 400), pt);
                        x += 50;
                        y += 50;
                        CreatePictureBox(tabPageCtrl, dwi, path);
                    }  
                }

                catch
                {
                    try
                    {
                        string extn = Path.GetExtension(path);
                        if (extn.ToLower().Equals(".txt"))
                        {
                            StreamReader sr = File.OpenText(@path);
                            if (sr != null)
                            {
                                string content = sr.ReadToEnd();
                                if (!string.IsNullOrEmpty(content))
                                {
                                    Point pt = (tabPageCtrl).PointToClient(new Point(e.X + x, e.Y + y));
                                    DragWindowInfo dwi = DocumentUtilities.GetDragWindowSize(new Point(pt.X + 250, pt.Y + 400), pt);
                                    x += 50;
                                    y += 50;
                                    CreateTextBox(tabPageCtrl, dwi, content);
                                }
                            }
                        }
                    }

                    catch
                    {
                        continue;
                    }
                }
            }

            this.Refresh();
        }

        /// <summary>
        /// Sets the drop effect: None without the file-drop format, All with it.
        /// </summary>
        private void templateTabCtrl_DragEnter(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            // The drop is allowed only when the data offers the file-drop format itself, not by
            // conversion.
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
            {
                e.Effect = DragDropEffects.All;
            }
        }

        /// <summary>
        /// The single place ModifyControl is raised. With no subscriber it does nothing.
        /// </summary>
        private void SetDirty()
        {
            if (ModifyControl != null)
            {
                ModifyControl();
            }
        }

        /// <summary>
        /// Text edits mark the page dirty.
        /// </summary>
        private void textBox_TextChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        /// <summary>
        /// Resizing a box marks the page dirty.
        /// </summary>
        private void control_SizeChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        /// <summary>
        /// Moving a box marks the page dirty.
        /// </summary>
        private void control_LocationChanged(object sender, EventArgs e)
        {
            SetDirty();
        }

        /// <summary>
        /// Wired to each page's ControlAdded and ControlRemoved. Adding, pasting, dropping,
        /// deleting and clearing therefore all mark the page dirty.
        /// </summary>
        private void tabPageCtrl_CtrlAddedorRemoved(object sender, ControlEventArgs e)
        {
            SetDirty();
        }

        #endregion

        #region Variable Declaration

        /// <summary>
        /// Template 5 is the starting layout until SelectedTemplate or SetFixedPageContent changes
        /// it.
        /// </summary>
        private TEMPLATES m_selectedTemplate = TEMPLATES.TEMPLATE_5; 
        /// <summary>
        /// Path of the last temp PNG written by GetImageBlock. ClearTempPath returns it.
        /// </summary>
        private string tempImagePath = string.Empty; 
        /// <summary>
        /// Text boxes created by CreateTextBox since construction. It is only ever incremented, and
        /// the number goes into generated names.
        /// </summary>
        int udTBCount;
        /// <summary>
        /// The same count for picture boxes made by CreatePictureBox.
        /// </summary>
        int udPBCount;
        /// <summary>
        /// Drag start, in the coordinates of the control that raised MouseDown.
        /// </summary>
        private Point m_startPoint = new Point();
        /// <summary>
        /// Drag end, updated on each mouse move. Equal to the start for a click without movement.
        /// </summary>
        private Point m_endPoint = new Point();
        /// <summary>
        /// Outer panel returned by GetFontToolbarManager. It holds toolbarContainerPanel.
        /// </summary>
        private Panel m_toolbarPanelContainer;
        /// <summary>
        /// Text box that last took focus. Null while a picture box or another control has focus.
        /// </summary>
        private DRARINIXRichTextBox focusedRTBox;
        /// <summary>
        /// Picture box that last took focus. Null while a text box or another control has focus.
        /// </summary>
        private EsPictureBox focusedPictureBox;
        /// <summary>
        /// Backing field of PageIndex.
        /// </summary>
        private int m_pageIndex;
        /// <summary>
        /// Font toolbar size read in the constructor.
        /// </summary>
        private Size fontToolbarSize;
        /// <summary>
        /// Picture toolbar size read in the constructor.
        /// </summary>
        private Size pictureToolbarSize;
        /// <summary>
        /// Menu whose items menuItem_Click handles.
        /// </summary>
        private IGContextMenu contextMenu;
        /// <summary>
        /// Backing field of PublishingParent.
        /// </summary>
        private Control publishingParent;
        /// <summary>
        /// Box stored by Cut or Copy. PasteClick clones it.
        /// </summary>
        private Control clipboardCtrl;

        /// <summary>
        /// Container that owns designer components such as fontToolbarsManager. Dispose disposes
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel modelPaperPanel;
        private System.Windows.Forms.Panel designPanel;
        private DRARINIX.LorlaLio.DRARINIXLabel shadowLabel;
        /// <summary>
        /// Tab control with one page per template. Its tab keys drive both saving and loading.
        /// </summary>
        private DRARINIX.LorlaLio.DRARINIXTabControl templateTabCtrl;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        /// <summary>
        /// Owns both toolbars and every tool. Its ToolClick and ToolValueChanged handlers are
        /// detached while tools are loaded from a box.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager fontToolbarsManager;
        /// <summary>
        /// Panel the toolbars dock in, moved into m_toolbarPanelContainer by the constructor.
        /// </summary>
        private System.Windows.Forms.Panel toolbarContainerPanel;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _toolbarContainerPanel_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _toolbarContainerPanel_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _toolbarContainerPanel_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _toolbarContainerPanel_Toolbars_Dock_Area_Bottom;
        private DRARINIX.LorlaLio.DRARINIXRichTextBox t1DescriptionTextBox;
        private DRARINIX.LorlaLio.DRARINIXRichTextBox t2DescriptionTextBox;
        private DRARINIX.LorlaLio.DRARINIXRichTextBox t1HeadingTextBox;
        private DRARINIX.LorlaLio.DRARINIXRichTextBox t2HeadingTextBox;
        private DRARINIX.LorlaLio.DRARINIXRichTextBox t3HeadingTextBox;
        private DRARINIX.LorlaLio.DRARINIXRichTextBox t3DescriptionTextBox;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private DRARINIX.LorlaLio.DRARINIXRichTextBox t4DescriptionTextBox;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
        /// <summary>
        /// Template 1's picture box, with a background image from resources and Zoom mode.
        /// </summary>
        private EsPictureBox t1PictureBox;
        private EsPictureBox t2PictureBox;

        #endregion

        /// <summary>
        /// Disposing components also disposes fontToolbarsManager, which was created with that
        /// container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each page is 612x792 pixels, which is 816x1056 in saved page units (/ 0.75). Tab keys
        /// and tool keys set here are matched by string throughout this class.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EsPresentationCtrl));
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("FontToolbar");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Insert Text");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Paste");
            Infragistics.Win.UltraWinToolbars.FontListTool fontListTool1 = new Infragistics.Win.UltraWinToolbars.FontListTool("Font");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool1 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("Font Size");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Bold", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Italic", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Align Left", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool4 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Align Center", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool5 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Align Right", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool6 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Justify", "");
            Infragistics.Win.UltraWinToolbars.PopupColorPickerTool popupColorPickerTool2 = new Infragistics.Win.UltraWinToolbars.PopupColorPickerTool("Color");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("PictureToolbar");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Insert Picture");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Paste");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool7 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Normal", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool8 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("StretchImage", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool9 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Fit", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RotateClockwise");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RotateCounterclockwise");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Clear");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.FontListTool fontListTool2 = new Infragistics.Win.UltraWinToolbars.FontListTool("Font");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool2 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("Font Size");
            Infragistics.Win.ValueList valueList1 = new Infragistics.Win.ValueList(0);
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem8 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem9 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem10 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem11 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem12 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem13 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem14 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem15 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem16 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool10 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Bold", "");
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool11 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Italic", "");
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupColorPickerTool popupColorPickerTool1 = new Infragistics.Win.UltraWinToolbars.PopupColorPickerTool("Color");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool12 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Align Left", "");
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool13 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Align Center", "");
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool14 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Align Right", "");
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool15 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Justify", "");
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Insert Picture");
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Insert Text");
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool16 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Normal", "");
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool17 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("StretchImage", "");
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool18 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Fit", "");
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Clear");
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RotateClockwise");
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Paste");
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RotateCounterclockwise");
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.t1PictureBox = new DRARINIX.Documents.EsPictureBox();
            this.toolbarContainerPanel = new System.Windows.Forms.Panel();
            this._toolbarContainerPanel_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.fontToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._toolbarContainerPanel_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._toolbarContainerPanel_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._toolbarContainerPanel_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.t1HeadingTextBox = new DRARINIX.LorlaLio.DRARINIXRichTextBox();
            this.t1DescriptionTextBox = new DRARINIX.LorlaLio.DRARINIXRichTextBox();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.t2PictureBox = new DRARINIX.Documents.EsPictureBox();
            this.t2HeadingTextBox = new DRARINIX.LorlaLio.DRARINIXRichTextBox();
            this.t2DescriptionTextBox = new DRARINIX.LorlaLio.DRARINIXRichTextBox();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.t3HeadingTextBox = new DRARINIX.LorlaLio.DRARINIXRichTextBox();
            this.t3DescriptionTextBox = new DRARINIX.LorlaLio.DRARINIXRichTextBox();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.t4DescriptionTextBox = new DRARINIX.LorlaLio.DRARINIXRichTextBox();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.modelPaperPanel = new System.Windows.Forms.Panel();
            this.designPanel = new System.Windows.Forms.Panel();
            this.templateTabCtrl = new DRARINIX.LorlaLio.DRARINIXTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.shadowLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.t1PictureBox)).BeginInit();
            this.toolbarContainerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fontToolbarsManager)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.t2PictureBox)).BeginInit();
            this.ultraTabPageControl3.SuspendLayout();
            this.ultraTabPageControl4.SuspendLayout();
            this.modelPaperPanel.SuspendLayout();
            this.designPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.templateTabCtrl)).BeginInit();
            this.templateTabCtrl.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.AllowDrop = true;
            this.ultraTabPageControl1.Controls.Add(this.t1PictureBox);
            this.ultraTabPageControl1.Controls.Add(this.toolbarContainerPanel);
            this.ultraTabPageControl1.Controls.Add(this.t1HeadingTextBox);
            this.ultraTabPageControl1.Controls.Add(this.t1DescriptionTextBox);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(612, 792);
            this.ultraTabPageControl1.Paint += new System.Windows.Forms.PaintEventHandler(this.templateTabCtrl_Paint);
            this.ultraTabPageControl1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.templateTabCtrl_MouseMove);
            this.ultraTabPageControl1.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.tabPageCtrl_CtrlAddedorRemoved);
            this.ultraTabPageControl1.DragDrop += new System.Windows.Forms.DragEventHandler(this.templateTabCtrl_DragDrop);
            this.ultraTabPageControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.templateTabCtrl_MouseDown);
            this.ultraTabPageControl1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.templateTabCtrl_MouseUp);
            this.ultraTabPageControl1.DragEnter += new System.Windows.Forms.DragEventHandler(this.templateTabCtrl_DragEnter);
            this.ultraTabPageControl1.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.tabPageCtrl_CtrlAddedorRemoved);
            // 
            // t1PictureBox
            // 
            this.t1PictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("t1PictureBox.BackgroundImage")));
            this.t1PictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.t1PictureBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.t1PictureBox.Location = new System.Drawing.Point(75, 120);
            this.t1PictureBox.Name = "t1PictureBox";
            this.t1PictureBox.Size = new System.Drawing.Size(462, 292);
            this.t1PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.t1PictureBox.TabIndex = 11;
            this.t1PictureBox.TabStop = false;
            this.t1PictureBox.LocationChanged += new System.EventHandler(this.control_LocationChanged);
            this.t1PictureBox.Enter += new System.EventHandler(this._Enter);
            this.t1PictureBox.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.ctrl_PreviewKeyDown);
            this.t1PictureBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PictureBox_MouseDoubleClick);
            this.t1PictureBox.Leave += new System.EventHandler(this._Leave);
            this.t1PictureBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ctrl_MouseClick);
            this.t1PictureBox.SizeChanged += new System.EventHandler(this.control_SizeChanged);
            // 
            // toolbarContainerPanel
            // 
            this.toolbarContainerPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.toolbarContainerPanel.Controls.Add(this._toolbarContainerPanel_Toolbars_Dock_Area_Left);
            this.toolbarContainerPanel.Controls.Add(this._toolbarContainerPanel_Toolbars_Dock_Area_Right);
            this.toolbarContainerPanel.Controls.Add(this._toolbarContainerPanel_Toolbars_Dock_Area_Top);
            this.toolbarContainerPanel.Controls.Add(this._toolbarContainerPanel_Toolbars_Dock_Area_Bottom);
            this.toolbarContainerPanel.Location = new System.Drawing.Point(4, 13);
            this.toolbarContainerPanel.Name = "toolbarContainerPanel";
            this.toolbarContainerPanel.Size = new System.Drawing.Size(605, 29);
            this.toolbarContainerPanel.TabIndex = 3;
            this.toolbarContainerPanel.Visible = false;
            // 
            // _toolbarContainerPanel_Toolbars_Dock_Area_Left
            // 
            this._toolbarContainerPanel_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._toolbarContainerPanel_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.WhiteSmoke;
            this._toolbarContainerPanel_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._toolbarContainerPanel_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._toolbarContainerPanel_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 68);
            this._toolbarContainerPanel_Toolbars_Dock_Area_Left.Name = "_toolbarContainerPanel_Toolbars_Dock_Area_Left";
            this._toolbarContainerPanel_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 0);
            this._toolbarContainerPanel_Toolbars_Dock_Area_Left.ToolbarsManager = this.fontToolbarsManager;
            // 
            // fontToolbarsManager
            // 
            appearance11.BackColor = System.Drawing.Color.White;
            appearance11.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.fontToolbarsManager.Appearance = appearance11;
            this.fontToolbarsManager.DesignerFlags = 0;
            appearance15.BackColor = System.Drawing.Color.Transparent;
            appearance15.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            this.fontToolbarsManager.DockAreaAppearance = appearance15;
            this.fontToolbarsManager.DockWithinContainer = this.toolbarContainerPanel;
            this.fontToolbarsManager.ImageSizeSmall = new System.Drawing.Size(24, 24);
            this.fontToolbarsManager.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fontToolbarsManager.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.fontToolbarsManager.ShowFullMenusDelay = 500;
            this.fontToolbarsManager.ShowQuickCustomizeButton = false;
            this.fontToolbarsManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.None;
            ultraToolbar1.Text = "FontToolbar";
            buttonTool1.InstanceProps.IsFirstInGroup = true;
            fontListTool1.InstanceProps.IsFirstInGroup = true;
            fontListTool1.InstanceProps.Width = 159;
            comboBoxTool1.InstanceProps.IsFirstInGroup = true;
            comboBoxTool1.InstanceProps.Width = 55;
            stateButtonTool1.InstanceProps.IsFirstInGroup = true;
            stateButtonTool3.InstanceProps.IsFirstInGroup = true;
            popupColorPickerTool2.InstanceProps.IsFirstInGroup = true;
            buttonTool3.InstanceProps.IsFirstInGroup = true;
            ultraToolbar1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            fontListTool1,
            comboBoxTool1,
            stateButtonTool1,
            stateButtonTool2,
            stateButtonTool3,
            stateButtonTool4,
            stateButtonTool5,
            stateButtonTool6,
            popupColorPickerTool2,
            buttonTool3});
            ultraToolbar2.DockedColumn = 0;
            ultraToolbar2.DockedRow = 1;
            ultraToolbar2.Text = "PictureToolbar";
            stateButtonTool7.InstanceProps.IsFirstInGroup = true;
            stateButtonTool9.Checked = true;
            buttonTool6.InstanceProps.IsFirstInGroup = true;
            buttonTool8.InstanceProps.IsFirstInGroup = true;
            buttonTool9.InstanceProps.IsFirstInGroup = true;
            ultraToolbar2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool4,
            buttonTool5,
            stateButtonTool7,
            stateButtonTool8,
            stateButtonTool9,
            buttonTool6,
            buttonTool7,
            buttonTool8,
            buttonTool9});
            this.fontToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1,
            ultraToolbar2});
            this.fontToolbarsManager.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.fontToolbarsManager.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            this.fontToolbarsManager.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            this.fontToolbarsManager.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            this.fontToolbarsManager.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            this.fontToolbarsManager.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            appearance12.BorderColor = System.Drawing.Color.Transparent;
            this.fontToolbarsManager.ToolbarSettings.Appearance = appearance12;
            this.fontToolbarsManager.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.False;
            this.fontToolbarsManager.ToolbarSettings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.None;
            appearance13.BackColor = System.Drawing.Color.Silver;
            appearance13.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.WindowsVista;
            this.fontToolbarsManager.ToolbarSettings.HotTrackAppearance = appearance13;
            this.fontToolbarsManager.ToolbarSettings.ToolSpacing = 3;
            this.fontToolbarsManager.ToolbarSettings.UseLargeImages = Infragistics.Win.DefaultableBoolean.False;
            fontListTool2.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            fontListTool2.SharedProps.Caption = "Font";
            comboBoxTool2.SharedProps.Caption = "Font Size";
            comboBoxTool2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            valueListItem1.DataValue = "ValueListItem0";
            valueListItem1.DisplayText = "8";
            valueListItem2.DataValue = "ValueListItem7";
            valueListItem2.DisplayText = "9";
            valueListItem3.DataValue = "ValueListItem1";
            valueListItem3.DisplayText = "10";
            valueListItem4.DataValue = "ValueListItem8";
            valueListItem4.DisplayText = "11";
            valueListItem5.DataValue = "ValueListItem2";
            valueListItem5.DisplayText = "12";
            valueListItem6.DataValue = "ValueListItem3";
            valueListItem6.DisplayText = "14";
            valueListItem7.DataValue = "ValueListItem11";
            valueListItem7.DisplayText = "16";
            valueListItem8.DataValue = "ValueListItem4";
            valueListItem8.DisplayText = "18";
            valueListItem9.DataValue = "ValueListItem9";
            valueListItem9.DisplayText = "20";
            valueListItem10.DataValue = "ValueListItem10";
            valueListItem10.DisplayText = "22";
            valueListItem11.DataValue = "ValueListItem5";
            valueListItem11.DisplayText = "24";
            valueListItem12.DataValue = "ValueListItem6";
            valueListItem12.DisplayText = "26";
            valueListItem13.DataValue = "ValueListItem12";
            valueListItem13.DisplayText = "28";
            valueListItem14.DataValue = "ValueListItem13";
            valueListItem14.DisplayText = "36";
            valueListItem15.DataValue = "ValueListItem14";
            valueListItem15.DisplayText = "48";
            valueListItem16.DataValue = "ValueListItem15";
            valueListItem16.DisplayText = "72";
            valueList1.ValueListItems.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3,
            valueListItem4,
            valueListItem5,
            valueListItem6,
            valueListItem7,
            valueListItem8,
            valueListItem9,
            valueListItem10,
            valueListItem11,
            valueListItem12,
            valueListItem13,
            valueListItem14,
            valueListItem15,
            valueListItem16});
            comboBoxTool2.ValueList = valueList1;
            appearance14.Image = ((object)(resources.GetObject("appearance5.Image")));
            stateButtonTool10.SharedProps.AppearancesSmall.Appearance = appearance14;
            stateButtonTool10.SharedProps.Caption = "Bold";
            stateButtonTool10.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlB;
            appearance16.Image = ((object)(resources.GetObject("appearance6.Image")));
            stateButtonTool11.SharedProps.AppearancesSmall.Appearance = appearance16;
            stateButtonTool11.SharedProps.Caption = "Italic";
            stateButtonTool11.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlI;
            popupColorPickerTool1.ReplaceableColor = System.Drawing.Color.Blue;
            popupColorPickerTool1.SelectedColor = System.Drawing.Color.Black;
            appearance17.Image = ((object)(resources.GetObject("appearance7.Image")));
            popupColorPickerTool1.SharedProps.AppearancesSmall.Appearance = appearance17;
            popupColorPickerTool1.SharedProps.Caption = "Color";
            appearance18.Image = ((object)(resources.GetObject("appearance8.Image")));
            stateButtonTool12.SharedProps.AppearancesSmall.Appearance = appearance18;
            stateButtonTool12.SharedProps.Caption = "Align Left";
            stateButtonTool12.SharedProps.Shortcut = System.Windows.Forms.Shortcut.AltLeftArrow;
            appearance19.Image = ((object)(resources.GetObject("appearance9.Image")));
            stateButtonTool13.SharedProps.AppearancesSmall.Appearance = appearance19;
            stateButtonTool13.SharedProps.Caption = "Align Center";
            stateButtonTool13.SharedProps.Shortcut = System.Windows.Forms.Shortcut.AltDownArrow;
            appearance20.Image = ((object)(resources.GetObject("appearance10.Image")));
            stateButtonTool14.SharedProps.AppearancesSmall.Appearance = appearance20;
            stateButtonTool14.SharedProps.Caption = "Align Right";
            stateButtonTool14.SharedProps.Shortcut = System.Windows.Forms.Shortcut.AltRightArrow;
            appearance21.Image = ((object)(resources.GetObject("appearance11.Image")));
            stateButtonTool15.SharedProps.AppearancesSmall.Appearance = appearance21;
            stateButtonTool15.SharedProps.Caption = "Justify";
            stateButtonTool15.SharedProps.Shortcut = System.Windows.Forms.Shortcut.AltUpArrow;
            appearance22.Image = ((object)(resources.GetObject("appearance12.Image")));
            buttonTool10.SharedProps.AppearancesSmall.Appearance = appearance22;
            buttonTool10.SharedProps.Caption = "Insert Picture from File";
            buttonTool10.SharedProps.Shortcut = System.Windows.Forms.Shortcut.Ins;
            appearance23.Image = ((object)(resources.GetObject("appearance13.Image")));
            buttonTool11.SharedProps.AppearancesSmall.Appearance = appearance23;
            buttonTool11.SharedProps.Caption = "Delete";
            buttonTool11.SharedProps.Enabled = false;
            appearance24.Image = ((object)(resources.GetObject("appearance14.Image")));
            buttonTool12.SharedProps.AppearancesSmall.Appearance = appearance24;
            buttonTool12.SharedProps.Caption = "Insert Text from File";
            buttonTool12.SharedProps.Shortcut = System.Windows.Forms.Shortcut.Ins;
            appearance25.Image = ((object)(resources.GetObject("appearance15.Image")));
            stateButtonTool16.SharedProps.AppearancesSmall.Appearance = appearance25;
            stateButtonTool16.SharedProps.Caption = "Actual Size";
            stateButtonTool16.SharedProps.Shortcut = System.Windows.Forms.Shortcut.AltLeftArrow;
            appearance26.Image = ((object)(resources.GetObject("appearance16.Image")));
            stateButtonTool17.SharedProps.AppearancesSmall.Appearance = appearance26;
            stateButtonTool17.SharedProps.Caption = "Stretch";
            stateButtonTool17.SharedProps.Shortcut = System.Windows.Forms.Shortcut.AltLeftArrow;
            stateButtonTool18.Checked = true;
            appearance27.Image = ((object)(resources.GetObject("appearance17.Image")));
            stateButtonTool18.SharedProps.AppearancesSmall.Appearance = appearance27;
            stateButtonTool18.SharedProps.Caption = "Best Fit";
            stateButtonTool18.SharedProps.Shortcut = System.Windows.Forms.Shortcut.AltLeftArrow;
            appearance28.Image = ((object)(resources.GetObject("appearance18.Image")));
            buttonTool13.SharedProps.AppearancesSmall.Appearance = appearance28;
            buttonTool13.SharedProps.Caption = "Clear Image";
            buttonTool13.SharedProps.Enabled = false;
            appearance29.Image = ((object)(resources.GetObject("appearance19.Image")));
            buttonTool14.SharedProps.AppearancesSmall.Appearance = appearance29;
            buttonTool14.SharedProps.Caption = "Rotate Clockwise";
            appearance30.Image = ((object)(resources.GetObject("appearance20.Image")));
            buttonTool15.SharedProps.AppearancesSmall.Appearance = appearance30;
            buttonTool15.SharedProps.Caption = "Paste";
            buttonTool15.SharedProps.Enabled = false;
            appearance31.Image = ((object)(resources.GetObject("appearance21.Image")));
            buttonTool16.SharedProps.AppearancesSmall.Appearance = appearance31;
            buttonTool16.SharedProps.Caption = "Rotate Counterclockwise";
            this.fontToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            fontListTool2,
            comboBoxTool2,
            stateButtonTool10,
            stateButtonTool11,
            popupColorPickerTool1,
            stateButtonTool12,
            stateButtonTool13,
            stateButtonTool14,
            stateButtonTool15,
            buttonTool10,
            buttonTool11,
            buttonTool12,
            stateButtonTool16,
            stateButtonTool17,
            stateButtonTool18,
            buttonTool13,
            buttonTool14,
            buttonTool15,
            buttonTool16});
            this.fontToolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.fontToolbarsManager_ToolClick);
            this.fontToolbarsManager.ToolValueChanged += new Infragistics.Win.UltraWinToolbars.ToolEventHandler(this.fontToolbarsManager_ToolValueChanged);
            // 
            // _toolbarContainerPanel_Toolbars_Dock_Area_Right
            // 
            this._toolbarContainerPanel_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._toolbarContainerPanel_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.WhiteSmoke;
            this._toolbarContainerPanel_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._toolbarContainerPanel_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._toolbarContainerPanel_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(605, 68);
            this._toolbarContainerPanel_Toolbars_Dock_Area_Right.Name = "_toolbarContainerPanel_Toolbars_Dock_Area_Right";
            this._toolbarContainerPanel_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 0);
            this._toolbarContainerPanel_Toolbars_Dock_Area_Right.ToolbarsManager = this.fontToolbarsManager;
            // 
            // _toolbarContainerPanel_Toolbars_Dock_Area_Top
            // 
            this._toolbarContainerPanel_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._toolbarContainerPanel_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.WhiteSmoke;
            this._toolbarContainerPanel_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._toolbarContainerPanel_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._toolbarContainerPanel_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._toolbarContainerPanel_Toolbars_Dock_Area_Top.Name = "_toolbarContainerPanel_Toolbars_Dock_Area_Top";
            this._toolbarContainerPanel_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(605, 68);
            this._toolbarContainerPanel_Toolbars_Dock_Area_Top.ToolbarsManager = this.fontToolbarsManager;
            // 
            // _toolbarContainerPanel_Toolbars_Dock_Area_Bottom
            // 
            this._toolbarContainerPanel_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._toolbarContainerPanel_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.WhiteSmoke;
            this._toolbarContainerPanel_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._toolbarContainerPanel_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._toolbarContainerPanel_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 29);
            this._toolbarContainerPanel_Toolbars_Dock_Area_Bottom.Name = "_toolbarContainerPanel_Toolbars_Dock_Area_Bottom";
            this._toolbarContainerPanel_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(605, 0);
            this._toolbarContainerPanel_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.fontToolbarsManager;
            // 
            // t1HeadingTextBox
            // 
            this.t1HeadingTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.t1HeadingTextBox.DetectUrls = false;
            this.t1HeadingTextBox.Font = new System.Drawing.Font("Times New Roman", 22F, System.Drawing.FontStyle.Bold);
            this.t1HeadingTextBox.Location = new System.Drawing.Point(75, 75);
            this.t1HeadingTextBox.Name = "t1HeadingTextBox";
            this.t1HeadingTextBox.NullText = "Click to add title";
            this.t1HeadingTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.t1HeadingTextBox.SelectionAlignment = DRARINIX.LorlaLio.DRARINIXRichTextBox.TextAlign.Justify;
            this.t1HeadingTextBox.Size = new System.Drawing.Size(462, 30);
            this.t1HeadingTextBox.TabIndex = 10;
            this.t1HeadingTextBox.Text = "Click to add title";
            this.t1HeadingTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            this.t1HeadingTextBox.SizeChanged += new System.EventHandler(this.control_SizeChanged);
            this.t1HeadingTextBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ctrl_MouseClick);
            this.t1HeadingTextBox.Enter += new System.EventHandler(this._Enter);
            this.t1HeadingTextBox.Leave += new System.EventHandler(this._Leave);
            this.t1HeadingTextBox.LocationChanged += new System.EventHandler(this.control_LocationChanged);
            this.t1HeadingTextBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // t1DescriptionTextBox
            // 
            this.t1DescriptionTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.t1DescriptionTextBox.DetectUrls = false;
            this.t1DescriptionTextBox.Font = new System.Drawing.Font("Times New Roman", 14F);
            this.t1DescriptionTextBox.Location = new System.Drawing.Point(75, 425);
            this.t1DescriptionTextBox.Name = "t1DescriptionTextBox";
            this.t1DescriptionTextBox.NullText = "Click to add text";
            this.t1DescriptionTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.t1DescriptionTextBox.SelectionAlignment = DRARINIX.LorlaLio.DRARINIXRichTextBox.TextAlign.Left;
            this.t1DescriptionTextBox.Size = new System.Drawing.Size(462, 292);
            this.t1DescriptionTextBox.TabIndex = 4;
            this.t1DescriptionTextBox.Text = "Click to add text";
            this.t1DescriptionTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            this.t1DescriptionTextBox.SizeChanged += new System.EventHandler(this.control_SizeChanged);
            this.t1DescriptionTextBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ctrl_MouseClick);
            this.t1DescriptionTextBox.Enter += new System.EventHandler(this._Enter);
            this.t1DescriptionTextBox.Leave += new System.EventHandler(this._Leave);
            this.t1DescriptionTextBox.LocationChanged += new System.EventHandler(this.control_LocationChanged);
            this.t1DescriptionTextBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.AllowDrop = true;
            this.ultraTabPageControl2.Controls.Add(this.t2PictureBox);
            this.ultraTabPageControl2.Controls.Add(this.t2HeadingTextBox);
            this.ultraTabPageControl2.Controls.Add(this.t2DescriptionTextBox);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(612, 792);
            this.ultraTabPageControl2.Paint += new System.Windows.Forms.PaintEventHandler(this.templateTabCtrl_Paint);
            this.ultraTabPageControl2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.templateTabCtrl_MouseMove);
            this.ultraTabPageControl2.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.tabPageCtrl_CtrlAddedorRemoved);
            this.ultraTabPageControl2.DragDrop += new System.Windows.Forms.DragEventHandler(this.templateTabCtrl_DragDrop);
            this.ultraTabPageControl2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.templateTabCtrl_MouseDown);
            this.ultraTabPageControl2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.templateTabCtrl_MouseUp);
            this.ultraTabPageControl2.DragEnter += new System.Windows.Forms.DragEventHandler(this.templateTabCtrl_DragEnter);
            this.ultraTabPageControl2.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.tabPageCtrl_CtrlAddedorRemoved);
            // 
            // t2PictureBox
            // 
            this.t2PictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("t2PictureBox.BackgroundImage")));
            this.t2PictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.t2PictureBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.t2PictureBox.Location = new System.Drawing.Point(75, 425);
            this.t2PictureBox.Name = "t2PictureBox";
            this.t2PictureBox.Size = new System.Drawing.Size(462, 292);
            this.t2PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.t2PictureBox.TabIndex = 12;
            this.t2PictureBox.TabStop = false;
            this.t2PictureBox.LocationChanged += new System.EventHandler(this.control_LocationChanged);
            this.t2PictureBox.Enter += new System.EventHandler(this._Enter);
            this.t2PictureBox.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.ctrl_PreviewKeyDown);
            this.t2PictureBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PictureBox_MouseDoubleClick);
            this.t2PictureBox.Leave += new System.EventHandler(this._Leave);
            this.t2PictureBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ctrl_MouseClick);
            this.t2PictureBox.SizeChanged += new System.EventHandler(this.control_SizeChanged);
            // 
            // t2HeadingTextBox
            // 
            this.t2HeadingTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.t2HeadingTextBox.DetectUrls = false;
            this.t2HeadingTextBox.Font = new System.Drawing.Font("Times New Roman", 22F, System.Drawing.FontStyle.Bold);
            this.t2HeadingTextBox.Location = new System.Drawing.Point(75, 75);
            this.t2HeadingTextBox.Name = "t2HeadingTextBox";
            this.t2HeadingTextBox.NullText = "Click to add title";
            this.t2HeadingTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.t2HeadingTextBox.SelectionAlignment = DRARINIX.LorlaLio.DRARINIXRichTextBox.TextAlign.Justify;
            this.t2HeadingTextBox.Size = new System.Drawing.Size(462, 30);
            this.t2HeadingTextBox.TabIndex = 11;
            this.t2HeadingTextBox.Text = "Click to add title";
            this.t2HeadingTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            this.t2HeadingTextBox.SizeChanged += new System.EventHandler(this.control_SizeChanged);
            this.t2HeadingTextBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ctrl_MouseClick);
            this.t2HeadingTextBox.Enter += new System.EventHandler(this._Enter);
            this.t2HeadingTextBox.Leave += new System.EventHandler(this._Leave);
            this.t2HeadingTextBox.LocationChanged += new System.EventHandler(this.control_LocationChanged);
            this.t2HeadingTextBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // t2DescriptionTextBox
            // 
            this.t2DescriptionTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.t2DescriptionTextBox.DetectUrls = false;
            this.t2DescriptionTextBox.Font = new System.Drawing.Font("Times New Roman", 14F);
            this.t2DescriptionTextBox.Location = new System.Drawing.Point(75, 120);
            this.t2DescriptionTextBox.Name = "t2DescriptionTextBox";
            this.t2DescriptionTextBox.NullText = "Click to add text";
            this.t2DescriptionTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.t2DescriptionTextBox.SelectionAlignment = DRARINIX.LorlaLio.DRARINIXRichTextBox.TextAlign.Justify;
            this.t2DescriptionTextBox.Size = new System.Drawing.Size(462, 292);
            this.t2DescriptionTextBox.TabIndex = 8;
            this.t2DescriptionTextBox.Text = "Click to add text";
            this.t2DescriptionTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            this.t2DescriptionTextBox.SizeChanged += new System.EventHandler(this.control_SizeChanged);
            this.t2DescriptionTextBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ctrl_MouseClick);
            this.t2DescriptionTextBox.Enter += new System.EventHandler(this._Enter);
            this.t2DescriptionTextBox.Leave += new System.EventHandler(this._Leave);
            this.t2DescriptionTextBox.LocationChanged += new System.EventHandler(this.control_LocationChanged);
            this.t2DescriptionTextBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.AllowDrop = true;
            this.ultraTabPageControl3.Controls.Add(this.t3HeadingTextBox);
            this.ultraTabPageControl3.Controls.Add(this.t3DescriptionTextBox);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(612, 792);
            this.ultraTabPageControl3.Paint += new System.Windows.Forms.PaintEventHandler(this.templateTabCtrl_Paint);
            this.ultraTabPageControl3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.templateTabCtrl_MouseMove);
            this.ultraTabPageControl3.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.tabPageCtrl_CtrlAddedorRemoved);
            this.ultraTabPageControl3.DragDrop += new System.Windows.Forms.DragEventHandler(this.templateTabCtrl_DragDrop);
            this.ultraTabPageControl3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.templateTabCtrl_MouseDown);
            this.ultraTabPageControl3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.templateTabCtrl_MouseUp);
            this.ultraTabPageControl3.DragEnter += new System.Windows.Forms.DragEventHandler(this.templateTabCtrl_DragEnter);
            this.ultraTabPageControl3.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.tabPageCtrl_CtrlAddedorRemoved);
            // 
            // t3HeadingTextBox
            // 
            this.t3HeadingTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.t3HeadingTextBox.DetectUrls = false;
            this.t3HeadingTextBox.Font = new System.Drawing.Font("Times New Roman", 22F, System.Drawing.FontStyle.Bold);
            this.t3HeadingTextBox.Location = new System.Drawing.Point(75, 75);
            this.t3HeadingTextBox.Name = "t3HeadingTextBox";
            this.t3HeadingTextBox.NullText = "Click to add title";
            this.t3HeadingTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.t3HeadingTextBox.SelectionAlignment = DRARINIX.LorlaLio.DRARINIXRichTextBox.TextAlign.Justify;
            this.t3HeadingTextBox.Size = new System.Drawing.Size(462, 30);
            this.t3HeadingTextBox.TabIndex = 12;
            this.t3HeadingTextBox.Text = "Click to add title";
            this.t3HeadingTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            this.t3HeadingTextBox.SizeChanged += new System.EventHandler(this.control_SizeChanged);
            this.t3HeadingTextBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ctrl_MouseClick);
            this.t3HeadingTextBox.Enter += new System.EventHandler(this._Enter);
            this.t3HeadingTextBox.Leave += new System.EventHandler(this._Leave);
            this.t3HeadingTextBox.LocationChanged += new System.EventHandler(this.control_LocationChanged);
            this.t3HeadingTextBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // t3DescriptionTextBox
            // 
            this.t3DescriptionTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.t3DescriptionTextBox.DetectUrls = false;
            this.t3DescriptionTextBox.Font = new System.Drawing.Font("Times New Roman", 14F);
            this.t3DescriptionTextBox.Location = new System.Drawing.Point(75, 120);
            this.t3DescriptionTextBox.Name = "t3DescriptionTextBox";
            this.t3DescriptionTextBox.NullText = "Click to add text";
            this.t3DescriptionTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.t3DescriptionTextBox.SelectionAlignment = DRARINIX.LorlaLio.DRARINIXRichTextBox.TextAlign.Justify;
            this.t3DescriptionTextBox.Size = new System.Drawing.Size(462, 597);
            this.t3DescriptionTextBox.TabIndex = 9;
            this.t3DescriptionTextBox.Text = "Click to add text";
            this.t3DescriptionTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            this.t3DescriptionTextBox.SizeChanged += new System.EventHandler(this.control_SizeChanged);
            this.t3DescriptionTextBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ctrl_MouseClick);
            this.t3DescriptionTextBox.Enter += new System.EventHandler(this._Enter);
            this.t3DescriptionTextBox.Leave += new System.EventHandler(this._Leave);
            this.t3DescriptionTextBox.LocationChanged += new System.EventHandler(this.control_LocationChanged);
            this.t3DescriptionTextBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.AllowDrop = true;
            this.ultraTabPageControl4.Controls.Add(this.t4DescriptionTextBox);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(612, 792);
            this.ultraTabPageControl4.Paint += new System.Windows.Forms.PaintEventHandler(this.templateTabCtrl_Paint);
            this.ultraTabPageControl4.MouseMove += new System.Windows.Forms.MouseEventHandler(this.templateTabCtrl_MouseMove);
            this.ultraTabPageControl4.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.tabPageCtrl_CtrlAddedorRemoved);
            this.ultraTabPageControl4.DragDrop += new System.Windows.Forms.DragEventHandler(this.templateTabCtrl_DragDrop);
            this.ultraTabPageControl4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.templateTabCtrl_MouseDown);
            this.ultraTabPageControl4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.templateTabCtrl_MouseUp);
            this.ultraTabPageControl4.DragEnter += new System.Windows.Forms.DragEventHandler(this.templateTabCtrl_DragEnter);
            this.ultraTabPageControl4.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.tabPageCtrl_CtrlAddedorRemoved);
            // 
            // t4DescriptionTextBox
            // 
            this.t4DescriptionTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.t4DescriptionTextBox.DetectUrls = false;
            this.t4DescriptionTextBox.Font = new System.Drawing.Font("Times New Roman", 14F);
            this.t4DescriptionTextBox.Location = new System.Drawing.Point(75, 75);
            this.t4DescriptionTextBox.Name = "t4DescriptionTextBox";
            this.t4DescriptionTextBox.NullText = "Click to add text";
 
            this.t4DescriptionTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.t4DescriptionTextBox.SelectionAlignment = DRARINIX.LorlaLio.DRARINIXRichTextBox.TextAlign.Justify;
            this.t4DescriptionTextBox.Size = new System.Drawing.Size(462, 642);
            this.t4DescriptionTextBox.TabIndex = 10;
            this.t4DescriptionTextBox.Text = "Click to add text";
            this.t4DescriptionTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            this.t4DescriptionTextBox.SizeChanged += new System.EventHandler(this.control_SizeChanged);
            this.t4DescriptionTextBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ctrl_MouseClick);
            this.t4DescriptionTextBox.Enter += new System.EventHandler(this._Enter);
            this.t4DescriptionTextBox.Leave += new System.EventHandler(this._Leave);
            this.t4DescriptionTextBox.LocationChanged += new System.EventHandler(this.control_LocationChanged);
            this.t4DescriptionTextBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.AllowDrop = true;
            this.ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            this.ultraTabPageControl5.Size = new System.Drawing.Size(612, 792);
            this.ultraTabPageControl5.Paint += new System.Windows.Forms.PaintEventHandler(this.templateTabCtrl_Paint);
            this.ultraTabPageControl5.MouseMove += new System.Windows.Forms.MouseEventHandler(this.templateTabCtrl_MouseMove);
            this.ultraTabPageControl5.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.tabPageCtrl_CtrlAddedorRemoved);
            this.ultraTabPageControl5.DragDrop += new System.Windows.Forms.DragEventHandler(this.templateTabCtrl_DragDrop);
            this.ultraTabPageControl5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.templateTabCtrl_MouseDown);
            this.ultraTabPageControl5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.templateTabCtrl_MouseUp);
            this.ultraTabPageControl5.DragEnter += new System.Windows.Forms.DragEventHandler(this.templateTabCtrl_DragEnter);
            this.ultraTabPageControl5.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.tabPageCtrl_CtrlAddedorRemoved);
            // 
            // modelPaperPanel
            // 
            this.modelPaperPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.modelPaperPanel.BackColor = System.Drawing.Color.Transparent;
            this.modelPaperPanel.Controls.Add(this.designPanel);
            this.modelPaperPanel.Controls.Add(this.shadowLabel);
            this.modelPaperPanel.Location = new System.Drawing.Point(0, 0);
            this.modelPaperPanel.Name = "modelPaperPanel";
            this.modelPaperPanel.Size = new System.Drawing.Size(619, 799);
            this.modelPaperPanel.TabIndex = 3;
            // 
            // designPanel
            // 
            this.designPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.designPanel.BackColor = System.Drawing.Color.White;
            this.designPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.designPanel.Controls.Add(this.templateTabCtrl);
            this.designPanel.Location = new System.Drawing.Point(0, 0);
            this.designPanel.Name = "designPanel";
            this.designPanel.Size = new System.Drawing.Size(614, 794);
            this.designPanel.TabIndex = 1;
            // 
            // templateTabCtrl
            // 
            this.templateTabCtrl.AllowDrop = true;
            this.templateTabCtrl.Controls.Add(this.ultraTabSharedControlsPage1);
            this.templateTabCtrl.Controls.Add(this.ultraTabPageControl1);
            this.templateTabCtrl.Controls.Add(this.ultraTabPageControl2);
            this.templateTabCtrl.Controls.Add(this.ultraTabPageControl3);
            this.templateTabCtrl.Controls.Add(this.ultraTabPageControl4);
            this.templateTabCtrl.Controls.Add(this.ultraTabPageControl5);
            this.templateTabCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.templateTabCtrl.Location = new System.Drawing.Point(0, 0);
            this.templateTabCtrl.Name = "templateTabCtrl";
            this.templateTabCtrl.NavigationStyle = Infragistics.Win.UltraWinTabControl.NavigationStyle.None;
            this.templateTabCtrl.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.templateTabCtrl.Size = new System.Drawing.Size(612, 792);
            this.templateTabCtrl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Office2010Ribbon;
            this.templateTabCtrl.TabIndex = 0;
            ultraTab2.Key = "template1";
            ultraTab2.TabPage = this.ultraTabPageControl1;
            ultraTab3.Key = "template2";
            ultraTab3.TabPage = this.ultraTabPageControl2;
            ultraTab4.Key = "template3";
            ultraTab4.TabPage = this.ultraTabPageControl3;
            ultraTab5.Key = "template4";
            ultraTab5.TabPage = this.ultraTabPageControl4;
            ultraTab6.Key = "template5";
            ultraTab6.TabPage = this.ultraTabPageControl5;
            this.templateTabCtrl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5,
            ultraTab6});
            this.templateTabCtrl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.templateTabCtrl_MouseUp);
            this.templateTabCtrl.Paint += new System.Windows.Forms.PaintEventHandler(this.templateTabCtrl_Paint);
            this.templateTabCtrl.DragDrop += new System.Windows.Forms.DragEventHandler(this.templateTabCtrl_DragDrop);
            this.templateTabCtrl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.templateTabCtrl_MouseMove);
            this.templateTabCtrl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.templateTabCtrl_MouseDown);
            this.templateTabCtrl.DragEnter += new System.Windows.Forms.DragEventHandler(this.templateTabCtrl_DragEnter);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(612, 792);
            // 
            // shadowLabel
            // 
            this.shadowLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance32.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(159)))), ((int)(((byte)(159)))));
            this.shadowLabel.Appearance = appearance32;
            this.shadowLabel.Location = new System.Drawing.Point(5, 5);
            this.shadowLabel.Name = "shadowLabel";
            this.shadowLabel.Size = new System.Drawing.Size(614, 794);
            this.shadowLabel.TabIndex = 0;
            // 
            // EsPresentationCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.modelPaperPanel);
            this.Name = "EsPresentationCtrl";
            this.Size = new System.Drawing.Size(619, 799);
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.t1PictureBox)).EndInit();
            this.toolbarContainerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fontToolbarsManager)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.t2PictureBox)).EndInit();
            this.ultraTabPageControl3.ResumeLayout(false);
            this.ultraTabPageControl4.ResumeLayout(false);
            this.modelPaperPanel.ResumeLayout(false);
            this.designPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.templateTabCtrl)).EndInit();
            this.templateTabCtrl.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
