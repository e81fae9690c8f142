// Stand-in for the geometry kernel behind PLMComponents.Parasolid (a CAD system's kernel, not
// rebuilt here): a plain store of entities by tag. It starts and stops with the session, keeps
// topology (body, region, face, loop, edge, vertex), simple geometry (point, line, circle,
// ellipse, plane, ...), attributes, partitions, marks and bulletin boards, writes parts through
// the registered frustrum as its own text form and reads that form back. Modelling operations
// (booleans, sectioning, offsets, blends, faceting of surfaces) are not done: they answer
// ERROR.code_t.not_implemented (save the exact cases for blocks: BODY.Convex.cs, FACE.Offset.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace PLMComponents.Parasolid.PK_.Unsafe
{
    /// <summary>One kernel entity. Kids: a face's loops, a loop's edges, an edge's two vertices, an assembly's parts.</summary>
    internal sealed class Ent
    {
        public int Tag, Body, Owner, Partition, Type, Geom;
        public CLASS_t Class;
        public List<int> Kids = new List<int>();
        public int[] Ints = new int[0];
        public double[] Doubles = new double[0];
        public string Text = "";

        public Ent Clone()
        {
            var e = (Ent)MemberwiseClone();
            e.Kids = new List<int>(Kids);
            e.Ints = (int[])Ints.Clone();
            e.Doubles = (double[])Doubles.Clone();
            return e;
        }
    }

    internal static unsafe class Kernel
    {
        internal static bool Started;
        internal static SESSION.frustrum_t Frustrum;
        internal static bool FrustrumRegistered;
        internal static DELTA.frustrum_t Deltas;
        internal static bool DeltasRegistered;
        internal static ERROR.frustrum_t Errors;
        internal static bool ErrorsRegistered;
        internal static MEMORY.frustrum_t Memory;
        internal static bool MemoryRegistered;
        internal static double Precision = 1e-8;
        internal static int CurrentPartition;
        internal static int Threads = 1;
        internal static readonly Dictionary<int, Ent> Ents = new Dictionary<int, Ent>();
        internal static readonly Dictionary<int, List<BB.Event>> BBEvents = new Dictionary<int, List<BB.Event>>();
        static int nextTag = 1;

        internal static void Reset()
        {
            Ents.Clear();
            BBEvents.Clear();
            MARK.States.Clear();
            nextTag = 1;
            CurrentPartition = 0;
        }

        internal static Ent New(CLASS_t cls, int body = 0)
        {
            var e = new Ent { Tag = nextTag++, Class = cls, Body = body, Partition = CurrentPartition };
            Ents[e.Tag] = e;
            Record(e.Tag, BB.event_t.PK_BB_event_new_c, cls);
            return e;
        }

        internal static Ent Get(int tag) => Started && Ents.TryGetValue(tag, out var e) ? e : null;

        /// <summary>The entity if it exists and is of one of the classes, else null.</summary>
        internal static Ent Get(int tag, params CLASS_t[] classes)
        {
            var e = Get(tag);
            return e != null && (classes.Length == 0 || classes.Contains(e.Class) || classes.Contains(Family(e.Class))) ? e : null;
        }

        internal static CLASS_t Family(CLASS_t c)
        {
            int n = (int)c;
            if (n > 3000 && n < 4000) return CLASS_t.CURVE;
            if (n > 4000 && n < 5000) return CLASS_t.SURF;
            return c;
        }

        internal static IEnumerable<Ent> Of(int body, CLASS_t cls) => Ents.Values.Where(x => x.Body == body && x.Class == cls && x.Tag != body).OrderBy(x => x.Tag).ToList();

        internal static void Delete(int tag)
        {
            if (!Ents.TryGetValue(tag, out var e)) return;
            Ents.Remove(tag);
            Record(tag, BB.event_t.PK_BB_event_del_c, e.Class);
            var owned = Ents.Values.Where(x => (x.Body == tag || x.Owner == tag) && x.Tag != tag).Select(x => x.Tag).ToList();
            foreach (var t in owned) Delete(t);
        }

        internal static void Changed(int tag)
        {
            var e = Get(tag);
            if (e == null) return;
            int top = e.Body != 0 ? e.Body : tag;
            if (Ents.TryGetValue(top, out var t)) Record(top, BB.event_t.PK_BB_event_chge_c, t.Class);
        }

        static void Record(int tag, BB.event_t ev, CLASS_t cls)
        {
            foreach (var bb in BBEvents)
                if (Ents.TryGetValue(bb.Key, out var board) && board.Type == (int)BB.status_t.PK_BB_status_live_c)
                    bb.Value.Add(new BB.Event { Tag = tag, Kind = ev, Class = cls });
        }

        /// <summary>Returns code after handing it to the registered error handler.</summary>
        internal static ERROR.code_t Fail(ERROR.code_t code, string function)
        {
            if (ErrorsRegistered && Errors.handler_fn != null)
            {
                var sf = new ERROR.sf_t { code = code, function = function };
                Errors.handler_fn(&sf);
            }
            return code;
        }

        internal static ERROR.code_t NotStarted(string function) => Fail(ERROR.code_t.session_not_started, function);
        internal static ERROR.code_t BadTag(string function) => Fail(Started ? ERROR.code_t.bad_tag : ERROR.code_t.session_not_started, function);
        internal static ERROR.code_t NotDone(string function) => Fail(Started ? ERROR.code_t.not_implemented : ERROR.code_t.session_not_started, function);

        #region memory handed to the caller
        internal static void* Alloc(long bytes)
        {
            if (bytes <= 0) return null;
            if (MemoryRegistered && Memory.alloc_fn != null) return Memory.alloc_fn((ulong)bytes);
            return (void*)Marshal.AllocHGlobal((IntPtr)bytes);
        }

        internal static void Free(void* p)
        {
            if (p == null) return;
            if (MemoryRegistered && Memory.free_fn != null) Memory.free_fn(p);
            else Marshal.FreeHGlobal((IntPtr)p);
        }

        internal static T* Array<T>(IList<T> items) where T : unmanaged
        {
            var p = (T*)Alloc((long)items.Count * sizeof(T));
            for (int i = 0; i < items.Count; i++) p[i] = items[i];
            return p;
        }

        /// <summary>Writes a count and a kernel-allocated array of tags; either pointer may be null.</summary>
        internal static void Tags(IEnumerable<int> tags, int* n, void* array)
        {
            var list = tags.ToList();
            if (n != null) *n = list.Count;
            if (array != null) *(int**)array = Array(list);
        }
        #endregion

        #region geometry helpers
        internal static double[] Pos(int pointTag) => Get(pointTag)?.Doubles ?? new double[3];

        /// <summary>Every vertex position under a topology (or a geometry's own defining points).</summary>
        internal static List<double[]> Points(int tag)
        {
            var e = Get(tag);
            var pts = new List<double[]>();
            if (e == null) return pts;
            switch (e.Class)
            {
                case CLASS_t.POINT: pts.Add(e.Doubles); break;
                case CLASS_t.VERTEX: pts.Add(Pos(e.Geom)); break;
                case CLASS_t.EDGE:
                    foreach (var v in e.Kids) pts.AddRange(Points(v));
                    var c = Get(e.Geom);
                    if (c != null && (c.Class == CLASS_t.CIRCLE || c.Class == CLASS_t.ELLIPSE))
                        for (int i = 0; i < 3; i++)
                        {
                            double r = c.Doubles[9];
                            var lo = (double[])c.Doubles.Take(3).ToArray().Clone(); lo[i] -= r;
                            var hi = (double[])c.Doubles.Take(3).ToArray().Clone(); hi[i] += r;
                            pts.Add(lo); pts.Add(hi);
                        }
                    break;
                case CLASS_t.LOOP: foreach (var k in e.Kids) pts.AddRange(Points(k)); break;
                case CLASS_t.FACE: foreach (var k in e.Kids) pts.AddRange(Points(k)); break;
                case CLASS_t.ASSEMBLY: foreach (var k in e.Kids) pts.AddRange(Points(k)); break;
                default:
                    if (e.Class == CLASS_t.BODY || e.Class == CLASS_t.REGION || e.Class == CLASS_t.SHELL)
                        foreach (var v in Of(e.Class == CLASS_t.BODY ? e.Tag : e.Body, CLASS_t.VERTEX)) pts.Add(Pos(v.Geom));
                    else if (Family(e.Class) == CLASS_t.CURVE || Family(e.Class) == CLASS_t.SURF)
                        pts.Add(e.Doubles.Take(3).ToArray());
                    break;
            }
            return pts;
        }

        internal static double Dot(double[] a, double[] b) => a[0] * b[0] + a[1] * b[1] + a[2] * b[2];
        internal static double[] Cross(double[] a, double[] b) => new[] { a[1] * b[2] - a[2] * b[1], a[2] * b[0] - a[0] * b[2], a[0] * b[1] - a[1] * b[0] };
        internal static double Length(double[] a) => Math.Sqrt(Dot(a, a));
        internal static double[] Unit(double[] a) { double l = Length(a); return l == 0 ? new double[3] : new[] { a[0] / l, a[1] / l, a[2] / l }; }
        internal static double[] Sub(double[] a, double[] b) => new[] { a[0] - b[0], a[1] - b[1], a[2] - b[2] };
        internal static double[] Add(double[] a, double[] b, double s = 1) => new[] { a[0] + s * b[0], a[1] + s * b[1], a[2] + s * b[2] };

        /// <summary>Applies a 4x4 row-major transform to a position (w = 1) or a direction (w = 0).</summary>
        internal static double[] Apply(double[] m, double[] p, double w)
        {
            var r = new double[3];
            for (int i = 0; i < 3; i++) r[i] = m[i * 4] * p[0] + m[i * 4 + 1] * p[1] + m[i * 4 + 2] * p[2] + m[i * 4 + 3] * w;
            return r;
        }

        /// <summary>Transforms the stored geometry of a point, curve or surface in place.</summary>
        internal static void Transform(Ent g, double[] m)
        {
            if (g.Class == CLASS_t.POINT) { g.Doubles = Apply(m, g.Doubles, 1); return; }
            if (g.Doubles.Length < 3) return;
            var d = g.Doubles;
            var r = (double[])d.Clone();
            System.Array.Copy(Apply(m, d, 1), 0, r, 0, 3);
            for (int v = 3; v + 3 <= Math.Min(9, d.Length); v += 3)
                System.Array.Copy(Unit(Apply(m, new[] { d[v], d[v + 1], d[v + 2] }, 0)), 0, r, v, 3);
            g.Doubles = r;
        }
        #endregion

        #region the kernel's text form of entities
        // The signature line, then one line per entity:
        // tag|class|body|owner|partition|type|geom|kids,...|ints,...|doubles,...|text (URI-escaped).
        internal const string Signature = "PLMCOMPONENTS-STANDIN-PART 1";

        internal static string Write(IEnumerable<Ent> ents)
        {
            var sb = new StringBuilder(Signature).Append('\n');
            foreach (var e in ents)
            {
                sb.Append(e.Tag).Append('|').Append((int)e.Class).Append('|').Append(e.Body).Append('|').Append(e.Owner).Append('|')
                  .Append(e.Partition).Append('|').Append(e.Type).Append('|').Append(e.Geom).Append('|')
                  .Append(string.Join(",", e.Kids)).Append('|').Append(string.Join(",", e.Ints)).Append('|')
                  .Append(string.Join(",", e.Doubles.Select(d => d.ToString("R", CultureInfo.InvariantCulture)))).Append('|')
                  .Append(Uri.EscapeDataString(e.Text ?? "")).Append('\n');
            }
            return sb.ToString();
        }

        /// <summary>Reads the text form; null when the text is not this kernel's form.</summary>
        internal static List<Ent> Read(string text)
        {
            var lines = text.Replace("\r", "").Split('\n').Where(l => l.Trim().Length > 0).ToList();
            int start = lines.FindIndex(l => l.Trim() == Signature);
            if (start < 0) return null;
            var list = new List<Ent>();
            int[] Ints(string s) => s.Length == 0 ? new int[0] : s.Split(',').Select(x => int.Parse(x, CultureInfo.InvariantCulture)).ToArray();
            foreach (var line in lines.Skip(start + 1))
            {
                var f = line.Split('|');
                if (f.Length != 11) return null;
                list.Add(new Ent
                {
                    Tag = int.Parse(f[0]), Class = (CLASS_t)int.Parse(f[1]), Body = int.Parse(f[2]), Owner = int.Parse(f[3]),
                    Partition = int.Parse(f[4]), Type = int.Parse(f[5]), Geom = int.Parse(f[6]), Kids = Ints(f[7]).ToList(), Ints = Ints(f[8]),
                    Doubles = f[9].Length == 0 ? new double[0] : f[9].Split(',').Select(x => double.Parse(x, CultureInfo.InvariantCulture)).ToArray(),
                    Text = Uri.UnescapeDataString(f[10])
                });
            }
            return list;
        }

        /// <summary>A part with everything it owns, the geometry that it uses, its attributes and their definitions.</summary>
        internal static List<Ent> Closure(IEnumerable<int> parts)
        {
            var set = new SortedDictionary<int, Ent>();
            void AddTag(int t)
            {
                if (t == 0 || set.ContainsKey(t) || !Ents.TryGetValue(t, out var e)) return;
                set[t] = e;
                foreach (var k in e.Kids) AddTag(k);
                AddTag(e.Geom);
                foreach (var x in Ents.Values.Where(x => x.Body == t || x.Owner == t).ToList()) AddTag(x.Tag);
            }
            foreach (var p in parts) AddTag(p);
            return set.Values.ToList();
        }

        /// <summary>Gives read entities fresh tags in the current partition; attribute definitions join existing ones of the same name.</summary>
        internal static Dictionary<int, int> Adopt(List<Ent> read)
        {
            var map = new Dictionary<int, int>();
            foreach (var e in read)
            {
                var def = e.Class == CLASS_t.ATTDEF ? Ents.Values.FirstOrDefault(x => x.Class == CLASS_t.ATTDEF && x.Text == e.Text) : null;
                map[e.Tag] = def != null ? def.Tag : nextTag++;
            }
            int M(int t) => t != 0 && map.TryGetValue(t, out var n) ? n : 0;
            foreach (var e in read)
            {
                if (Ents.ContainsKey(map[e.Tag])) continue;
                var n = e.Clone();
                n.Tag = map[e.Tag]; n.Body = M(e.Body); n.Owner = M(e.Owner); n.Geom = M(e.Geom);
                n.Kids = e.Kids.Select(M).ToList(); n.Partition = CurrentPartition;
                Ents[n.Tag] = n;
                Record(n.Tag, BB.event_t.PK_BB_event_new_c, n.Class);
            }
            return map;
        }
        #endregion
    }
}
