using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Data;
using DRARINIX.CADDocuments;
using DRARINIX.Drivers;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.Express3D;
using DRARINIX.TalviNix;
using PLMComponents.Parasolid.PK_.Unsafe;
using Xunit;

namespace Tests.TalviNix
{
    public unsafe class AnalysisRulesTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        static object Call(object target, Type type, string method, params object[] args)
        {
            return type.GetMethod(method, Any).Invoke(target, args);
        }

        /// <summary>A 40 x 20 x 10 block pulled 2 degrees off +Z towards +X with a 3 degree draft: top positive, +X side and the Y sides (at 90, no draft) require draft, -X side and bottom negative.</summary>
        [Fact]
        public void DraftAnalysisClassifiesEachFaceByItsAngleToThePull()
        {
            ParasolidKernel.CreateKernelObject();
            var basis = new AXIS2_sf_t { location = new VECTOR_t(0, 0, 0), axis = new VECTOR1_t(0, 0, 1), ref_direction = new VECTOR1_t(1, 0, 0) };
            BODY_t body;
            BODY.create_solid_block(40, 20, 10, &basis, &body);
            var tool = new DRARINIXDraftAnalysis();
            var spin = (DRARINIX.LorlaLio.DRARINIXNumericSpinControl)typeof(DRARINIXDraftAnalysis).GetField("draftAngleNumericSpinControl", Any).GetValue(tool);
            spin.Value = 3.0;
            double a = 2 * Math.PI / 180;

            Call(tool, typeof(DRARINIXDraftAnalysis), "AnalyzeBody", body.Value, new[] { Math.Sin(a), 0, Math.Cos(a) });

            Func<string, int> count = name => ((IDictionary)typeof(DRARINIXDraftAnalysis).GetField(name, Any).GetValue(tool)).Count;
            Assert.Equal(new[] { 1, 3, 2, 0 }, new[] { count("positiveDraftFaces"), count("requiresDraftFaces"), count("negativeDraftFaces"), count("crossOverFaces") });
        }

        /// <summary>The parts compare's bands: up to the small bound very good, below the large bound within limits, from the large bound on (either sign) not acceptable.</summary>
        [Fact]
        public void CompareDeviationFallsInTheBandOfTheTolerances()
        {
            var compare = FormatterServices.GetUninitializedObject(typeof(DRARINIXPartsCompare));
            GC.SuppressFinalize(compare);
            typeof(DRARINIXPartsCompare).GetField("m_dHigherTolerence", Any).SetValue(compare, 0.000001);
            typeof(DRARINIXPartsCompare).GetField("m_dLowerTolerence", Any).SetValue(compare, 0.0001);
            Func<double, string> category = d =>
            {
                object[] args = { d, null };
                typeof(DRARINIXPartsCompare).GetMethod("GetPointCategoryAsString", Any).Invoke(compare, args);
                return (string)args[1];
            };

            Assert.Equal("Acceptable (Very Good)", category(0.000001));
            Assert.Equal("Acceptable (Within limits)", category(-0.00005));
            Assert.Equal("Not Acceptable", category(0.0001));
            Assert.Equal("Not Acceptable", category(-0.0002));
        }

        /// <summary>The shrink wrap's convex outline of a section: interior, collinear and repeated points drop out, the hull starts at the lowest (rightmost) point and turns counter-clockwise.</summary>
        [Fact]
        public void ShrinkWrapOutlineIsTheConvexHullOfTheSectionPoints()
        {
            Type pointType = typeof(EsShrinkWrap).GetNestedType("EsPrfPoint", Any);
            Type generatorType = typeof(EsShrinkWrap).GetNestedType("EsConvexPolygonGenerator", Any);
            var points = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(pointType));
            int[,] xy = { { 5, 5 }, { 0, 0 }, { 10, 0 }, { 5, 0 }, { 10, 10 }, { 0, 10 }, { 10, 10 }, { 3, 7 } };
            for (int i = 0; i < xy.GetLength(0); i++)
                points.Add(Activator.CreateInstance(pointType, xy[i, 0], xy[i, 1], i));
            var hull = Activator.CreateInstance(typeof(List<>).MakeGenericType(pointType));
            object[] args = { points, hull };

            int n = (int)generatorType.GetMethod("CreateConvexPolygon").Invoke(Activator.CreateInstance(generatorType), args);

            var ids = ((IList)args[1]).Cast<object>().Select(p => (int)pointType.GetField("id").GetValue(p)).ToList();
            Assert.Equal(4, n);
            Assert.Equal(2, ids[0]);
            Assert.Equal(new[] { 2, 4, 5, 1 }, ids.Select(id => id == 6 ? 4 : id));
        }

        /// <summary>The box along two directions takes them only when neither is zero and they are perpendicular within 1e-08; the corners of a refused box are cleared.</summary>
        [Fact]
        public void BoxAlongTwoDirectionsNeedsPerpendicularDirections()
        {
            ArrayList corners = new ArrayList { new double[3] };
            double[] x = null, y = null, z = null;

            Assert.False(DRARINIXMeasureUtility.ComputeBBoxFor2Directions(null, new[] { 1.0, 0, 0 }, new[] { 0.001, 0, 1.0 }, ref corners, ref x, ref y, ref z));
            Assert.Empty(corners);
            Assert.False(DRARINIXMeasureUtility.ComputeBBoxFor2Directions(null, new[] { 0.0, 0, 0 }, new[] { 0.0, 0, 1.0 }, ref corners, ref x, ref y, ref z));
        }
        /// <summary>The compare dialog's assembly compare opens as its document type in the main window and lines up the two indented BOMs by component, level and type.</summary>
        [Fact]
        public void AssemblyCompareDocumentListsWhatChangedBetweenTheBOMs()
        {
            using (var window = new Express3DClass(new string[0]))
            {
                var compare = Assert.IsType<AssemblyCompare>(window.CreateDocument(DOCUMENTTYPE.ASSEMBLYCOMPARE, null));
                Assert.Equal(DOCUMENTTYPE.WPFASSEMBLYCOMPARE, window.CreateDocument(DOCUMENTTYPE.WPFASSEMBLYCOMPARE, null).GetDocumentType());
                Func<string, int, int, BOMStruct> entry = (name, level, count) => new BOMStruct { name = name, level = level, count = count };
                var first = new List<BOMStruct> { entry("bolt", 1, 2), entry("plate", 1, 1), entry("nut", 2, 4) };
                var second = new List<BOMStruct> { entry("nut", 1, 4), entry("bolt", 1, 2), entry("plate", 1, 3) };

                DataTable table = AssemblyCompare.CompareBOMs(first, second);

                Assert.Equal(new[] { "bolt Same", "plate Quantity changed", "nut Only in assembly 1", "nut Only in assembly 2" },
                    table.Rows.Cast<DataRow>().Select(r => r["Component"] + " " + r["Result"]));
                compare.Close();
            }
        }
    }
}
