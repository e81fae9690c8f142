using System;
using System.Collections;
using PLMComponents.Parasolid.PK_.Unsafe;

namespace DRARINIX.Drivers
{
	/// <summary>
	/// This class represents an instance of the Parasolid session.
	/// </summary>
	public partial class Session
	{
		/// <summary>
		/// The inital Partition.
		/// </summary>
		unsafe PARTITION_t m_pInitPartition;
		Frustrum frust = new Frustrum();
		DeltaFrustrum deltaFrust = new DeltaFrustrum();
		SESSION.frustrum_t m_frustrum;
		DELTA.frustrum_t m_deltaFrustrum;
		ERROR.frustrum_t m_errFrustrum;
		MEMORY.frustrum_t m_memFrustrum;
		bool m_started;
		
		public Session()
		{
		}
		
		~Session()
		{
			// The finalizer calls Stop only when this object started the kernel session and has
			// not stopped it, so an unstopped session is stopped when this object is collected.
			if (m_started)
				Stop();
		}
		/// <summary>
		/// Starts a Session by registering the various callbacks and starting
		/// the kernel session.
		/// </summary>
		/// <returns> true if success else false</returns>
		unsafe public bool Start()
		{
			bool ret = true;
			SESSION.frustrum_t pFrustrum = new SESSION.frustrum_t();
			pFrustrum.fstart =  new FSTART.f_t (frust.StartFrustrum);
			pFrustrum.fstop =  new FSTOP.f_t(frust.StopFrustrum);
			pFrustrum.fabort =  new FABORT.f_t(frust.AbortFrustrum);
			pFrustrum.fmallo =  new FMALLO.f_t(frust.GetMemory);
			pFrustrum.fmfree =  new FMFREE.f_t(frust.ReturnMemory);
			pFrustrum.ffoprd =  new FFOPRD.f_t(frust.OpenReadFrustrumFile);
			pFrustrum.ffopwr =  new FFOPWR.f_t(frust.OpenWriteFrustrumFile);
			pFrustrum.ffclos =  new FFCLOS.f_t(frust.CloseFrustrumFile);
			pFrustrum.ffread =  new FFREAD.f_t(frust.ReadFromFrustrumFile);
			pFrustrum.ffwrit =  new FFWRIT.f_t(frust.WriteToFrustrumFile);
			pFrustrum.goclsg =  new GOCLSG.f_t(frust.GOCloseSegment);
			pFrustrum.goopsg =  new GOOPSG.f_t(frust.GOOpenSegment);
			pFrustrum.gosgmt =  new GOSGMT.f_t(frust.GOSegment);
			pFrustrum.ucoprd =  new UCOPRD.f_t(frust.OpenUnicodeReadFrustrumFile);
			pFrustrum.ucopwr =  new UCOPWR.f_t(frust.OpenUnicodeWriteFrustrumFile);

			ERROR.code_t errorCode = ERROR.code_t.no_errors;
			// Each registration step runs only while every earlier one succeeded, so the first
			// failure stops the sequence and the kernel session is never started.
			errorCode = SESSION.register_frustrum(pFrustrum);
			m_frustrum = pFrustrum;
			if (errorCode != ERROR.code_t.no_errors)
				ret = false;
			
			if (ret)
			{
				DELTA.frustrum_t pDelFrustrum = new DELTA.frustrum_t();
				pDelFrustrum.open_for_read_fn = new DELTA.open_for_read_f_t (deltaFrust.OpenDeltaForRead);
				pDelFrustrum.open_for_write_fn = new DELTA.open_for_write_f_t(deltaFrust.OpenDeltaForWrite);
				pDelFrustrum.read_fn = new DELTA.read_f_t(deltaFrust.ReadDelta);
				pDelFrustrum.write_fn = new DELTA.write_f_t(deltaFrust.WriteDelta);
				pDelFrustrum.close_fn = new DELTA.close_f_t(deltaFrust.CloseDelta);
				pDelFrustrum.delete_fn = new DELTA.delete_f_t(deltaFrust.DeleteDelta);
				errorCode = DELTA.register_callbacks (pDelFrustrum);
				m_deltaFrustrum = pDelFrustrum;
			}
			// errorCode still holds the last result when a block was skipped, so this check keeps
			// ret false and does not reset it.
			if (errorCode != ERROR.code_t.no_errors)
				ret = false;
			
			if (ret)
			{
				ERROR.frustrum_t pErrFrustrum = new ERROR.frustrum_t();
				pErrFrustrum.handler_fn = new ERROR.handler_f_t (this.PKErrorHandler);
				errorCode = ERROR.register_callbacks (pErrFrustrum);
				m_errFrustrum = pErrFrustrum;
			}
			if (errorCode != ERROR.code_t.no_errors)
				ret = false;
			
			if (ret)
			{
				MEMORY.frustrum_t pMemFrustrum = new MEMORY.frustrum_t();
				pMemFrustrum.alloc_fn = new MEMORY.alloc_f_t(frust.GetPKInterfaceMemory);
				pMemFrustrum.free_fn = new MEMORY.free_f_t(frust.ReturnPKInterfaceMemory);
				errorCode = MEMORY.register_callbacks (pMemFrustrum);
				m_memFrustrum = pMemFrustrum;
			}
			if (errorCode != ERROR.code_t.no_errors)
				ret = false;
			
			if (ret)
			{
				// Every callback table must already be registered at this point, since the start
				// call comes after all four registrations.
				SESSION.start_o_t sessionOpts = new SESSION.start_o_t(true);
				errorCode = SESSION.start (&sessionOpts);
			}
			if (errorCode != ERROR.code_t.no_errors)
				ret = false;
			else
			{
				m_started = true;
				PARTITION_t currPartition ;
				// The partition that is current straight after start is kept so
				// ResetSessionPartition can return to it later. If this query fails, Start still
				// returns true and the stored partition keeps its earlier value.
				errorCode = SESSION.ask_curr_partition (&currPartition);
				if (errorCode == ERROR.code_t.no_errors)
				{
					m_pInitPartition = currPartition;
				}
			}
			// BulletinBoard is set up only after a full, successful start, and Stop clears it
			// again.
			if(ret==true)
				BulletinBoard.Initialize();

			return ret;
		}
		public void ResetSessionPartition ()
		{
			ERROR.code_t errorCode = ERROR.code_t.no_errors;
			errorCode = PARTITION.set_current (m_pInitPartition);
			if (errorCode != ERROR.code_t.no_errors)
				throw new System.Exception();
		}
		/// <summary>
		/// This method stops a session by calling the stop of the Parasolid kernel.
		/// </summary>
		/// <returns> true if success else false</returns>
		public bool Stop ()
		{
			bool ret = true;
			ERROR.code_t errorCode = ERROR.code_t.no_errors;
			errorCode = SESSION.stop ();
			// The BulletinBoard reference is cleared even when the kernel stop call fails.
			BulletinBoard.BBClassVariable= null;
			m_started = false;
			if (errorCode != ERROR.code_t.no_errors)
				ret = false;
			return ret;
		}

		/// <summary>
		/// This method will restart the Parasolid session
		/// </summary>
		public void Restart ()
		{
			try
			{
				// Start reports failure through its return value, not an exception, so this catch
				// only sees exceptions thrown inside Stop or Start, and a failed restart can
				// return normally.
				this.Stop ();
				this.Start ();
			}
			catch
			{
				throw new System.Exception ("Could not restart Session");
			}
			return ;
		}
		public unsafe check_fault_t[][] CheckBodies ()
		{
			BODY_t[] AllBodies = GetBodies();

			return CheckBodies(AllBodies);
		}

		public unsafe check_fault_t[][] CheckBodies (BODY_t[] bodies)
		{
			// The result has one entry per input body and keeps the input order. A body with no
			// faults gets an empty array, not null.
			check_fault_t[][] faultsArray = new check_fault_t[bodies.Length][];
			
			for (int idx = 0; idx < bodies.Length;idx++)
			{
				faultsArray[idx] = CheckBody (bodies[idx]);
			}

			return faultsArray;
		}
		/// <summary>
		/// This method will check a body for any faults
		/// </summary>
		/// <param name="body"> The body to be checked</param>
		/// <returns> All the Check Faults</returns>
		
		unsafe public check_fault_t[] CheckBody (BODY_t body)
		{
			check_fault_t* faults = null;
			int n_faults = 0;
			BODY.check_o_t pOptions = new BODY.check_o_t(true);
			// The kernel allocates the fault array. It is copied into managed memory and then
			// released with MEMORY.free. The error code from the check is ignored, so a failed
			// check gives an empty result.
			BODY.check  (body, &pOptions,&n_faults,&faults);
			
			check_fault_t[] checkFaults = new check_fault_t[n_faults];

			for (int idx = 0; idx < n_faults;idx++)
            {
                checkFaults[idx] = faults[idx];
            }
			
			// The kernel array is freed only when it has entries, so a zero count never passes the
			// null pointer to MEMORY.free.
			if(n_faults!=0)
			{
				MEMORY.free (faults);
			}
			return checkFaults;
		}

		/// <summary>
		/// This will give all the parts in the session
		/// </summary>
		/// <returns> Array of all the Parts</returns>
		unsafe public PART_t[] GetParts()
		{
			PART_t[]partsTagArray;
			int	numparts = 0;
			PART_t	*parts;
			SESSION.ask_parts(&numparts,&parts);

			partsTagArray = new PART_t[numparts];
							
			for (int i=0; i<numparts; i++)
                partsTagArray[i]=parts[i];

			// Same ownership rule as in CheckBody: copy the kernel array, then free it only when
			// the count is nonzero.
			if(numparts!=0)
			{
				MEMORY.free (parts);
			}
			return partsTagArray;
		}
		unsafe public BODY_t[] GetBodies()
		{
			ArrayList bodiesTagArrayList = new ArrayList();
			PART_t[] parts = GetParts();
			for (int i=0; i<parts.Length; i++)
			{
				CLASS_t parttype;
				ENTITY.ask_class((ENTITY_t)parts[i], &parttype);
				if( parttype == CLASS_t.BODY)
				{
					bodiesTagArrayList.Add (parts[i]);
				}
				else if ( parttype == CLASS_t.ASSEMBLY)
				{
					ASSEMBLY_t levelAssembly = new ASSEMBLY_t();
					// An assembly is flattened into a level assembly, and its parts are added as
					// if they were bodies. For example, a session with one body and one assembly
					// of three parts returns four tags.
					ASSEMBLY.make_level_assembly((ASSEMBLY_t)(parts[i]), &levelAssembly);
					int nparts=0;
					PART_t* parts1;
					ASSEMBLY.ask_parts(levelAssembly, &nparts,&parts1);
					for (int j=0;j<nparts;j++)
					{
						bodiesTagArrayList.Add (parts1[j]);
					}
					if(nparts!=0)
					{
						MEMORY.free (parts1);
					}
					// The level assembly was made only to list the parts: it is deleted again,
					// which leaves the parts it references.
					ENTITY.delete (1, (ENTITY_t*)&levelAssembly);
				}
			}

			
			BODY_t[] bodiesTagArray = new BODY_t[bodiesTagArrayList.Count];

			for (int idx = 0; idx < bodiesTagArrayList.Count;idx++)
			{
				PART_t part = (PART_t)bodiesTagArrayList[idx];
				// The ArrayList holds boxed PART_t values, so each one is unboxed as PART_t before
				// it is cast to BODY_t.
				bodiesTagArray[idx] = (BODY_t)part;
			}
			return bodiesTagArray;
		}
	}
}
