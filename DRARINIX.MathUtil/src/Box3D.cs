using System;

namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>
    /// Callers name it DRARINIX.EnSuiteUIUtility.Box3D; it is built in the MathUtil assembly,
    /// which EnSuiteUIUtility references, because MathUtility and EsTransfMatrix compute boxes.
    /// An axis-aligned 3D box. Initialize leaves it inverted (empty), so the first point or box
    /// merged into it sets every bound.
    /// </summary>
    public class Box3D
    {
        public double xmin;
        public double ymin;
        public double zmin;
        public double xmax;
        public double ymax;
        public double zmax;

        public Box3D()
        {
        }

        /// <summary>The box around the points.</summary>
        public Box3D(System.Collections.Generic.List<DRARINIX.MathUtil.EsPoint> points)
        {
            Initialize();
            foreach (DRARINIX.MathUtil.EsPoint point in points)
            {
                Update(point.coord);
            }
        }

        public void Initialize()
        {
            xmin = ymin = zmin = double.MaxValue;
            xmax = ymax = zmax = -double.MaxValue;
        }

        public bool IsEmpty
        {
            get { return xmin > xmax || ymin > ymax || zmin > zmax; }
        }

        /// <summary>Grows the box to hold the point.</summary>
        public void Update(double[] point)
        {
            xmin = Math.Min(xmin, point[0]); xmax = Math.Max(xmax, point[0]);
            ymin = Math.Min(ymin, point[1]); ymax = Math.Max(ymax, point[1]);
            zmin = Math.Min(zmin, point[2]); zmax = Math.Max(zmax, point[2]);
        }

        /// <summary>The smallest box holding both; an empty or null box adds nothing.</summary>
        public static Box3D Add(Box3D first, Box3D second)
        {
            Box3D result = new Box3D();
            result.Initialize();
            foreach (Box3D box in new Box3D[] { first, second })
            {
                if (box != null && !box.IsEmpty)
                {
                    result.Update(new double[] { box.xmin, box.ymin, box.zmin });
                    result.Update(new double[] { box.xmax, box.ymax, box.zmax });
                }
            }
            return result;
        }

        /// <summary>Half the box diagonal: the radius of the sphere through its corners.</summary>
        public static double GetSphereRadius(Box3D box)
        {
            double dx = box.xmax - box.xmin, dy = box.ymax - box.ymin, dz = box.zmax - box.zmin;
            return Math.Sqrt(dx * dx + dy * dy + dz * dz) / 2.0;
        }
    }
}
