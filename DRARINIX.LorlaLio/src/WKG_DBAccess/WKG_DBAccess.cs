/*
 * Declares twenty-four public events on a SOAP HTTP client proxy class. Each event keeps its
 * subscriber list in its own private delegate field. Every add and remove accessor follows the
 * same steps: read the field, build a new invocation list with Delegate.Combine or
 * Delegate.Remove, then publish it with Interlocked.CompareExchange. If another thread changed the
 * field in between, the accessor retries, so handlers can be attached and detached from any thread
 * without a lock. Nothing shown here raises the events or calls the service; these accessors only
 * manage who is subscribed.
 */
using System;
using System.Collections.Generic;
using System.Web.Services;
using System.Xml.Serialization;

namespace DRARINIX.LorlaLio.WKG_DBAccess
{
	public partial class WKG_DBAccess : System.Web.Services.Protocols.SoapHttpClientProtocol {
		
		/// <summary>
		/// Subscription point for SLIMS_GetProductDetailsCompleted, with its handler list in field
		/// ab. Delegates are immutable, so the list is never edited in place. Combine and Remove
		/// return a new instance, which then replaces the old one in the field.
		/// </summary>
		public event SLIMS_GetProductDetailsCompletedEventHandler SLIMS_GetProductDetailsCompleted {
			add {
				// Snapshot of the current list. It may already be out of date when it is used, and
				// the compare-and-swap below detects that.
				SLIMS_GetProductDetailsCompletedEventHandler current = this.ab;
				SLIMS_GetProductDetailsCompletedEventHandler original;
				do {
					original = current;
					SLIMS_GetProductDetailsCompletedEventHandler updated;
					// Combine appends value's invocation list after original's. If original is
					// null the result is value itself; if value is null the result is original, so
					// subscribing null changes nothing. The cast is needed because Combine returns
					// the base Delegate type.
					updated = ((SLIMS_GetProductDetailsCompletedEventHandler)(System.Delegate.Combine(original, value)));
					// Stores updated into ab only if ab still holds original, and returns whatever
					// ab held. Example: ab holds A and this thread builds A+B, but another thread
					// has meanwhile stored A+C. CompareExchange returns A+C, which differs from A,
					// so the next pass builds A+C+B and neither subscription is lost.
					current = System.Threading.Interlocked.CompareExchange(ref this.ab, updated, original);
				}
				while ((object)current != (object)original);
			}
			// Unsubscribes with the same retry loop as add, so a removal racing a concurrent
			// addition cannot wipe that addition out.
			remove {
				SLIMS_GetProductDetailsCompletedEventHandler current = this.ab;
				SLIMS_GetProductDetailsCompletedEventHandler original;
				do {
					original = current;
					SLIMS_GetProductDetailsCompletedEventHandler updated;
					// Remove drops the last occurrence of value's invocation list from original.
					// If value was never subscribed, original comes back unchanged. Removing the
					// only handler yields null, which leaves the field as empty as before any
					// subscription.
					updated = ((SLIMS_GetProductDetailsCompletedEventHandler)(System.Delegate.Remove(original, value)));
					current = System.Threading.Interlocked.CompareExchange(ref this.ab, updated, original);
				}
				while ((object)current != (object)original);
			}
		}
		
		/// <summary>
		/// SLIMS_GetProductVersionsCompleted handlers live in field ac and use the same lock-free
		/// pattern.
		/// </summary>
		public event SLIMS_GetProductVersionsCompletedEventHandler SLIMS_GetProductVersionsCompleted {
			add {
				SLIMS_GetProductVersionsCompletedEventHandler current = this.ac;
				SLIMS_GetProductVersionsCompletedEventHandler original;
				do {
					original = current;
					SLIMS_GetProductVersionsCompletedEventHandler updated;
					updated = ((SLIMS_GetProductVersionsCompletedEventHandler)(System.Delegate.Combine(original, value)));
					// The loop test compares by reference, with both sides cast to object, because
					// delegate equality is by value. A different but equal list installed by
					// another thread must still force a retry, since CompareExchange itself
					// matched only the exact reference.
					current = System.Threading.Interlocked.CompareExchange(ref this.ac, updated, original);
				}
				while ((object)current != (object)original);
			}
			remove {
				SLIMS_GetProductVersionsCompletedEventHandler current = this.ac;
				SLIMS_GetProductVersionsCompletedEventHandler original;
				do {
					original = current;
					SLIMS_GetProductVersionsCompletedEventHandler updated;
					// Duplicates are removed one at a time. If a handler was added twice, one
					// removal leaves one copy in ac.
					updated = ((SLIMS_GetProductVersionsCompletedEventHandler)(System.Delegate.Remove(original, value)));
					current = System.Threading.Interlocked.CompareExchange(ref this.ac, updated, original);
				}
				while ((object)current != (object)original);
			}
		}
		
		/// <summary>
		/// SLIMS_GetLicenseHistoryCompleted handlers, kept in field ad.
		/// </summary>
		public event SLIMS_GetLicenseHistoryCompletedEventHandler SLIMS_GetLicenseHistoryCompleted {
			add {
				// A plain read with no lock. A stale value only costs one extra pass, because
				// CompareExchange checks against the field's real current content.
				SLIMS_GetLicenseHistoryCompletedEventHandler current = this.ad;
				SLIMS_GetLicenseHistoryCompletedEventHandler original;
				do {
					original = current;
					SLIMS_GetLicenseHistoryCompletedEventHandler updated;
					updated = ((SLIMS_GetLicenseHistoryCompletedEventHandler)(System.Delegate.Combine(original, value)));
					current = System.Threading.Interlocked.CompareExchange(ref this.ad, updated, original);
				}
				while ((object)current != (object)original);
			}
			remove {
				SLIMS_GetLicenseHistoryCompletedEventHandler current = this.ad;
				SLIMS_GetLicenseHistoryCompletedEventHandler original;
				do {
					original = current;
					SLIMS_GetLicenseHistoryCompletedEventHandler updated;
					// Removing null returns original unchanged, so the exchange succeeds on the
					// first pass and ad is not altered.
					updated = ((SLIMS_GetLicenseHistoryCompletedEventHandler)(System.Delegate.Remove(original, value)));
					current = System.Threading.Interlocked.CompareExchange(ref this.ad, updated, original);
				}
				while ((object)current != (object)original);
			}
		}
		
		/// <summary>
		/// SLIMS_GetLicenseMoveHistoryCompleted handlers, kept in field ae.
		/// </summary>
		public event SLIMS_GetLicenseMoveHistoryCompletedEventHandler SLIMS_GetLicenseMoveHistoryCompleted {
			add {
				SLIMS_GetLicenseMoveHistoryCompletedEventHandler current = this.ae;
				SLIMS_GetLicenseMoveHistoryCompletedEventHandler original;
				do {
					original = current;
					SLIMS_GetLicenseMoveHistoryCompletedEventHandler updated;
					updated = ((SLIMS_GetLicenseMoveHistoryCompletedEventHandler)(System.Delegate.Combine(original, value)));
					// These accessors hold no lock, so callers never block here. Under contention
					// they only run through another short pass.
					current = System.Threading.Interlocked.CompareExchange(ref this.ae, updated, original);
				}
				while ((object)current != (object)original);
			}
			remove {
				SLIMS_GetLicenseMoveHistoryCompletedEventHandler current = this.ae;
				SLIMS_GetLicenseMoveHistoryCompletedEventHandler original;
				do {
					original = current;
					SLIMS_GetLicenseMoveHistoryCompletedEventHandler updated;
					// The loop ends as soon as one exchange lands on a field nobody changed since
					// it was read. Each extra pass redoes only the Remove on the newer list.
					updated = ((SLIMS_GetLicenseMoveHistoryCompletedEventHandler)(System.Delegate.Remove(original, value)));
					current = System.Threading.Interlocked.CompareExchange(ref this.ae, updated, original);
				}
				while ((object)current != (object)original);
			}
		}
		
		/// <summary>
		/// SLIMS_GetOrderDetailsListCompleted handlers, kept in field af.
		/// </summary>
		public event SLIMS_GetOrderDetailsListCompletedEventHandler SLIMS_GetOrderDetailsListCompleted {
			add {
				SLIMS_GetOrderDetailsListCompletedEventHandler current = this.af;
				SLIMS_GetOrderDetailsListCompletedEventHandler original;
				do {
					original = current;
					SLIMS_GetOrderDetailsListCompletedEventHandler updated;
					// Combine with both arguments null returns null, so subscribing null to an
					// empty event leaves af null.
					updated = ((SLIMS_GetOrderDetailsListCompletedEventHandler)(System.Delegate.Combine(original, value)));
					current = System.Threading.Interlocked.CompareExchange(ref this.af, updated, original);
				}
				while ((object)current != (object)original);
			}
			remove {
				SLIMS_GetOrderDetailsListCompletedEventHandler current = this.af;
				SLIMS_GetOrderDetailsListCompletedEventHandler original;
				do {
					original = current;
					SLIMS_GetOrderDetailsListCompletedEventHandler updated;
					// Example: af holds A+B+A and value is A. Remove strips the trailing A and
					// gives A+B, so the earlier A stays subscribed.
					updated = ((SLIMS_GetOrderDetailsListCompletedEventHandler)(System.Delegate.Remove(original, value)));
					current = System.Threading.Interlocked.CompareExchange(ref this.af, updated, original);
				}
				while ((object)current != (object)original);
			}
		}
		
		/// <summary>
		/// SLIMS_GetCurrentActiveLicenseForProductCompleted handlers, kept in field ag.
		/// </summary>
		public event SLIMS_GetCurrentActiveLicenseForProductCompletedEventHandler SLIMS_GetCurrentActiveLicenseForProductCompleted {
			add {
				SLIMS_GetCurrentActiveLicenseForProductCompletedEventHandler current = this.ag;
				SLIMS_GetCurrentActiveLicenseForProductCompletedEventHandler original;
				do {
					original = current;
					SLIMS_GetCurrentActiveLicenseForProductCompletedEventHandler updated;
					// The new list is built apart from the field, and original is left untouched.
					// If the exchange fails, updated is discarded and rebuilt from the fresh
					// value.
					updated = ((SLIMS_GetCurrentActiveLicenseForProductCompletedEventHandler)(System.Delegate.Combine(original, value)));
					current = System.Threading.Interlocked.CompareExchange(ref this.ag, updated, original);
				}
				while ((object)current != (object)original);
			}
			remove {
				SLIMS_GetCurrentActiveLicenseForProductCompletedEventHandler current = this.ag;
				SLIMS_GetCurrentActiveLicenseForProductCompletedEventHandler original;
				do {
					original = current;
					SLIMS_GetCurrentActiveLicenseForProductCompletedEventHandler updated;
					updated = ((SLIMS_GetCurrentActiveLicenseForProductCompletedEventHandler)(System.Delegate.Remove(original, value)));
					// With no contention, current equals original after the first exchange, and
					// the loop exits after a single pass.
					current = System.Threading.Interlocked.CompareExchange(ref this.ag, updated, original);
				}
				while ((object)current != (object)original);
			}
		}
		
		/// <summary>
		/// SLIMS_InsertLicHistoryCompleted handlers, kept in field ah.
		/// </summary>
		public event SLIMS_InsertLicHistoryCompletedEventHandler SLIMS_InsertLicHistoryCompleted {
			add {
				SLIMS_InsertLicHistoryCompletedEventHandler current = this.ah;
				SLIMS_InsertLicHistoryCompletedEventHandler original;
				do {
					original = current;
					SLIMS_InsertLicHistoryCompletedEventHandler updated;
					updated = ((SLIMS_InsertLicHistoryCompletedEventHandler)(System.Delegate.Combine(original, value)));
					// Each event has its own field, so contention on ah never forces a retry in
					// any other event's accessor.
					current = System.Threading.Interlocked.CompareExchange(ref this.ah, updated, original);
				}
				while ((object)current != (object)original);
			}
			remove {
				SLIMS_InsertLicHistoryCompletedEventHandler current = this.ah;
				SLIMS_InsertLicHistoryCompletedEventHandler original;
				do {
					original = current;
					SLIMS_InsertLicHistoryCompletedEventHandler updated;
					// If value is itself multicast, Remove succeeds only when that whole sequence
					// appears contiguously in the list. Otherwise ah is left unchanged.
					updated = ((SLIMS_InsertLicHistoryCompletedEventHandler)(System.Delegate.Remove(original, value)));
					current = System.Threading.Interlocked.CompareExchange(ref this.ah, updated, original);
				}
				while ((object)current != (object)original);
			}
		}
		
		/// <summary>
		/// SLIMS_GetUsersListCompleted handlers, kept in field ai.
		/// </summary>
		public event SLIMS_GetUsersListCompletedEventHandler SLIMS_GetUsersListCompleted {
			add {
				SLIMS_GetUsersListCompletedEventHandler current = this.ai;
				SLIMS_GetUsersListCompletedEventHandler original;
				do {
					original = current;
					SLIMS_GetUsersListCompletedEventHandler updated;
					updated = ((SLIMS_GetUsersListCompletedEventHandler)(System.Delegate.Combine(original, value)));
					// A failed exchange leaves ai exactly as the other thread wrote it. Only this
					// thread's pending change is rebuilt and retried.
					current = System.Threading.Interlocked.CompareExchange(ref this.ai, updated, original);
				}
				while ((object)current != (object)original);
			}
			remove {
				SLIMS_GetUsersListCompletedEventHandler current = this.ai;
				SLIMS_GetUsersListCompletedEventHandler original;
				do {
					original = current;
					SLIMS_GetUsersListCompletedEventHandler updated;
					// Delegate.Remove matches handlers by target object and method. A newly
					// created delegate for the same method and object therefore detaches an
					// earlier subscription.
					updated = ((SLIMS_GetUsersListCompletedEventHandler)(System.Delegate.Remove(original, value)));
					current = System.Threading.Interlocked.CompareExchange(ref this.ai, updated, original);
				}
				while ((object)current != (object)original);
			}
		}
		
		/// <summary>
		/// SLIMS_MoveLicenseCompleted handlers, kept in field aj.
		/// </summary>
		public event SLIMS_MoveLicenseCompletedEventHandler SLIMS_MoveLicenseCompleted {
			add {
				SLIMS_MoveLicenseCompletedEventHandler current = this.aj;
				SLIMS_MoveLicenseCompletedEventHandler original;
				do {
					original = current;
					SLIMS_MoveLicenseCompletedEventHandler updated;
					updated = ((SLIMS_MoveLicenseCompletedEventHandler)(System.Delegate.Combine(original, value)));
					// Subscription order is preserved: the new handler is placed after every
					// handler already in aj.
					current = System.Threading.Interlocked.CompareExchange(ref this.aj, updated, original);
				}
				while ((object)current != (object)original);
			}
			remove {
				SLIMS_MoveLicenseCompletedEventHandler current = this.aj;
				SLIMS_MoveLicenseCompletedEventHandler original;
				do {
					original = current;
					SLIMS_MoveLicenseCompletedEventHandler updated;
					// Once aj is null, further removals keep returning null, and the loop exits on
					// its first pass.
					updated = ((SLIMS_MoveLicenseCompletedEventHandler)(System.Delegate.Remove(original, value)));
					current = System.Threading.Interlocked.CompareExchange(ref this.aj, updated, original);
				}
				while ((object)current != (object)original);
			}
		}
		
		/// <summary>
		/// SLIMS_MoveLicense_OptionsCompleted handlers, kept in field ak.
		/// </summary>
		public event SLIMS_MoveLicense_OptionsCompletedEventHandler SLIMS_MoveLicense_OptionsCompleted {
			add {
				SLIMS_MoveLicense_OptionsCompletedEventHandler current = this.ak;
				SLIMS_MoveLicense_OptionsCompletedEventHandler original;
				do {
					original = current;
					SLIMS_MoveLicense_OptionsCompletedEventHandler updated;
					updated = ((SLIMS_MoveLicense_OptionsCompletedEventHandler)(System.Delegate.Combine(original, value)));
					// The retry keeps two concurrent adds to ak from overwriting each other.
					// Without it, the later write would silently drop the earlier handler.
					current = System.Threading.Interlocked.CompareExchange(ref this.ak, updated, original);
				}
				while ((object)current != (object)original);
			}
			// The same lost-update protection applies to removal, so a concurrent add is never
			// erased by this write.
			remove {
				SLIMS_MoveLicense_OptionsCompletedEventHandler current = this.ak;
				SLIMS_MoveLicense_OptionsCompletedEventHandler original;
				do {
					original = current;
					SLIMS_MoveLicense_OptionsCompletedEventHandler updated;
					updated = ((SLIMS_MoveLicense_OptionsCompletedEventHandler)(System.Delegate.Remove(original, value)));
					current = System.Threading.Interlocked.CompareExchange(ref this.ak, updated, original);
				}
				while ((object)current != (object)original);
			}
		}
		
		/// <summary>
		/// SLIMS_SetMaxMovesCompleted handlers, kept in field al.
		/// </summary>
		public event SLIMS_SetMaxMovesCompletedEventHandler SLIMS_SetMaxMovesCompleted {
			add {
				SLIMS_SetMaxMovesCompletedEventHandler current = this.al;
				SLIMS_SetMaxMovesCompletedEventHandler original;
				do {
					original = current;
					SLIMS_SetMaxMovesCompletedEventHandler updated;
					updated = ((SLIMS_SetMaxMovesCompletedEventHandler)(System.Delegate.Combine(original, value)));
					// Interlocked.CompareExchange is a full fence. The new delegate is completely
					// constructed before another thread can see its reference in al.
					current = System.Threading.Interlocked.CompareExchange(ref this.al, updated, original);
				}
				while ((object)current != (object)original);
			}
			remove {
				SLIMS_SetMaxMovesCompletedEventHandler current = this.al;
				SLIMS_SetMaxMovesCompletedEventHandler original;
				do {
					original = current;
					SLIMS_SetMaxMovesCompletedEventHandler updated;
					updated = ((SLIMS_SetMaxMovesCompletedEventHandler)(System.Delegate.Remove(original, value)));
					current = System.Threading.Interlocked.CompareExchange(ref this.al, updated, original);
				}
				while ((object)current != (object)original);
			}
		}
		
		/// <summary>
		/// SLIMS_UpdateMaintenanceCompleted handlers, kept in field am.
		/// </summary>
		public event SLIMS_UpdateMaintenanceCompletedEventHandler SLIMS_UpdateMaintenanceCompleted {
			add {
				SLIMS_UpdateMaintenanceCompletedEventHandler current = this.am;
				SLIMS_UpdateMaintenanceCompletedEventHandler original;
				do {
					original = current;
					SLIMS_UpdateMaintenanceCompletedEventHandler updated;
					updated = ((SLIMS_UpdateMaintenanceCompletedEventHandler)(System.Delegate.Combine(original, value)));
					// Same compare-and-swap publication as the other add accessors, applied to am.
					current = System.Threading.Interlocked.CompareExchange(ref this.am, updated, original);
				}
				while ((object)current != (object)original);
			}
			remove {
				SLIMS_UpdateMaintenanceCompletedEventHandler current = this.am;
				SLIMS_UpdateMaintenanceCompletedEventHandler original;
				do {
					original = current;
					SLIMS_UpdateMaintenanceCompletedEventHandler updated;
					// Unsubscribing a handler that is not in am writes back the same reference.
					// That write is harmless and ends the loop.
					updated = ((SLIMS_UpdateMaintenanceCompletedEventHandler)(System.Delegate.Remove(original, value)));
					current = System.Threading.Interlocked.CompareExchange(ref this.am, updated, original);
				}
				while ((object)current != (object)original);
			}
		}
		
		/// <summary>
		/// SLIMS_UpgradeVersionForLicIDCompleted handlers, kept in field an.
		/// </summary>
		public event SLIMS_UpgradeVersionForLicIDCompletedEventHandler SLIMS_UpgradeVersionForLicIDCompleted {
			add {
				SLIMS_UpgradeVersionForLicIDCompletedEventHandler current = this.an;
				SLIMS_UpgradeVersionForLicIDCompletedEventHandler original;
				do {
					original = current;
					SLIMS_UpgradeVersionForLicIDCompletedEventHandler updated;
					updated = ((SLIMS_UpgradeVersionForLicIDCompletedEventHandler)(System.Delegate.Combine(original, value)));
					// Concurrent subscribers all end up in an, though their order follows
					// whichever exchange landed first.
					current = System.Threading.Interlocked.CompareExchange(ref this.an, updated, original);
				}
				while ((object)current != (object)original);
			}
			remove {
				SLIMS_UpgradeVersionForLicIDCompletedEventHandler current = this.an;
				SLIMS_UpgradeVersionForLicIDCompletedEventHandler original;
				do {
					original = current;
					SLIMS_UpgradeVersionForLicIDCompletedEventHandler updated;
					// A removal that loses the race is recomputed against the newer list, so it
					// still removes the intended handler if that handler is present.
					updated = ((SLIMS_UpgradeVersionForLicIDCompletedEventHandler)(System.Delegate.Remove(original, value)));
					current = System.Threading.Interlocked.CompareExchange(ref this.an, updated, original);
				}
				while ((object)current != (object)original);
			}
		}
		
		/// <summary>
		/// SLIMS_UpdateLicTimeCompleted handlers, kept in field ao.
		/// </summary>
		public event SLIMS_UpdateLicTimeCompletedEventHandler SLIMS_UpdateLicTimeCompleted {
			add {
				SLIMS_UpdateLicTimeCompletedEventHandler current = this.ao;
				SLIMS_UpdateLicTimeCompletedEventHandler original;
				do {
					original = current;
					SLIMS_UpdateLicTimeCompletedEventHandler updated;
					updated = ((SLIMS_UpdateLicTimeCompletedEventHandler)(System.Delegate.Combine(original, value)));
					// The handler type must match the field's type exactly, which the cast
					// guarantees before the exchange.
					current = System.Threading.Interlocked.CompareExchange(ref this.ao, updated, original);
				}
				while ((object)current != (object)original);
			}
			remove {
				SLIMS_UpdateLicTimeCompletedEventHandler current = this.ao;
				SLIMS_UpdateLicTimeCompletedEventHandler original;
				do {
					original = current;
					SLIMS_UpdateLicTimeCompletedEventHandler updated;
					// Removal is retried the same way as in every other accessor here, now on
					// field ao.
					updated = ((SLIMS_UpdateLicTimeCompletedEventHandler)(System.Delegate.Remove(original, value)));
					current = System.Threading.Interlocked.CompareExchange(ref this.ao, updated, original);
				}
				while ((object)current != (object)original);
			}
		}
		
		/// <summary>
		/// SLIMS_UpdateFloatingLicCompleted handlers, kept in field ap.
		/// </summary>
		public event SLIMS_UpdateFloatingLicCompletedEventHandler SLIMS_UpdateFloatingLicCompleted {
			add {
				SLIMS_UpdateFloatingLicCompletedEventHandler current = this.ap;
				SLIMS_UpdateFloatingLicCompletedEventHandler original;
				do {
					original = current;
					SLIMS_UpdateFloatingLicCompletedEventHandler updated;
					updated = ((SLIMS_UpdateFloatingLicCompletedEventHandler)(System.Delegate.Combine(original, value)));
					// Readers of ap always see either the whole old list or the whole new one,
					// never a partly built list.
					current = System.Threading.Interlocked.CompareExchange(ref this.ap, updated, original);
				}
				while ((object)current != (object)original);
			}
			remove {
				SLIMS_UpdateFloatingLicCompletedEventHandler current = this.ap;
				SLIMS_UpdateFloatingLicCompletedEventHandler original;
				do {
					original = current;
					SLIMS_UpdateFloatingLicCompletedEventHandler updated;
					// If ap held only value, the result is null and the event has no subscribers.
					updated = ((SLIMS_UpdateFloatingLicCompletedEventHandler)(System.Delegate.Remove(original, value)));
					current = System.Threading.Interlocked.CompareExchange(ref this.ap, updated, original);
				}
				while ((object)current != (object)original);
			}
		}
		
		/// <summary>
		/// SLIMS_AddNewUserCompleted handlers, kept in field aq.
		/// </summary>
		public event SLIMS_AddNewUserCompletedEventHandler SLIMS_AddNewUserCompleted {
			add {
				SLIMS_AddNewUserCompletedEventHandler current = this.aq;
				SLIMS_AddNewUserCompletedEventHandler original;
				do {
					original = current;
					SLIMS_AddNewUserCompletedEventHandler updated;
					updated = ((SLIMS_AddNewUserCompletedEventHandler)(System.Delegate.Combine(original, value)));
					// Adding the same handler twice stores it twice, and it would run twice
					// wherever aq is invoked.
					current = System.Threading.Interlocked.CompareExchange(ref this.aq, updated, original);
				}
				while ((object)current != (object)original);
			}
			remove {
				SLIMS_AddNewUserCompletedEventHandler current = this.aq;
				SLIMS_AddNewUserCompletedEventHandler original;
				do {
					original = current;
					SLIMS_AddNewUserCompletedEventHandler updated;
					// Retried until aq still holds the list this removal was computed from.
					updated = ((SLIMS_AddNewUserCompletedEventHandler)(System.Delegate.Remove(original, value)));
					current = System.Threading.Interlocked.CompareExchange(ref this.aq, updated, original);
				}
				while ((object)current != (object)original);
			}
		}
		
		/// <summary>
		/// SLIMS_DeleteUserCompleted handlers, kept in field ar.
		/// </summary>
		public event SLIMS_DeleteUserCompletedEventHandler SLIMS_DeleteUserCompleted {
			add {
				SLIMS_DeleteUserCompletedEventHandler current = this.ar;
				SLIMS_DeleteUserCompletedEventHandler original;
				do {
					original = current;
					SLIMS_DeleteUserCompletedEventHandler updated;
					updated = ((SLIMS_DeleteUserCompletedEventHandler)(System.Delegate.Combine(original, value)));
					// Same lost-update-free append as the other events, on field ar.
					current = System.Threading.Interlocked.CompareExchange(ref this.ar, updated, original);
				}
				while ((object)current != (object)original);
			}
			remove {
				SLIMS_DeleteUserCompletedEventHandler current = this.ar;
				SLIMS_DeleteUserCompletedEventHandler original;
				do {
					original = current;
					SLIMS_DeleteUserCompletedEventHandler updated;
					// Detaching a handler that was never attached leaves ar's reference unchanged.
					updated = ((SLIMS_DeleteUserCompletedEventHandler)(System.Delegate.Remove(original, value)));
					current = System.Threading.Interlocked.CompareExchange(ref this.ar, updated, original);
				}
				while ((object)current != (object)original);
			}
		}
		
		/// <summary>
		/// SLIMS_DeleteLicenseCompleted handlers, kept in field at.
		/// </summary>
		public event SLIMS_DeleteLicenseCompletedEventHandler SLIMS_DeleteLicenseCompleted {
			add {
				SLIMS_DeleteLicenseCompletedEventHandler current = this.at;
				SLIMS_DeleteLicenseCompletedEventHandler original;
				do {
					original = current;
					SLIMS_DeleteLicenseCompletedEventHandler updated;
					updated = ((SLIMS_DeleteLicenseCompletedEventHandler)(System.Delegate.Combine(original, value)));
					// The swap succeeds only against the exact reference read at the top of this
					// pass.
					current = System.Threading.Interlocked.CompareExchange(ref this.at, updated, original);
				}
				while ((object)current != (object)original);
			}
			remove {
				SLIMS_DeleteLicenseCompletedEventHandler current = this.at;
				SLIMS_DeleteLicenseCompletedEventHandler original;
				do {
					original = current;
					SLIMS_DeleteLicenseCompletedEventHandler updated;
					// A removal racing an add on at cannot drop the other thread's handler.
					updated = ((SLIMS_DeleteLicenseCompletedEventHandler)(System.Delegate.Remove(original, value)));
					current = System.Threading.Interlocked.CompareExchange(ref this.at, updated, original);
				}
				while ((object)current != (object)original);
			}
		}
		
		/// <summary>
		/// SLIMS_AddNewUserLicenseCompleted handlers, kept in field au.
		/// </summary>
		public event SLIMS_AddNewUserLicenseCompletedEventHandler SLIMS_AddNewUserLicenseCompleted {
			add {
				SLIMS_AddNewUserLicenseCompletedEventHandler current = this.au;
				SLIMS_AddNewUserLicenseCompletedEventHandler original;
				do {
					original = current;
					SLIMS_AddNewUserLicenseCompletedEventHandler updated;
					updated = ((SLIMS_AddNewUserLicenseCompletedEventHandler)(System.Delegate.Combine(original, value)));
					// If au was null, updated is just value and becomes the whole list.
					current = System.Threading.Interlocked.CompareExchange(ref this.au, updated, original);
				}
				while ((object)current != (object)original);
			}
			remove {
				SLIMS_AddNewUserLicenseCompletedEventHandler current = this.au;
				SLIMS_AddNewUserLicenseCompletedEventHandler original;
				do {
					original = current;
					SLIMS_AddNewUserLicenseCompletedEventHandler updated;
					// Removing the last handler returns null, leaving au empty.
					updated = ((SLIMS_AddNewUserLicenseCompletedEventHandler)(System.Delegate.Remove(original, value)));
					current = System.Threading.Interlocked.CompareExchange(ref this.au, updated, original);
				}
				while ((object)current != (object)original);
			}
		}
		
		/// <summary>
		/// SLIMS_AddNewUserLicense2Completed handlers, kept in their own field av and separate from
		/// the au list above.
		/// </summary>
		public event SLIMS_AddNewUserLicense2CompletedEventHandler SLIMS_AddNewUserLicense2Completed {
			add {
				SLIMS_AddNewUserLicense2CompletedEventHandler current = this.av;
				SLIMS_AddNewUserLicense2CompletedEventHandler original;
				do {
					original = current;
					SLIMS_AddNewUserLicense2CompletedEventHandler updated;
					updated = ((SLIMS_AddNewUserLicense2CompletedEventHandler)(System.Delegate.Combine(original, value)));
					// Subscribing here does not affect SLIMS_AddNewUserLicenseCompleted, because
					// the two fields are distinct.
					current = System.Threading.Interlocked.CompareExchange(ref this.av, updated, original);
				}
				while ((object)current != (object)original);
			}
			remove {
				SLIMS_AddNewUserLicense2CompletedEventHandler current = this.av;
				SLIMS_AddNewUserLicense2CompletedEventHandler original;
				do {
					original = current;
					SLIMS_AddNewUserLicense2CompletedEventHandler updated;
					updated = ((SLIMS_AddNewUserLicense2CompletedEventHandler)(System.Delegate.Remove(original, value)));
					current = System.Threading.Interlocked.CompareExchange(ref this.av, updated, original);
				}
				while ((object)current != (object)original);
			}
		}
		
		/// <summary>
		/// SLIMS_UpdateUserLicenseCompleted handlers, kept in field aw.
		/// </summary>
		public event SLIMS_UpdateUserLicenseCompletedEventHandler SLIMS_UpdateUserLicenseCompleted {
			add {
				SLIMS_UpdateUserLicenseCompletedEventHandler current = this.aw;
				SLIMS_UpdateUserLicenseCompletedEventHandler original;
				do {
					original = current;
					SLIMS_UpdateUserLicenseCompletedEventHandler updated;
					updated = ((SLIMS_UpdateUserLicenseCompletedEventHandler)(System.Delegate.Combine(original, value)));
					// Same append-and-swap step, retried while another thread changes aw.
					current = System.Threading.Interlocked.CompareExchange(ref this.aw, updated, original);
				}
				while ((object)current != (object)original);
			}
			remove {
				SLIMS_UpdateUserLicenseCompletedEventHandler current = this.aw;
				SLIMS_UpdateUserLicenseCompletedEventHandler original;
				do {
					original = current;
					SLIMS_UpdateUserLicenseCompletedEventHandler updated;
					updated = ((SLIMS_UpdateUserLicenseCompletedEventHandler)(System.Delegate.Remove(original, value)));
					current = System.Threading.Interlocked.CompareExchange(ref this.aw, updated, original);
				}
				while ((object)current != (object)original);
			}
		}
		
		/// <summary>
		/// SLIMS_GetRIDCompleted handlers, kept in field ax.
		/// </summary>
		public event SLIMS_GetRIDCompletedEventHandler SLIMS_GetRIDCompleted {
			add {
				SLIMS_GetRIDCompletedEventHandler current = this.ax;
				SLIMS_GetRIDCompletedEventHandler original;
				do {
					original = current;
					SLIMS_GetRIDCompletedEventHandler updated;
					updated = ((SLIMS_GetRIDCompletedEventHandler)(System.Delegate.Combine(original, value)));
					// Publishes the combined list into ax only if ax is unchanged since it was
					// read.
					current = System.Threading.Interlocked.CompareExchange(ref this.ax, updated, original);
				}
				while ((object)current != (object)original);
			}
			remove {
				SLIMS_GetRIDCompletedEventHandler current = this.ax;
				SLIMS_GetRIDCompletedEventHandler original;
				do {
					original = current;
					SLIMS_GetRIDCompletedEventHandler updated;
					// Unsubscribing from ax follows the same last-occurrence rule as the other
					// events.
					updated = ((SLIMS_GetRIDCompletedEventHandler)(System.Delegate.Remove(original, value)));
					current = System.Threading.Interlocked.CompareExchange(ref this.ax, updated, original);
				}
				while ((object)current != (object)original);
			}
		}
		
		/// <summary>
		/// SLIMS_GetRegIDCompleted handlers, kept in field ay, separate from the
		/// SLIMS_GetRegID2Completed list below.
		/// </summary>
		public event SLIMS_GetRegIDCompletedEventHandler SLIMS_GetRegIDCompleted {
			add {
				SLIMS_GetRegIDCompletedEventHandler current = this.ay;
				SLIMS_GetRegIDCompletedEventHandler original;
				do {
					original = current;
					SLIMS_GetRegIDCompletedEventHandler updated;
					updated = ((SLIMS_GetRegIDCompletedEventHandler)(System.Delegate.Combine(original, value)));
					// A concurrent add to ay forces one more pass rather than losing a handler.
					current = System.Threading.Interlocked.CompareExchange(ref this.ay, updated, original);
				}
				while ((object)current != (object)original);
			}
			remove {
				SLIMS_GetRegIDCompletedEventHandler current = this.ay;
				SLIMS_GetRegIDCompletedEventHandler original;
				do {
					original = current;
					SLIMS_GetRegIDCompletedEventHandler updated;
					updated = ((SLIMS_GetRegIDCompletedEventHandler)(System.Delegate.Remove(original, value)));
					current = System.Threading.Interlocked.CompareExchange(ref this.ay, updated, original);
				}
				while ((object)current != (object)original);
			}
		}
		
		/// <summary>
		/// SLIMS_GetRegID2Completed handlers, kept in field az, the last of the twenty-four lists.
		/// </summary>
		public event SLIMS_GetRegID2CompletedEventHandler SLIMS_GetRegID2Completed {
			add {
				SLIMS_GetRegID2CompletedEventHandler current = this.az;
				SLIMS_GetRegID2CompletedEventHandler original;
				do {
					original = current;
					SLIMS_GetRegID2CompletedEventHandler updated;
					updated = ((SLIMS_GetRegID2CompletedEventHandler)(System.Delegate.Combine(original, value)));
					// Same compare-and-swap append as every other event, on field az.
					current = System.Threading.Interlocked.CompareExchange(ref this.az, updated, original);
				}
				while ((object)current != (object)original);
			}
			remove {
				SLIMS_GetRegID2CompletedEventHandler current = this.az;
				SLIMS_GetRegID2CompletedEventHandler original;
				do {
					original = current;
					SLIMS_GetRegID2CompletedEventHandler updated;
					// Removing from az when it is null or lacks value leaves it as it was, and the
					// loop ends at once.
					updated = ((SLIMS_GetRegID2CompletedEventHandler)(System.Delegate.Remove(original, value)));
					current = System.Threading.Interlocked.CompareExchange(ref this.az, updated, original);
				}
				while ((object)current != (object)original);
			}
		}
	}
}
