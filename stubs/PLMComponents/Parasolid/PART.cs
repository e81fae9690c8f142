// Stand-in for the geometry kernel wrapper's PART class (PLMComponents.Parasolid.PK_.Unsafe):
// parts are saved (transmit) and read (receive) through the frustrum's file callbacks, as the
// kernel stand-in's own text form after the header the frustrum writes. It reads only that form.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace PLMComponents.Parasolid.PK_.Unsafe
{
    public static unsafe class PART
    {
        public struct receive_o_t
        {
            public transmit_format_t transmit_format;
            public receive_o_t(bool defaults) { transmit_format = transmit_format_t.text; }
        }

        public struct transmit_o_t
        {
            public transmit_format_t transmit_format;
            public int transmit_version;
            public transmit_o_t(bool defaults) { transmit_format = transmit_format_t.text; transmit_version = 0; }
        }

        const int Guise = (int)PK_PART_transmit_f_t.PK_PART_transmit_normal;
        const int Chunk = 4096;

        static byte[] Name(string key) => Encoding.UTF8.GetBytes((key ?? "") + "\0");

        /// <summary>Writes the parts, with what they own and their attributes, to the file named key.</summary>
        public static ERROR.code_t transmit(int n_parts, PART_t* parts, string key, transmit_o_t* options)
        {
            if (!Kernel.Started) return Kernel.NotStarted("PART.transmit");
            var tags = new List<int>();
            for (int i = 0; i < n_parts; i++)
            {
                if (Kernel.Get(parts[i].Value, CLASS_t.BODY, CLASS_t.ASSEMBLY) == null) return Kernel.BadTag("PART.transmit");
                tags.Add(parts[i].Value);
            }
            var data = Encoding.UTF8.GetBytes(Kernel.Write(Kernel.Closure(tags)));
            var name = Name(key);
            var part2 = Encoding.ASCII.GetBytes("SCH=PLMCOMPONENTS_STANDIN;\0");
            int guise = Guise, format = (int)(options != null ? options->transmit_format : transmit_format_t.text);
            int namlen = name.Length - 1, pd2len = part2.Length - 1, strid = 0, ifail = 0;
            fixed (byte* pn = name) fixed (byte* p2 = part2)
                Kernel.Frustrum.ffopwr(&guise, &format, pn, &namlen, p2, &pd2len, &strid, &ifail);
            if (ifail != 0) return Kernel.Fail(ERROR.code_t.file_write_failure, "PART.transmit");
            fixed (byte* pd = data)
                for (int done = 0; done < data.Length && ifail == 0; done += Chunk)
                {
                    int n = Math.Min(Chunk, data.Length - done);
                    Kernel.Frustrum.ffwrit(&guise, &strid, &n, pd + done, &ifail);
                }
            int action = (int)(ifail == 0 ? PK_FILE_action_t.PK_FILE_close_c_n : PK_FILE_action_t.PK_FILE_close_c_d), closeFail = 0;
            Kernel.Frustrum.ffclos(&guise, &strid, &action, &closeFail);
            return ifail == 0 && closeFail == 0 ? ERROR.code_t.no_errors : Kernel.Fail(ERROR.code_t.file_write_failure, "PART.transmit");
        }

        /// <summary>Reads the file named key and returns the parts it holds, with fresh tags.</summary>
        public static ERROR.code_t receive(string key, receive_o_t* options, int* n_parts, PART_t** parts)
        {
            *n_parts = 0;
            *parts = null;
            if (!Kernel.Started) return Kernel.NotStarted("PART.receive");
            var name = Name(key);
            int guise = Guise, format = (int)(options != null ? options->transmit_format : transmit_format_t.text);
            int namlen = name.Length - 1, skiphd = (int)PK_LOGICAL_t.PK_LOGICAL_true, strid = 0, ifail = 0;
            fixed (byte* pn = name)
                Kernel.Frustrum.ffoprd(&guise, &format, pn, &namlen, &skiphd, &strid, &ifail);
            if (ifail != 0) return Kernel.Fail(ERROR.code_t.file_read_failure, "PART.receive");
            var data = new List<byte>();
            var buffer = new byte[Chunk];
            fixed (byte* pb = buffer)
                while (true)
                {
                    int nmax = Chunk, nactual = 0;
                    Kernel.Frustrum.ffread(&guise, &strid, &nmax, pb, &nactual, &ifail);
                    if (ifail != 0) break;
                    data.AddRange(buffer.Take(nactual));
                }
            int action = (int)PK_FILE_action_t.PK_FILE_close_c_n, closeFail = 0;
            Kernel.Frustrum.ffclos(&guise, &strid, &action, &closeFail);
            if (ifail != (int)PK_ERROR_ifail_t.PK_ERROR_end_of_frustrum_file) return Kernel.Fail(ERROR.code_t.file_read_failure, "PART.receive");
            var read = Kernel.Read(Encoding.UTF8.GetString(data.ToArray()));
            if (read == null) return Kernel.Fail(ERROR.code_t.PK_ERROR_corrupt_data, "PART.receive");
            var map = Kernel.Adopt(read);
            Kernel.Tags(read.Where(e => e.Body == 0 && (e.Class == CLASS_t.BODY || e.Class == CLASS_t.ASSEMBLY)).Select(e => map[e.Tag]), n_parts, parts);
            return ERROR.code_t.no_errors;
        }
    }
}
