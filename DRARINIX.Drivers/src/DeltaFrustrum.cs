/*
 * Stores deltas in memory in a list, where each delta's key is its list index plus one. A delta is
 * created by OpenDeltaForWrite, filled by WriteDelta, closed, then reopened with OpenDeltaForRead
 * and read in order by ReadDelta, and removed by DeleteDelta once closed. Each keyed method checks
 * the key range and null slot first and reports a PK_ERROR code. Because Delta is a struct stored
 * as object, each method unboxes a copy, edits it and writes it back into the list; without that
 * write-back the change would be lost.
 */
using System;
using System.Collections.Generic;
using PLMComponents;
using PLMComponents.Parasolid;
using PK_ = PLMComponents.Parasolid.PK_;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DRARINIX.Drivers
{
    class DeltaFrustrum
    {
        /// <summary>
        /// Buffer data holds nBytes valid bytes in a capacity rounded to 1024-byte chunks; offset
        /// is the read cursor, open is set in either mode, and openForRead marks read mode.
        /// </summary>
        struct Delta
        {
            public PK_.Unsafe.PMARK_t pmark;
            public byte[] data;
            public UInt32 nBytes;
            public int offset;
            public bool openForRead;
            public bool open;

            /// <summary>
            /// The argument is ignored; it only lets every field be set to the empty state.
            /// </summary>
            public Delta(bool dummy)
            {
                pmark = new PK_.Unsafe.PMARK_t();
                nBytes = 0;
                data = null;
                offset = 0;
                open = false;
                openForRead = false;
            }
        }

        #region Private Members

        /// <summary>
        /// Number of deleted slots; when it reaches the list count, DeleteDelta clears the list.
        /// </summary>
        int NullObjectCnt;
        
        /// <summary>
        /// Deleted entries become null rather than being removed, so later deltas keep the index
        /// their key points to.
        /// </summary>
        List<System.Object> deltaList = new List<System.Object>();

        #endregion
        public DeltaFrustrum()
        {
        }

        public PK_.Unsafe.ERROR.code_t OpenDeltaForRead(PK_.Unsafe.DELTA_t key)
        {
            Delta delta = new Delta(true);
            // Key 0 maps to -1 and fails the range check.
            int foundIndex = (int)key.Value - 1;

            if (foundIndex >= deltaList.Count || foundIndex < 0)
            {
                return PK_.Unsafe.ERROR.code_t.PK_ERROR_bad_delta;
            }
            else
            {
                System.Object obj = deltaList[foundIndex];

                if (obj == null)
                {
                    return PK_.Unsafe.ERROR.code_t.PK_ERROR_bad_delta;
                }
                delta = (Delta)obj;

                // A delta already open for reading is refused.
                if (delta.openForRead)
                {
                    return PK_.Unsafe.ERROR.code_t.PK_ERROR_bad_delta;
                }

                // Offset is reset so each opening reads from byte 0 again.
                delta.open = true;
                delta.openForRead = true;
                delta.offset = 0;
                //update deltalist
                deltaList[foundIndex] = delta;
                return PK_.Unsafe.ERROR.code_t.PK_ERROR_no_errors;
            }
        }

        public unsafe PK_.Unsafe.ERROR.code_t OpenDeltaForWrite(PK_.Unsafe.PMARK_t pmark, PK_.Unsafe.DELTA_t* key)
        {
            try
            {
                Delta delta = new Delta(true);
                delta.pmark = pmark;
                delta.open = true;

                deltaList.Add(delta);

                (*key) = (PK_.Unsafe.DELTA_t)(uint)deltaList.Count;

                return PK_.Unsafe.ERROR.code_t.PK_ERROR_no_errors;
            }
            catch
            {
                // Any exception while adding is reported as out of memory.
                return PK_.Unsafe.ERROR.code_t.PK_ERROR_out_of_memory;
            }
        }

        public unsafe PK_.Unsafe.ERROR.code_t WriteDelta(PK_.Unsafe.DELTA_t key, UInt32 nBytes, byte* bytes)
        {
            Delta delta = new Delta(true);
            int foundIndex = (int)key.Value - 1;
            if (foundIndex >= deltaList.Count || foundIndex < 0)
            {
                return PK_.Unsafe.ERROR.code_t.PK_ERROR_bad_delta;
            }
            else
            {
                System.Object obj = deltaList[foundIndex];
                if (obj == null)
                {
                    return PK_.Unsafe.ERROR.code_t.PK_ERROR_bad_delta;
                }
                delta = (Delta)obj;
                // Writes need a delta open in write mode; closed deltas and deltas reopened for
                // reading are refused.
                if (!delta.open)
                {
                    return PK_.Unsafe.ERROR.code_t.PK_ERROR_bad_delta;
                }

                if (delta.openForRead)
                {
                    return PK_.Unsafe.ERROR.code_t.PK_ERROR_bad_delta;
                }

                try
                {

                    // The first write sizes the buffer to whole 1024-byte chunks: 1500 bytes gives
                    // DivRem 1 remainder 476, rounded up to 2 chunks, so 2048 bytes.
                    if (delta.data == null)
                    {
                        Int64 nChunks;
                        Int64 remB;
                        nChunks = Math.DivRem((Int64)nBytes, 1024L, out remB);
                        if (remB > 0)
                        {
                            nChunks++;
                        }
                        if (nChunks > 0)
                        {
                            delta.data = new byte[nChunks * 1024];
                        }
                    }
                    else
                    {
                        Int64 newBytes;
                        Int64 nChunks;
                        Int64 remB;

                        // newBytes is the shortfall between the needed end and the current
                        // capacity: with capacity 2048 and 1500 stored, a 600-byte write gives 52,
                        // one more chunk, so 3072 bytes; a 300-byte write gives -248, zero chunks
                        // and no growth.
                        newBytes = nBytes - delta.data.Length + delta.nBytes;

                        nChunks = Math.DivRem(newBytes, 1024L, out remB);
                        if (remB > 0)
                        {
                            nChunks++;
                        }
                        if (nChunks > 0)
                        {
                            byte[] buff = delta.data;
                            //expand the array by chunck
                            delta.data = new byte[buff.Length + nChunks * 1024];
                            // The old bytes are copied to the same offsets in the larger buffer.
                            System.Buffer.BlockCopy(buff, 0, delta.data, 0, buff.Length); 
                        }
                    }
                    IntPtr ptrbytes = new IntPtr(bytes);

                    // Appends at the current length, so consecutive writes concatenate.
                    Marshal.Copy(ptrbytes, delta.data, (int)delta.nBytes, (int)nBytes);
                    delta.nBytes += nBytes;
                    //update the delta list
                    deltaList[foundIndex] = delta;
                    return PK_.Unsafe.ERROR.code_t.PK_ERROR_no_errors;
                }
                catch
                {
                    // Allocation or copy failures are reported as out of memory, and the stored
                    // delta stays as it was because the edited copy was not written back.
                    return PK_.Unsafe.ERROR.code_t.PK_ERROR_out_of_memory;
                }
            }
        }

        public unsafe PK_.Unsafe.ERROR.code_t ReadDelta(PK_.Unsafe.DELTA_t key, UInt32 nBytes, byte * bytes)
        {
            Delta delta = new Delta(true);

            int foundIndex = (int)key.Value - 1;

            if (foundIndex >= deltaList.Count || foundIndex < 0)
            {
                return PK_.Unsafe.ERROR.code_t.PK_ERROR_bad_delta;
            }
            else
            {
                System.Object obj = deltaList[foundIndex];
                if (obj == null)
                {
                    return PK_.Unsafe.ERROR.code_t.PK_ERROR_bad_delta;
                }
                delta = (Delta)obj;

                if (!delta.open || !delta.openForRead)
                {
                    return PK_.Unsafe.ERROR.code_t.PK_ERROR_bad_delta;
                }

                // Reading past the written length returns corrupt_data and leaves the offset
                // unchanged; with 100 bytes written and offset 80, a 30-byte read fails.
                if (nBytes + delta.offset > delta.nBytes)
                {
                    return PK_.Unsafe.ERROR.code_t.PK_ERROR_corrupt_data;
                }

                // A null destination copies nothing but still advances the offset, skipping
                // nBytes.
                if (bytes != null)
                {
                    IntPtr ptrBytes = new IntPtr(bytes);
                    Marshal.Copy(delta.data, delta.offset, ptrBytes, (int)nBytes);
                   
                }

                delta.offset += (int)nBytes;
                
                //update the delta list
                deltaList[foundIndex] = delta;
                return PK_.Unsafe.ERROR.code_t.PK_ERROR_no_errors;

            }
        }

        public PK_.Unsafe.ERROR.code_t DeleteDelta(PK_.Unsafe.DELTA_t key)
        {
            Delta delta = new Delta(true);
            int foundIndex = (int)key.Value - 1;

            if (foundIndex >= deltaList.Count || foundIndex < 0)
            {
                return PK_.Unsafe.ERROR.code_t.PK_ERROR_bad_delta;
            }
            else
            {
                System.Object obj = deltaList[foundIndex];

                if (obj == null)
                {
                    return PK_.Unsafe.ERROR.code_t.PK_ERROR_bad_delta;
                }
                delta = (Delta)obj;

                // Deltas open in either mode cannot be deleted until closed.
                if (delta.open)
                {
                    return PK_.Unsafe.ERROR.code_t.PK_ERROR_bad_delta;
                }
                // With keys 1 to 3, deleting 1 and 2 leaves the count at 2; deleting 3 brings it
                // to 3, equal to the list count, so the list is emptied.
                deltaList[foundIndex] = null;
                if (++NullObjectCnt == deltaList.Count)
                {
                    deltaList.Clear();
                    NullObjectCnt = 0;
                }
                return PK_.Unsafe.ERROR.code_t.PK_ERROR_no_errors;
            }
        }

        public PK_.Unsafe.ERROR.code_t CloseDelta(PK_.Unsafe.DELTA_t key)
        {
            Delta delta = new Delta(true);
            int foundIndex = (int)key.Value - 1;

            if (foundIndex >= deltaList.Count || foundIndex < 0)
            {
                return PK_.Unsafe.ERROR.code_t.PK_ERROR_bad_delta;
            }
            else
            {
                System.Object obj = deltaList[foundIndex];

                if (obj == null)
                {
                    return PK_.Unsafe.ERROR.code_t.PK_ERROR_bad_delta;
                }
                delta = (Delta)obj;

                // Clearing both flags lets the delta be reopened for reading or deleted; closing
                // an already closed delta also succeeds.
                delta.open = false;
                delta.openForRead = false;
                deltaList[foundIndex] = delta;
                return PK_.Unsafe.ERROR.code_t.PK_ERROR_no_errors;
            }
        }

        /// <summary>
        /// Counts slots not yet deleted, whether open or closed.
        /// </summary>
        int GetOpenDeltaCount()
        {
            int count = 0;
            for (int i = 0; i < deltaList.Count; i++)
            {
                if (deltaList[i] != null)
                {
                    count++;
                }
            }
            return count;
        }
    }
}
