using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using DRARINIX.EnSuiteUIUtility;
using Infragistics.Win.UltraWinToolbars;

namespace DRARINIX.Documents
{
    /// <summary>
    /// The image document: a picture (a snapshot, a chart or an image file) shown in an
    /// ImageControl, where the ribbon's markup tools draw lines, rectangles, ellipses, clouds and
    /// text, select and move them, or crop the picture. Save As writes the picture with its markups.
    /// </summary>
    public class ImageDocument : FormatDocumentBase, IDocument, IFormatDocument
    {
        /// <summary>The ribbon's Draw tools: one at a time is in use.</summary>
        private static readonly string[] DrawTools = { "Line", "Rectangle", "Rounded Rectangle", "Ellipse", "Cloud", "Text", "Select", "Crop" };
        private ImageControl imageControl;

        public ImageDocument(string sourceFileName, DOCUMENTSTATE docState)
            : base(sourceFileName, docState)
        {
            imageControl = new ImageControl();
            imageControl.Dock = DockStyle.Fill;
            Controls.Add(imageControl);
            ClientSize = new Size(800, 600);
            Name = "ImageDocument";
            // The picture is copied so that the file stays free while the document is open.
            using (Image image = Image.FromFile(sourceFileName))
                imageControl.Image = new Bitmap(image);
            // The pen colour picker reports its colour as a value change, the other tools as clicks.
            Load += delegate
            {
                if (MainApplication == null)
                    return;
                MainApplication.ApplicationMenu.ToolClick += ApplicationMenu_ToolClick;
                MainApplication.ApplicationMenu.ToolValueChanged += ApplicationMenu_ToolValueChanged;
            };
            // The picture's tool ends with it: its button no longer shows checked (unchecked as the
            // picture closes, before the document made active next shows its own).
            FormClosing += delegate
            {
                if (MainApplication != null && imageControl.ActiveFeature != null)
                    ToolbarUtility.SetToolCheckState(MainApplication.ApplicationMenu, imageControl.ActiveFeature, false);
            };
            FormClosed += delegate
            {
                imageControl.EndFeature();
                if (MainApplication == null)
                    return;
                MainApplication.ApplicationMenu.ToolClick -= ApplicationMenu_ToolClick;
                MainApplication.ApplicationMenu.ToolValueChanged -= ApplicationMenu_ToolValueChanged;
            };
        }

        public ImageControl ImageControl
        {
            get { return imageControl; }
        }

        public short GetDocumentType()
        {
            return DOCUMENTTYPE.IMAGE;
        }

        public string GetIcon()
        {
            string iconPath = Application.StartupPath + "\\Images\\ImageDoc.ico";
            return File.Exists(iconPath) ? iconPath : null;
        }

        /// <summary>Writes the picture with its markups, in the format of the file's extension.</summary>
        public bool SaveAs(ref string SelectedFile, string SelVersion, string SelectedFileterText)
        {
            if (SelectedFile == null)
                return false;
            ImageFormat format;
            switch (Path.GetExtension(SelectedFile).ToLower())
            {
                case ".jpg":
                case ".jpeg": format = ImageFormat.Jpeg; break;
                case ".png": format = ImageFormat.Png; break;
                case ".gif": format = ImageFormat.Gif; break;
                case ".tif":
                case ".tiff": format = ImageFormat.Tiff; break;
                default: format = ImageFormat.Bmp; break;
            }
            using (Bitmap bitmap = imageControl.GetMarkedUpImage())
                bitmap.Save(SelectedFile, format);
            DocumentState = DOCUMENTSTATE.NORMAL;
            return true;
        }

        /// <summary>
        /// Made active, the picture shows its own tool, pen width and arrow heads on the ribbon's
        /// Draw and Pen buttons, which all pictures share.
        /// </summary>
        protected override void SetDocumentProperties()
        {
            if (MainApplication == null)
                return;
            foreach (string key in DrawTools)
                ToolbarUtility.SetToolCheckState(MainApplication.ApplicationMenu, key, key == imageControl.ActiveFeature);
            foreach (string key in new[] { "1", "2", "3", "4", "5", "None", "SingleHead", "DoubleHead" })
                ToolbarUtility.SetToolCheckState(MainApplication.ApplicationMenu, key,
                    key == imageControl.BrushWidth.ToString() || key == ((MarkUpBase.ARROWTYPE)imageControl.ArrowType).ToString());
        }

        public void UpdateDocumentTools()
        {
        }

        /// <summary>
        /// Runs a ribbon tool on the picture: a markup tool ("Line", "Rectangle", "Rounded
        /// Rectangle", "Ellipse", "Cloud", "Text", "Select", "Crop"; unchecking it ends it), a pen
        /// width "1".."5", an arrow style "None", "SingleHead", "DoubleHead", "MarkUp PenColor",
        /// "Delete", "Edit Text", "Undo" or "Redo".
        /// </summary>
        public void ProcessTool(ToolBase tool)
        {
            string key = tool.Key;
            switch (key)
            {
                case "Line":
                case "Rectangle":
                case "Rounded Rectangle":
                case "Ellipse":
                case "Cloud":
                case "Text":
                case "Select":
                case "Crop":
                    StateButtonTool stateTool = tool as StateButtonTool;
                    if (stateTool != null && !stateTool.Checked)
                        imageControl.EndFeature();
                    else
                    {
                        // The tool started ends the one in use: only its button stays checked.
                        if (stateTool != null)
                            foreach (string other in DrawTools)
                                if (other != key)
                                    ToolbarUtility.SetToolCheckState(stateTool.ToolbarsManager, other, false);
                        imageControl.ProcessFeature(key);
                    }
                    return;
                case "1":
                case "2":
                case "3":
                case "4":
                case "5":
                    imageControl.BrushWidth = float.Parse(key);
                    break;
                case "None":
                case "SingleHead":
                case "DoubleHead":
                    imageControl.ArrowType = (int)Enum.Parse(typeof(MarkUpBase.ARROWTYPE), key);
                    break;
                case "MarkUp PenColor":
                    PopupColorPickerTool colorTool = tool as PopupColorPickerTool;
                    if (colorTool != null)
                        imageControl.PenColor = colorTool.SelectedColor;
                    break;
                case "Delete":
                case "Edit Text":
                    break;
                case "Undo":
                    imageControl.Undo();
                    return;
                case "Redo":
                    imageControl.Redo();
                    return;
                default:
                    return;
            }
            StateButtonTool checkTool = tool as StateButtonTool;
            imageControl.SetSubOption(key, checkTool == null || checkTool.Checked);
        }

        private void ApplicationMenu_ToolClick(object sender, ToolClickEventArgs e)
        {
            // Only the document the user works in takes the ribbon's tools.
            if (MdiParent == null || MdiParent.ActiveMdiChild == this)
                ProcessTool(e.Tool);
        }

        private void ApplicationMenu_ToolValueChanged(object sender, ToolEventArgs e)
        {
            if (MdiParent == null || MdiParent.ActiveMdiChild == this)
                ProcessTool(e.Tool);
        }
    }
}
