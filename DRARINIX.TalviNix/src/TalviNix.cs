using System.Linq;
using System.Windows.Forms;
using DRARINIX;
using DRARINIX.TalviNix;
using DRARINIX.MelveTor;

namespace DRARINIX.TalviNix
{
    /// <summary>
    /// Callback the driver invokes to open the bodies cut by the section plane passed in Plane. It
    /// returns nothing, so results must reach the caller some other way.
    /// </summary>
    public delegate void DelgatOpenSectdBodies(int Plane);
    /// <summary>
    /// 03/11/2011 This Dlegate is used to send the Section view properties to the CCECAD application from driver
    /// </summary>
    public delegate void DelgatGetSectViewProp(int SecPlane, double nonManifoldLeng, ref string SecArea, ref string SecPerimeter, ref string SecVolume);
    /// <summary>
    /// 04/11/2011 This delegate is used to send the Outline bounding view properties to the CCECAD application from driver
    /// </summary>
    public delegate void DelgatCreateSectVewOutLine(int SecPalne, ref DRARINIXTreeNode outlineNode);
}
