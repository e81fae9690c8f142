/*
 * Turns measured properties of vertices, faces and edges into display strings in a shared
 * name-to-text dictionary. Model values are multiplied by the document's display factor and
 * rounded to its precision, and the unit name is appended. The vertex and edge methods add only
 * keys that are missing, so a caller can fill Type first to keep its own text. The face method
 * adds Surface area and Perimeter with no check, so matData must not already hold those keys,
 * since Dictionary.Add throws on a duplicate key.
 */
using System;
using System.Collections.Generic;
using DRARINIX.CADDocuments;
using DRARINIX.Drivers;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;
using PLMComponents.Parasolid.PK_.Unsafe;

namespace DRARINIX.TalviNix
{
    public static partial class DRARINIXMeasureUtility
    {
        /// <summary>Adds a vertex's Type and Location, in the document's display unit, to matData.</summary>
        public static void GetMaterialProperties_Vertex(TOPOL_t vertex, ref Dictionary<string, string> matData, CADDocumentBase cadDocbase)
        {
            double factor = cadDocbase.GetDisplayConverFactor();
            int precision = cadDocbase.GetDocumentPrecession();
            // If the position is null, Location is left out but Type is still added.
            double[] position = PsUtility.GetVertexPosition((int)vertex);
            if (!matData.ContainsKey("Type"))
                matData.Add("Type", "Vertex");
            if (position != null && !matData.ContainsKey("Location"))
                matData.Add("Location", "( " + UnitConvert.GetRoundedValueAsString(position[0] * factor, precision) + ", "
                    + UnitConvert.GetRoundedValueAsString(position[1] * factor, precision) + ", "
                    + UnitConvert.GetRoundedValueAsString(position[2] * factor, precision) + " ) " + cadDocbase.GetDocumentDisplayUnitAsString());
        }

        /// <summary>Adds a face's Type (its surface), Surface area and Perimeter, in the display unit, to matData.</summary>
        public static void GetMaterialProperties_Face(TOPOL_t face, double area, double perimeter, ref Dictionary<string, string> matData, CADDocumentBase cadDocbase)
        {
            double factor = cadDocbase.GetDisplayConverFactor();
            int precision = cadDocbase.GetDocumentPrecession();
            string unit = cadDocbase.GetDocumentDisplayUnitAsString();
            if (!matData.ContainsKey("Type"))
                matData.Add("Type", SurfaceName(PsUtility.FaceGetSurfType((FACE_t)(int)face)) + " Face");
            // Area scales by the square of the factor: with factor 10 an area of 3 becomes 300,
            // while a perimeter of 4 becomes 40.
            matData.Add("Surface area", UnitConvert.GetRoundedValueAsString(area * factor * factor, precision) + " square " + unit);
            matData.Add("Perimeter", UnitConvert.GetRoundedValueAsString(perimeter * factor, precision) + " " + unit);
        }

        /// <summary>Adds an edge's Type (its curve) and Length, in the display unit, to matData.</summary>
        public static void GetMaterialProperties_Edge(TOPOL_t edge, double length, ref Dictionary<string, string> matData, CADDocumentBase cadDocbase)
        {
            if (!matData.ContainsKey("Type"))
                matData.Add("Type", CurveName(PsUtility.EdgeGetCurveType((EDGE_t)(int)edge)) + " Edge");
            if (!matData.ContainsKey("Length"))
                matData.Add("Length", UnitConvert.GetRoundedValueAsString(length * cadDocbase.GetDisplayConverFactor(), cadDocbase.GetDocumentPrecession()) + " " + cadDocbase.GetDocumentDisplayUnitAsString());
        }

        private static string SurfaceName(CLASS_t surface)
        {
            switch (surface)
            {
                case CLASS_t.PLANE: return "Planar";
                case CLASS_t.CYL: return "Cylindrical";
                case CLASS_t.CONE: return "Conical";
                case CLASS_t.SPHERE: return "Spherical";
                case CLASS_t.TORUS: return "Toroidal";
                // Any class other than these five, including one that is not a surface, maps to
                // Freeform.
                default: return "Freeform";
            }
        }

        private static string CurveName(CLASS_t curve)
        {
            switch (curve)
            {
                case CLASS_t.LINE: return "Linear";
                case CLASS_t.CIRCLE: return "Circular";
                case CLASS_t.ELLIPSE: return "Elliptical";
                // Only lines, circles and ellipses get their own name; every other class is
                // Freeform.
                default: return "Freeform";
            }
        }
    }
}
