/*
 * Calls the Frustrum and DeltaFrustrum classes through pointer arguments, the way the kernel calls
 * them. Helpers build a name with a terminating slot, open a file for text reading, and read a
 * stream in 5-byte chunks until ifail is nonzero. The tests cover finding the file's extension and
 * skipping the standard header on read, reading files with no header, failures on a missing file
 * or an unknown stream, writing with the extension and header added and deleting on close, and the
 * rules for opening, writing, reading and deleting deltas.
 */
using System;
using System.IO;
using System.Text;
using DRARINIX.Drivers;
using PLMComponents.Parasolid;
using PLMComponents.Parasolid.PK_.Unsafe;
using Xunit;

namespace Tests.Drivers
{
    /// <summary>The frustrum's own file and delta rules, called directly as the kernel calls them.</summary>
    public unsafe class FrustrumFileTests : IDisposable
    {
        const int Normal = (int)PK_PART_transmit_f_t.PK_PART_transmit_normal;
        const int Text = (int)PK_PART_transfer_mode_t.PK_PART_transfer_mode_text;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test has its own Frustrum, which
        /// Dispose stops.
        /// </summary>
        readonly Frustrum frustrum = new Frustrum();
        readonly string dir = Path.Combine(Path.GetTempPath(), "frustrum-" + Guid.NewGuid().ToString("N"));

        public FrustrumFileTests() { Directory.CreateDirectory(dir); }

        public void Dispose()
        {
            int ifail;
            // StopFrustrum runs before the folder is deleted, and its ifail is not checked.
            frustrum.StopFrustrum(&ifail);
            Directory.Delete(dir, true);
        }

        static UCHAR_t[] Name(string s)
        {
            // The array is one longer than the string; the last element is left at its default
            // value as the terminator.
            var name = new UCHAR_t[s.Length + 1];
            for (int i = 0; i < s.Length; i++) name[i] = new UCHAR_t(s[i]);
            return name;
        }

        int OpenRead(string file, bool skipHeader, out int strid)
        {
            int id;
            // The array stays pinned only while the open call runs.
            fixed (UCHAR_t* name = Name(file))
            {
                // Returns the open's failure code, 0 on success, and passes the stream id out
                // through id.
                int res = frustrum.OpenUnicodeReadFrustrumFile(Normal, Text, name, (LOGICAL_t)skipHeader, &id);
                strid = id;
                return res;
            }
        }

        string ReadAll(int strid, out int lastFail)
        {
            var text = new StringBuilder();
            // At most 5 bytes come back per call, so the 17-byte data-after-header takes at least
            // four reads and is joined across chunk borders.
            var buffer = new byte[5];
            int guise = Normal, nmax = buffer.Length, nactual = 0, ifail = 0;
            // The loop reads once before testing ifail and appends only chunks read with ifail 0;
            // the failing read ends the loop and its code is returned in lastFail.
            fixed (byte* b = buffer)
                for (frustrum.ReadFromFrustrumFile(&guise, &strid, &nmax, b, &nactual, &ifail); ifail == 0; frustrum.ReadFromFrustrumFile(&guise, &strid, &nmax, b, &nactual, &ifail))
                    text.Append(Encoding.ASCII.GetString(buffer, 0, nactual));
            lastFail = ifail;
            return text.ToString();
        }

        [Fact]
        public void ReadFindsTheLongExtensionSkipsTheHeaderAndEndsWithEndOfFile()
        {
            // On disk the file has the long extension .xmt_txt, while the open below passes the
            // bare name part.
            File.WriteAllText(Path.Combine(dir, "part.xmt_txt"),
                "\n**ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz**************************\r\n**PART1;\n" +
                "**END_OF_HEADER*****************************************************************\ndata-after-header");
            // With skipHeader true, only what follows the END_OF_HEADER line is returned.
            Assert.Equal(0, OpenRead(Path.Combine(dir, "part"), true, out int strid));
            Assert.Equal("data-after-header", ReadAll(strid, out int lastFail));
            Assert.Equal((int)PK_ERROR_ifail_t.PK_ERROR_end_of_frustrum_file, lastFail);
        }

        [Theory]
        [InlineData("\nfirst line\nsecond\n")]
        [InlineData("no line end")]
        [InlineData("\n\n")]
        public void ReadWithoutTheStandardHeaderStartsAgainFromTheTop(string content)
        {
            // None of these contents has the standard header, so the skipping reader returns the
            // whole file from its first byte, including a file with no line end and one made only
            // of line ends.
            File.WriteAllText(Path.Combine(dir, "plain.x_t"), content);
            Assert.Equal(0, OpenRead(Path.Combine(dir, "plain.x_t"), true, out int strid));
            Assert.Equal(content, ReadAll(strid, out _));
        }

        [Fact]
        public void OpeningAMissingFileOrReadingAnUnknownStreamFails()
        {
            Assert.Equal((int)PK_ERROR_ifail_t.PK_ERROR_NOFILE, OpenRead(Path.Combine(dir, "missing.x_t"), false, out _));
            // Stream id 3 was never opened on this frustrum, so the read fails with an external
            // read error.
            int guise = Normal, strid = 3, nmax = 4, nactual = 0, ifail = 0;
            byte* buffer = stackalloc byte[4];
            frustrum.ReadFromFrustrumFile(&guise, &strid, &nmax, buffer, &nactual, &ifail);
            Assert.Equal((int)PK_ERROR_ifail_t.PK_ERROR_extnl_read_err, ifail);
        }

        [Fact]
        public void WriteAddsTheShortExtensionAndHeaderAndCloseWithDeleteRemovesTheFile()
        {
            int strid, guise = Normal, ifail = 0, n = 4;
            // The null-terminated text goes into the header's PART2 section.
            byte[] part2 = Encoding.ASCII.GetBytes("SCH=x;\0");
            fixed (UCHAR_t* name = Name(Path.Combine(dir, "out")))
            fixed (byte* p2 = part2)
                Assert.Equal(0, frustrum.OpenUnicodeWriteFrustrumFile(Normal, Text, name, p2, &strid));
            fixed (byte* data = Encoding.ASCII.GetBytes("BODY"))
                frustrum.WriteToFrustrumFile(&guise, &strid, &n, data, &ifail);
            Assert.Equal(0, ifail);
            // This close action keeps the file, which the asserts below read.
            int action = (int)PK_FILE_action_t.PK_FILE_close_c_n;
            frustrum.CloseFrustrumFile(&guise, &strid, &action, &ifail);

            string file = Path.Combine(dir, "out.x_t");
            string text = File.ReadAllText(file);
            Assert.Contains("FORMAT=text;\nGUISE=transmit;", text);
            Assert.Contains("**PART2;\nSCH=x;\n**PART3;\n**END_OF_HEADER", text);
            // The data follows the header's closing star line directly.
            Assert.EndsWith("*\nBODY", text);

            Assert.Equal(0, OpenRead(file, true, out strid));
            // The other close action, used on the stream reopened for reading, deletes the file.
            action = (int)PK_FILE_action_t.PK_FILE_close_c_d;
            frustrum.CloseFrustrumFile(&guise, &strid, &action, &ifail);
            Assert.Equal(0, ifail);
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void DeltasAreKeyedFromOneAndReadOnlyOncePerOpening()
        {
            // The first delta opened for write gets key 1.
            var deltas = new DeltaFrustrum();
            DELTA_t key;
            Assert.Equal(ERROR.code_t.no_errors, deltas.OpenDeltaForWrite(new PMARK_t(5), &key));
            Assert.Equal(1, key.Value);
            byte* bytes = stackalloc byte[3];
            bytes[0] = 1; bytes[1] = 2; bytes[2] = 3;
            Assert.Equal(ERROR.code_t.no_errors, deltas.WriteDelta(key, 3, bytes));
            // A delta that is still open for write cannot be deleted.
            Assert.Equal(ERROR.code_t.PK_ERROR_bad_delta, deltas.DeleteDelta(key));
            deltas.CloseDelta(key);

            // Key 0 is never given out, so it cannot be opened.
            Assert.Equal(ERROR.code_t.PK_ERROR_bad_delta, deltas.OpenDeltaForRead(new DELTA_t(0)));
            Assert.Equal(ERROR.code_t.no_errors, deltas.OpenDeltaForRead(key));
            // A second open for read without a close between is refused.
            Assert.Equal(ERROR.code_t.PK_ERROR_bad_delta, deltas.OpenDeltaForRead(key));
            byte* back = stackalloc byte[4];
            // Asking for 4 bytes from a 3-byte delta reports corrupt data; the read of exactly 3
            // that follows still succeeds and ends with the byte 3.
            Assert.Equal(ERROR.code_t.PK_ERROR_corrupt_data, deltas.ReadDelta(key, 4, back));
            Assert.Equal(ERROR.code_t.no_errors, deltas.ReadDelta(key, 3, back));
            Assert.Equal(3, back[2]);
            // A delta that is open for read refuses writes.
            Assert.Equal(ERROR.code_t.PK_ERROR_bad_delta, deltas.WriteDelta(key, 1, bytes));
            deltas.CloseDelta(key);
            // Once closed, the delta can be deleted, and its key no longer opens.
            Assert.Equal(ERROR.code_t.no_errors, deltas.DeleteDelta(key));
            Assert.Equal(ERROR.code_t.PK_ERROR_bad_delta, deltas.OpenDeltaForRead(key));
        }
    }
}
