using System.Drawing;
using System.Windows.Forms;

namespace DRARINIX.Documents
{
    /// <summary>A markup tool or shape that the image control draws over its picture.</summary>
    public interface IMarkUp
    {
        Cursor GetCursor();
        void Draw(Graphics graphics);
        string GetName();
    }
}
