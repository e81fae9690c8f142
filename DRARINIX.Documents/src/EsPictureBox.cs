using System.ComponentModel;
using System.Windows.Forms;

namespace DRARINIX.Documents
{
    /// <summary>A picture box of a publication page; it takes focus so that the page's picture toolbar follows it.</summary>
    [ToolboxItem(false)]
    public class EsPictureBox : PictureBox
    {
        public EsPictureBox()
        {
            SetStyle(ControlStyles.Selectable, true);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            base.OnMouseDown(e);
        }
    }
}
