using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.DisplayComponent
{
    /// <summary>The sides and diagonal of the model's box that the feature tools' section views place their plane by.</summary>
    public partial class OpenGlDisplayControl
    {
        public double m_BoxXLen
        {
            get { Box3D box = SectionBox(); return box.xmax - box.xmin; }
        }

        public double m_BoxyLen
        {
            get { Box3D box = SectionBox(); return box.ymax - box.ymin; }
        }

        public double m_BoxzLen
        {
            get { Box3D box = SectionBox(); return box.zmax - box.zmin; }
        }

        public double m_BoxDiagnol
        {
            get
            {
                Box3D box = SectionBox();
                return DRARINIX.MathUtil.Vector.Distance(new double[] { box.xmin, box.ymin, box.zmin }, new double[] { box.xmax, box.ymax, box.zmax });
            }
        }

        /// <summary>The model's box; a unit box when the model is empty, as the section view of the display takes it.</summary>
        private Box3D SectionBox()
        {
            Box3D box = BoundingBox;
            if (box == null || box.IsEmpty)
            {
                box = new Box3D();
                box.xmin = box.ymin = box.zmin = 0;
                box.xmax = box.ymax = box.zmax = 1;
            }
            return box;
        }
    }
}
