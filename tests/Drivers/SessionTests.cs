/*
 * Starts a real kernel session for each test and checks the driver utilities against it. The
 * kernel is one per process, so these tests share a collection with parallel runs turned off, and
 * the constructor stops any session left by an earlier test before starting its own; Dispose stops
 * it and deletes the temporary folder. The tests cover starting and stopping, the finalizing of a
 * session that never started, saving a part and reading it back, entity queries, colour and
 * transforms, rolling back to a partition mark, and the bulletin board's reports.
 */
using System;
using System.Collections;
using System.IO;
using DRARINIX.Drivers;
using Xunit;

namespace Tests.Drivers
{
    /// <summary>The kernel is one per process, so every test that starts it runs in this collection.</summary>
    [CollectionDefinition("Kernel", DisableParallelization = true)]
    public class KernelCollection { }

    /// <summary>
    /// Joins the Kernel collection, so no other test in that collection runs at the same time.
    /// </summary>
    [Collection("Kernel")]
    public class SessionTests : IDisposable
    {
        readonly Session session = new Session();
        readonly string dir = Path.Combine(Path.GetTempPath(), "drivers-" + Guid.NewGuid().ToString("N"));

        public SessionTests()
        {
            Directory.CreateDirectory(dir);
            // A document or the main window of an earlier test may hold the process's session.
            ParasolidKernel.StopSession();
            // Start returns true on success; if it fails, the constructor throws and the test does
            // not run.
            Assert.True(session.Start());
        }

        public void Dispose()
        {
            session.Stop();
            Directory.Delete(dir, true);
        }

        [Fact]
        public void StartRunsTheKernelAndStopEndsIt()
        {
            Assert.True(PsUtility.IsParasolidSessionValid());
            Assert.False(BulletinBoard.IsBulletinBoardON());
            // One board per process: while the session's board stands a second is refused.
            Assert.Equal("Multiple Sessions cannot be created", Assert.Throws<Exception>(() => BulletinBoard.Initialize()).Message);
            // Stopping and starting the same object again shows that a session can be restarted.
            Assert.True(session.Stop());
            Assert.False(PsUtility.IsParasolidSessionValid());
            Assert.True(session.Start());
            Assert.True(PsUtility.IsParasolidSessionValid());

            // A session object that never started leaves the running kernel alone when it is collected.
            DropASessionThatNeverStarted();
            // Forces a collection and waits for finalizers, so the dropped Session's finalizer has
            // run before the check below.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Assert.True(PsUtility.IsParasolidSessionValid());
        }

        /// <summary>
        /// NoInlining keeps the new Session in its own frame, so no local in the calling test can
        /// keep it reachable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void DropASessionThatNeverStarted()
        {
            new Session();
        }

        [Fact]
        public void PartIsSavedAndReadBackThroughTheFrustrumFiles()
        {
            int body = PsUtility.CreatePointBody(new double[] { 1, 2, 3 });
            // A fresh body has no __ESID attribute, which the call reports as -1.
            Assert.Equal(-1, PsUtility.GetESAttributeValueWithGiveName(body, "__ESID", out int esid));
            // Gives the body the value 7, which becomes its key when the file is read back.
            PsUtility.SetAttributeDef(esid, body, 7);

            string name = Path.Combine(dir, "part");
            // Saved under a name with no extension.
            PsUtility.SavePSFile(new ArrayList { body }, name);
            // Transmit adds the short binary extension and the frustrum writes the standard header.
            string file = name + ".x_b";
            Assert.StartsWith("**ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz", File.ReadAllText(file));

            // Reading returns the bodies keyed by that attribute value, so the one body is found
            // under 7.
            SortedList read = PsUtility.ReadParasolidFile(file);
            Assert.Equal(new object[] { 7 }, new ArrayList(read.Keys).ToArray());
            int copy = (int)read[7];
            // Reading makes a new body instead of returning the one that was saved.
            Assert.NotEqual(body, copy);
            Assert.True(PsUtility.IsPointBody(copy));
            Assert.Equal(7, PsUtility.GetESAttributeValue(copy));
            var box = PsUtility.GetBoundingBox(copy);
            // A point body's bounding box has that point as both corners.
            Assert.Equal(new[] { 1.0, 2.0, 3.0, 1.0, 2.0, 3.0 }, new[] { box.xmin, box.ymin, box.zmin, box.xmax, box.ymax, box.zmax });
        }

        [Fact]
        public void QueriesAnswerFromWhatTheKernelHolds()
        {
            int body = PsUtility.CreatePointBody(new double[] { 4, 5, 6 });
            Assert.True(PsUtility.IsBody(body));
            Assert.False(PsUtility.IsSolidBody(body));
            Assert.False(PsUtility.IsFace(body));

            var colour = System.Drawing.Color.Empty;
            // A body with no colour set yet makes GetEntityColor return false.
            Assert.False(PsUtility.GetEntityColor(body, ref colour));
            Assert.True(PsUtility.SetEntityColor(body, System.Drawing.Color.FromArgb(255, 255, 0, 255)));
            Assert.True(PsUtility.GetEntityColor(body, ref colour));
            Assert.Equal(System.Drawing.Color.FromArgb(255, 255, 0, 255), colour);

            int moved = 0;
            // The matrix shifts x by 10 and puts the result in moved: its x is 4+10=14, while the
            // original body stays at 4.
            PsUtility.TransformBody(new double[,] { { 1, 0, 0, 10 }, { 0, 1, 0, 0 }, { 0, 0, 1, 0 }, { 0, 0, 0, 1 } }, body, 1e-6, ref moved);
            Assert.Equal(14.0, PsUtility.GetBoundingBox(moved).xmin);
            Assert.Equal(4.0, PsUtility.GetBoundingBox(body).xmin);
        }

        [Fact]
        public void GoingToAPartitionMarkRollsBackThroughTheDeltaFrustrum()
        {
            int mark = 0;
            // The mark is taken before the body exists, so going back to it removes the body.
            Assert.True(PsUtility.CreatePMark(ref mark));
            int body = PsUtility.CreatePointBody(new double[] { 0, 0, 0 });
            Assert.True(PsUtility.IsValidEnty(body));
            Assert.True(PsUtility.GotoPmark(mark));
            Assert.False(PsUtility.IsValidEnty(body));
            Assert.True(PsUtility.DeletePMark(mark));
        }

        [Fact]
        public void BulletinBoardReportsNewPartsOnceAndOnlyWhileLive()
        {
            // This body is made before the board starts, so it is not reported.
            PsUtility.CreatePointBody(new double[] { 0, 0, 0 });
            BulletinBoard.StartBB();
            Assert.True(BulletinBoard.IsBulletinBoardON());
            int body = PsUtility.CreatePointBody(new double[] { 1, 1, 1 });
            int copy = 0;
            PsUtility.CopyEntity(body, ref copy);

            ArrayList added = new ArrayList(), deleted = new ArrayList(), changed = new ArrayList();
            BulletinBoard.GetModifiedEntity(ref added, true, ref deleted, true, ref changed, true);
            // Points and vertices made with the bodies are not parts, so only the two bodies count.
            Assert.Equal(new object[] { body, copy }, added.ToArray());

            PsUtility.DeleteEntity(copy);
            // After CloseBB the body made next is not reported, so added still holds two entries,
            // while the deletion of copy, made while the board was on, is listed.
            BulletinBoard.CloseBB();
            PsUtility.CreatePointBody(new double[] { 2, 2, 2 });
            BulletinBoard.GetModifiedEntity(ref added, true, ref deleted, true, ref changed, false);
            Assert.Equal(2, added.Count);
            Assert.Contains(copy, deleted.ToArray());
        }
    }
}
