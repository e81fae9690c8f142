/*
 * Callback type taking an int and a tree node by ref, so a handler may replace the caller's node.
 */
namespace DRARINIX.DisplayComponent
{
    public delegate void DelgatCreateSectVewOutLine(int SecPalne, ref DRARINIX.MelveTor.DRARINIXTreeNode outlineNode);
}
