/*
 * Exercises image markup end to end on a picture each test makes: a 400×300 white bitmap with a
 * 50×50 blue square at (100,100), saved under a unique temporary name. The constructor opens it as
 * an ImageDocument through FakeShell, whose listed keys are the ribbon tools the tests click, and
 * keeps the document's ImageControl. Mouse input is fed straight into the control's picture box
 * through Control's protected mouse handlers. Coordinates are therefore those of the fitted
 * picture, which is drawn at twice the file's size. xUnit makes a new instance for each test, and
 * Dispose closes the document and deletes the file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DRARINIX.Documents;
using DRARINIX.EnSuiteUIUtility;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Tests.Documents
{
    // Image markup on a picture the test makes, through the image document and the ribbon's tools.
    public class MarkupTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so each instance gets its own file.
        /// </summary>
        readonly string m_file = Path.Combine(Path.GetTempPath(), "markup_" + Guid.NewGuid().ToString("N") + ".bmp");
        readonly FakeShell m_shell = new FakeShell("Line", "Rectangle", "Rounded Rectangle", "Ellipse", "Cloud", "Text", "Select", "Crop", "3", "DoubleHead", "Delete", "Undo", "Redo");
        readonly ImageDocument m_doc;
        readonly ImageControl m_ctrl;

        public MarkupTests()
        {
            using (var bmp = new Bitmap(400, 300))
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                g.FillRectangle(Brushes.Blue, 100, 100, 50, 50);
                bmp.Save(m_file);
            }
            m_doc = m_shell.Open(new ImageDocument(m_file, DOCUMENTSTATE.NEW));
            m_ctrl = m_doc.ImageControl;
        }

        public void Dispose()
        {
            // The document is closed before its file is deleted.
            m_doc.Close();
            File.Delete(m_file);
        }

        void Mouse(string what, int x, int y, MouseButtons button = MouseButtons.Left)
        {
            // Reflection finds Control's non-public OnMouseDown, OnMouseMove or OnMouseUp by name
            // and raises it on the picture box with one click and no wheel delta; an exception
            // inside comes out wrapped in TargetInvocationException.
            typeof(Control).GetMethod("OnMouse" + what, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(m_ctrl.m_PictureBox, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
        }

        /// <summary>
        /// Press, a move to the midpoint (70,55 for 20,20 to 120,90), a move to the end and
        /// release, then DoEvents to handle pending messages.
        /// </summary>
        void Drag(int x1, int y1, int x2, int y2)
        {
            Mouse("Down", x1, y1);
            Mouse("Move", (x1 + x2) / 2, (y1 + y2) / 2);
            Mouse("Move", x2, y2);
            Mouse("Up", x2, y2);
            Application.DoEvents();
        }

        [Fact]
        public void DrawsEachShapeFromTheRibbon_AndKeepsItInImageSpace()
        {
            // The picture is fitted to the window, and the fitted size is the markups' space.
            Assert.Equal(new Size(800, 600), m_ctrl.ApparentImageSize);
            string[] tools = { "Line", "Rectangle", "Rounded Rectangle", "Ellipse", "Cloud" };
            foreach (string tool in tools)
            {
                m_shell.Click(tool);
                Drag(20, 20, 120, 90);
            }
            // A click without a drag makes no markup.
            Mouse("Down", 50, 50);
            Mouse("Up", 50, 50);
            // Five drags made five markups; the press and release at (50,50) without a move added
            // none.
            Assert.Equal(5, m_ctrl.IMarkUpList.Count);
            // The list holds the newest markup first, so the Cloud drawn last is index 0 and the
            // Line index 4.
            Assert.Equal(new[] { "CLOUD", "ELLIPSE", "ROUNDED_RECTANGLE", "RECTANGLE", "LINE" },
                new[] { 0, 1, 2, 3, 4 }.Select(i => m_ctrl.IMarkUpList[i].Name).ToArray());
            Assert.Equal(new Point(21, 21), m_ctrl.IMarkUpList[4].StartPoint);
            // Save As writes the picture at its own size with the markups on it.
            string saved = Path.ChangeExtension(m_file, ".png");
            // SaveAs takes the name by ref, so it gets a copy and saved still names the file to
            // open.
            string name = saved;
            m_doc.SaveAs(ref name, null, null);
            using (var image = new Bitmap(saved))
            {
                Assert.Equal(new Size(400, 300), image.Size);
                // Halving the drag frame into the file's pixels gives (10,10) to (60,45). (30,10)
                // therefore lies on the rectangle's top edge, drawn red, and (30,200) lies below
                // every shape.
                Assert.Equal(Color.Red.ToArgb(), image.GetPixel(30, 10).ToArgb());
                Assert.Equal(Color.White.ToArgb(), image.GetPixel(30, 200).ToArgb());
            }
            File.Delete(saved);
        }

        [Fact]
        public void SelectMovesDeletesAndUndoes_TheMarkupUnderTheMouse()
        {
            m_shell.Click("Line");
            // A horizontal line at y 20 from x 20 to 120; the press at (70,21) lands on it.
            Drag(20, 20, 120, 20);
            m_shell.Click("Select");
            // A press beside every markup selects nothing.
            Mouse("Down", 200, 200);
            Mouse("Up", 200, 200);
            Assert.False(m_ctrl.EditPropertyVisible);
            // The pointer is moved onto the line before the press, as a real mouse would be.
            Mouse("Move", 70, 21, MouseButtons.None);
            Mouse("Down", 70, 21);
            Assert.True(m_ctrl.EditPropertyVisible);
            Assert.Equal("None", m_ctrl.EditPropertyArrowStyle);
            Mouse("Move", 70, 61);
            Mouse("Up", 70, 61);
            MarkUpBase moved = m_ctrl.IMarkUpList[0];
            Assert.Equal(61, moved.StartPoint.Y);
            // With the line still selected, DoubleHead changes its arrow style.
            m_shell.Click("DoubleHead");
            Assert.Equal(MarkUpBase.ARROWTYPE.DoubleHead, m_ctrl.IMarkUpList[0].ArrowStyle);
            m_shell.Click("Delete");
            Assert.Equal(0, m_ctrl.IMarkUpList.Count);
            // Undo steps back one action at a time: first the delete, then the arrow style, then
            // the move, which puts the start back at y 21; Redo repeats the move.
            m_shell.Click("Undo");
            Mouse("Move", 70, 61, MouseButtons.None);
            Assert.Equal(MarkUpBase.ARROWTYPE.DoubleHead, m_ctrl.IMarkUpList[0].ArrowStyle);
            m_shell.Click("Undo");
            m_shell.Click("Undo");
            Assert.Equal(21, m_ctrl.IMarkUpList[0].StartPoint.Y);
            m_shell.Click("Redo");
            Assert.Equal(61, m_ctrl.IMarkUpList[0].StartPoint.Y);
        }

        // Two selected lines are deleted together, and Undo brings both back unselected.
        [Fact]
        public void DeleteRemovesEverySelectedMarkup()
        {
            m_shell.Click("Line");
            Drag(20, 20, 120, 20);
            Drag(20, 80, 120, 80);
            m_shell.Click("Select");
            // Both lines are selected by setting the flag directly rather than by clicking.
            m_ctrl.IMarkUpList[0].IsSelected = m_ctrl.IMarkUpList[1].IsSelected = true;
            m_shell.Click("Delete");
            Assert.Equal(0, m_ctrl.IMarkUpList.Count);
            m_shell.Click("Undo");
            Assert.Equal(2, m_ctrl.IMarkUpList.Count);
            Assert.Equal(0, m_ctrl.IMarkUpList.SelectionCount);
        }

        // A press where a line crosses a rectangle takes one of them: the pointer can move on
        // over the picture, and a drag moves that one alone.
        [Fact]
        public void APressWhereTwoMarkupsCrossSelectsOne()
        {
            m_shell.Click("Line");
            // A horizontal line at y 60 and a rectangle whose left side is at x 100 cross near
            // (100,60), where the press lands.
            Drag(20, 60, 220, 60);
            m_shell.Click("Rectangle");
            Drag(100, 20, 180, 100);
            m_shell.Click("Select");
            Mouse("Down", 101, 61);
            Mouse("Up", 101, 61);
            // The pointer leaves for (300,200), clear of both markups, before coming back for the
            // drag.
            Mouse("Move", 300, 200, MouseButtons.None);
            // Index 0 is the rectangle, drawn last, and index 1 the line; their positions are
            // recorded after the click.
            Point corner = m_ctrl.IMarkUpList[0].StartPoint, lineStart = m_ctrl.IMarkUpList[1].StartPoint;
            Mouse("Move", 101, 61, MouseButtons.None);
            Mouse("Down", 101, 61);
            // A 20-pixel drag down from the crossing moves only the line: the rectangle's corner
            // stays put and the line's start ends 20 lower.
            Mouse("Move", 101, 81);
            Mouse("Up", 101, 81);
            Assert.Equal(corner, m_ctrl.IMarkUpList[0].StartPoint);
            Assert.Equal(lineStart.Y + 20, m_ctrl.IMarkUpList[1].StartPoint.Y);
        }

        [Fact]
        public void TextIsTypedInItsPanel_AndAddedOnOk()
        {
            m_shell.Click("Text");
            // The drag frames the text box and opens the text panel on the control.
            Drag(40, 40, 240, 140);
            MarkUpTextForm panel = m_ctrl.Controls.OfType<MarkUpTextForm>().Single();
            // The panel's editor and OK handler are private, so reflection sets the text and runs
            // the handler with a null sender.
            var editor = (Control)typeof(MarkUpTextForm).GetField("TextEditor", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);
            editor.Text = "pump housing";
            typeof(MarkUpTextForm).GetMethod("OKButton_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, new object[] { null, EventArgs.Empty });
            Assert.Empty(m_ctrl.Controls.OfType<MarkUpTextForm>());
            Assert.Equal(1, m_ctrl.IMarkUpList.Count);
            MarkUpBase text = m_ctrl.IMarkUpList[0];
            Assert.Equal("TEXT_RECTANGLE", text.Name);
            Assert.Equal("pump housing", text.Text);
            // The tool goes on with a fresh markup for the next text.
            Assert.Equal("Text", m_ctrl.ActiveFeature);
            Assert.NotSame(text, m_ctrl.ActiveMarkUp);
        }

        [Fact]
        public void CropKeepsTheFramedPart_OnlyWhenTheUserConfirms()
        {
            // Choosing Crop and dragging the handle at the picture's top-left corner to (200,150)
            // frames the part to keep; the crop is applied or dropped by the answer given when
            // another tool is chosen.
            Action frame = () =>
            {
                m_shell.Click("Crop");
                Application.DoEvents();
                // Dragging the first corner handle from the picture's top-left corner.
                Mouse("Down", 0, 0);
                Mouse("Move", 200, 150);
                Mouse("Up", 200, 150);
            };
            frame();
            // Declining keeps the picture as it was.
            FakeShell.Answer("No", () => m_shell.Click("Select"));
            Assert.Equal(new Size(400, 300), m_ctrl.Image.Size);
            // The frame is drawn again for the confirmed run.
            frame();
            // A press beside every handle moves no corner.
            Mouse("Down", 400, 400);
            Mouse("Move", 420, 420);
            Mouse("Up", 420, 420);
            // Answering Yes as Select is clicked applies the crop.
            FakeShell.Answer("Yes", () => m_shell.Click("Select"));
            Size cropped = m_ctrl.Image.Size;
            // 598×448 is close to the 600×450 between the dragged corner (200,150) and the far
            // corner of the fitted 800×600 picture, so the crop is measured in fitted pixels.
            Assert.Equal(new Size(598, 448), cropped);
            Bitmap image = (Bitmap)m_ctrl.Image;
            Assert.Equal(Color.White.ToArgb(), image.GetPixel(2, 2).ToArgb());
            // Once fitted, the blue square covers (200,200) to (300,300), just right of and below
            // the corner at (200,150). (18,68) in the cropped picture falls inside it, while (2,2)
            // is white above it.
            Assert.Equal(Color.Blue.ToArgb(), image.GetPixel(18, 68).ToArgb());
        }
    }
}
