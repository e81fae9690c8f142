/*
 * Holds part of a SOAP client proxy derived from SoapHttpClientProtocol: twenty-three public
 * events, plus one web method and its async starter. Each event keeps its subscriber list in its
 * own delegate field, and no two events share a field. Each event updates that field with a
 * lock-free compare-and-swap loop, so threads can subscribe and unsubscribe at the same time
 * without a lock and without losing each other's changes. In every event the add and remove
 * accessors are identical except that one builds the new list with Delegate.Combine and the other
 * with Delegate.Remove. SLIMS_GetLastErrorCode sends a parameterless document/literal SOAP request
 * through the base class's Invoke and returns the first result as a string; it never touches the
 * event fields.
 */
namespace DRARINIX.LorlaLio.WKG_DBAccess {
    public partial class WKG_DBAccess : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Subscribers are kept in the delegate stored in bx. Subscribing the same handler twice
        /// puts it in the list twice, and it is then called twice. One unsubscribe removes only one
        /// of those copies.
        /// </summary>
        public event SLIMS_GetUserIDCompletedEventHandler SLIMS_GetUserIDCompleted {
            // Lock-free subscribe. It builds a new combined delegate from a snapshot of bx and
            // publishes it only if bx still holds that snapshot. If bx has changed, it retries
            // against the newer value until one attempt wins.
            add {
                // The snapshot is a plain read and may already be stale. That only costs one extra
                // pass, because CompareExchange checks the field's real value before writing. It
                // is null while nobody has subscribed.
                SLIMS_GetUserIDCompletedEventHandler SLIMS_GetUserIDCompletedEvent = this.bx;
                SLIMS_GetUserIDCompletedEventHandler SLIMS_GetUserIDCompletedEvent2;
                do {
                    // Records which list this attempt is based on, so the exchange below can tell
                    // whether another thread wrote bx in the meantime.
                    SLIMS_GetUserIDCompletedEvent2 = SLIMS_GetUserIDCompletedEvent;
                    // Delegates are immutable, so Combine returns a new list and never edits the
                    // one other threads may be reading. Combine(null, h) returns h itself, and
                    // Combine(list, null) returns list unchanged, so subscribing null is a no-op.
                    SLIMS_GetUserIDCompletedEventHandler value2 = (SLIMS_GetUserIDCompletedEventHandler)System.Delegate.Combine(SLIMS_GetUserIDCompletedEvent2, value);
                    // CompareExchange stores value2 only if bx still equals the snapshot, and it
                    // returns whatever bx held just before. Example: A is subscribed and two
                    // threads add B and C at once. Both read [A]; the first stores [A,B]; the
                    // second gets [A,B] back, sees it differ from [A], loops and stores [A,B,C].
                    // The loop test casts to object so it compares references; delegate ==
                    // compares invocation lists by content.
                    SLIMS_GetUserIDCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_GetUserIDCompletedEventHandler>(ref this.bx, value2, SLIMS_GetUserIDCompletedEvent2);
                } while ((object)SLIMS_GetUserIDCompletedEvent != (object)SLIMS_GetUserIDCompletedEvent2);
            }
            // Lock-free unsubscribe, with the same retry rule as add but building the new list
            // with Delegate.Remove.
            remove {
                // Starting snapshot of bx. If another thread changes bx before the exchange, the
                // loop picks up the newer value on its next pass.
                SLIMS_GetUserIDCompletedEventHandler SLIMS_GetUserIDCompletedEvent = this.bx;
                SLIMS_GetUserIDCompletedEventHandler SLIMS_GetUserIDCompletedEvent2;
                do {
                    SLIMS_GetUserIDCompletedEvent2 = SLIMS_GetUserIDCompletedEvent;
                    // Remove drops the last occurrence of value's invocation list, so removing A
                    // from [A,B,A] gives [A,B]. If value is null or not present, the same list
                    // comes back unchanged. Removing the only handler yields null, which returns
                    // the event to its unsubscribed state.
                    SLIMS_GetUserIDCompletedEventHandler value2 = (SLIMS_GetUserIDCompletedEventHandler)System.Delegate.Remove(SLIMS_GetUserIDCompletedEvent2, value);
                    // If a concurrent add changed bx, the returned value differs from the
                    // snapshot. The removal is then recomputed against the new list, so that add
                    // is not undone by writing back an older list.
                    SLIMS_GetUserIDCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_GetUserIDCompletedEventHandler>(ref this.bx, value2, SLIMS_GetUserIDCompletedEvent2);
                } while ((object)SLIMS_GetUserIDCompletedEvent != (object)SLIMS_GetUserIDCompletedEvent2);
            }
        }
        
        /// <summary>
        /// Subscribers live in bz. Combine appends, so handlers sit in the list in the order they
        /// were subscribed, and a delegate runs its list in that order.
        /// </summary>
        public event SLIMS_GetOrderDetailsFromOrderIDCompletedEventHandler SLIMS_GetOrderDetailsFromOrderIDCompleted {
            // Same lock-free subscribe, applied to bz.
            add {
                // Plain read of bz. A stale value is harmless because the exchange below verifies
                // it.
                SLIMS_GetOrderDetailsFromOrderIDCompletedEventHandler SLIMS_GetOrderDetailsFromOrderIDCompletedEvent = this.bz;
                SLIMS_GetOrderDetailsFromOrderIDCompletedEventHandler SLIMS_GetOrderDetailsFromOrderIDCompletedEvent2;
                do {
                    SLIMS_GetOrderDetailsFromOrderIDCompletedEvent2 = SLIMS_GetOrderDetailsFromOrderIDCompletedEvent;
                    // The cast cannot fail: both operands have the same handler type, and Combine
                    // returns a delegate of that type. Combine throws ArgumentException only when
                    // the two delegate types differ, which cannot happen here.
                    SLIMS_GetOrderDetailsFromOrderIDCompletedEventHandler value2 = (SLIMS_GetOrderDetailsFromOrderIDCompletedEventHandler)System.Delegate.Combine(SLIMS_GetOrderDetailsFromOrderIDCompletedEvent2, value);
                    // Each failed pass leaves behind the combined delegate it built, which is
                    // simply discarded. Only the delegate that wins the exchange becomes visible
                    // to other threads.
                    SLIMS_GetOrderDetailsFromOrderIDCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_GetOrderDetailsFromOrderIDCompletedEventHandler>(ref this.bz, value2, SLIMS_GetOrderDetailsFromOrderIDCompletedEvent2);
                } while ((object)SLIMS_GetOrderDetailsFromOrderIDCompletedEvent != (object)SLIMS_GetOrderDetailsFromOrderIDCompletedEvent2);
            }
            // Lock-free unsubscribe from bz.
            remove {
                SLIMS_GetOrderDetailsFromOrderIDCompletedEventHandler SLIMS_GetOrderDetailsFromOrderIDCompletedEvent = this.bz;
                SLIMS_GetOrderDetailsFromOrderIDCompletedEventHandler SLIMS_GetOrderDetailsFromOrderIDCompletedEvent2;
                do {
                    SLIMS_GetOrderDetailsFromOrderIDCompletedEvent2 = SLIMS_GetOrderDetailsFromOrderIDCompletedEvent;
                    // Delegate.Remove matches handlers by target object and method, not by
                    // delegate instance. A new delegate built from the same instance method of the
                    // same object therefore removes an earlier subscription.
                    SLIMS_GetOrderDetailsFromOrderIDCompletedEventHandler value2 = (SLIMS_GetOrderDetailsFromOrderIDCompletedEventHandler)System.Delegate.Remove(SLIMS_GetOrderDetailsFromOrderIDCompletedEvent2, value);
                    // Publishes the shortened list only if bz is unchanged since the snapshot;
                    // otherwise the loop recomputes the removal.
                    SLIMS_GetOrderDetailsFromOrderIDCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_GetOrderDetailsFromOrderIDCompletedEventHandler>(ref this.bz, value2, SLIMS_GetOrderDetailsFromOrderIDCompletedEvent2);
                } while ((object)SLIMS_GetOrderDetailsFromOrderIDCompletedEvent != (object)SLIMS_GetOrderDetailsFromOrderIDCompletedEvent2);
            }
        }
        
        /// <summary>
        /// Subscribers live in ca. No lock is taken anywhere in these accessors, so a handler can
        /// subscribe or unsubscribe from inside itself without risk of deadlock on this class.
        /// </summary>
        public event SLIMS_GetOrderDetailsCompletedEventHandler SLIMS_GetOrderDetailsCompleted {
            // Subscribe to ca by compare-and-swap, retrying until no other thread wrote ca between
            // the read and the exchange.
            add {
                SLIMS_GetOrderDetailsCompletedEventHandler SLIMS_GetOrderDetailsCompletedEvent = this.ca;
                SLIMS_GetOrderDetailsCompletedEventHandler SLIMS_GetOrderDetailsCompletedEvent2;
                do {
                    SLIMS_GetOrderDetailsCompletedEvent2 = SLIMS_GetOrderDetailsCompletedEvent;
                    // Subscribing a multicast value appends its whole invocation list. For
                    // example, [A] plus [B,C] gives [A,B,C].
                    SLIMS_GetOrderDetailsCompletedEventHandler value2 = (SLIMS_GetOrderDetailsCompletedEventHandler)System.Delegate.Combine(SLIMS_GetOrderDetailsCompletedEvent2, value);
                    // Contention on ca does not slow other events, since each event swaps a
                    // different field.
                    SLIMS_GetOrderDetailsCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_GetOrderDetailsCompletedEventHandler>(ref this.ca, value2, SLIMS_GetOrderDetailsCompletedEvent2);
                } while ((object)SLIMS_GetOrderDetailsCompletedEvent != (object)SLIMS_GetOrderDetailsCompletedEvent2);
            }
            // Unsubscribe from ca by compare-and-swap.
            remove {
                SLIMS_GetOrderDetailsCompletedEventHandler SLIMS_GetOrderDetailsCompletedEvent = this.ca;
                SLIMS_GetOrderDetailsCompletedEventHandler SLIMS_GetOrderDetailsCompletedEvent2;
                do {
                    SLIMS_GetOrderDetailsCompletedEvent2 = SLIMS_GetOrderDetailsCompletedEvent;
                    // Removing a multicast value removes it only as a contiguous run. [A,B,C]
                    // minus [B,C] gives [A], but [B,A,C] minus [B,C] is left unchanged because B
                    // and C are not adjacent.
                    SLIMS_GetOrderDetailsCompletedEventHandler value2 = (SLIMS_GetOrderDetailsCompletedEventHandler)System.Delegate.Remove(SLIMS_GetOrderDetailsCompletedEvent2, value);
                    // Succeeds on the first pass unless another thread wrote ca after the
                    // snapshot.
                    SLIMS_GetOrderDetailsCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_GetOrderDetailsCompletedEventHandler>(ref this.ca, value2, SLIMS_GetOrderDetailsCompletedEvent2);
                } while ((object)SLIMS_GetOrderDetailsCompletedEvent != (object)SLIMS_GetOrderDetailsCompletedEvent2);
            }
        }
        
        /// <summary>
        /// Subscribers live in cb, with the same duplicate rule: each subscription adds one entry,
        /// and each unsubscribe removes one.
        /// </summary>
        public event SLIMS_UpdatePaymentDetailsCompletedEventHandler SLIMS_UpdatePaymentDetailsCompleted {
            // Lock-free subscribe to cb.
            add {
                SLIMS_UpdatePaymentDetailsCompletedEventHandler SLIMS_UpdatePaymentDetailsCompletedEvent = this.cb;
                SLIMS_UpdatePaymentDetailsCompletedEventHandler SLIMS_UpdatePaymentDetailsCompletedEvent2;
                do {
                    SLIMS_UpdatePaymentDetailsCompletedEvent2 = SLIMS_UpdatePaymentDetailsCompletedEvent;
                    // Builds the candidate list from the snapshot, never from a fresh read, so the
                    // list being published and the value being checked always agree.
                    SLIMS_UpdatePaymentDetailsCompletedEventHandler value2 = (SLIMS_UpdatePaymentDetailsCompletedEventHandler)System.Delegate.Combine(SLIMS_UpdatePaymentDetailsCompletedEvent2, value);
                    // A true result of the loop test means this thread's list is now in cb. A
                    // false result means another thread won the race and the combine must be
                    // redone on top of its list.
                    SLIMS_UpdatePaymentDetailsCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_UpdatePaymentDetailsCompletedEventHandler>(ref this.cb, value2, SLIMS_UpdatePaymentDetailsCompletedEvent2);
                } while ((object)SLIMS_UpdatePaymentDetailsCompletedEvent != (object)SLIMS_UpdatePaymentDetailsCompletedEvent2);
            }
            // Lock-free unsubscribe from cb.
            remove {
                SLIMS_UpdatePaymentDetailsCompletedEventHandler SLIMS_UpdatePaymentDetailsCompletedEvent = this.cb;
                SLIMS_UpdatePaymentDetailsCompletedEventHandler SLIMS_UpdatePaymentDetailsCompletedEvent2;
                do {
                    SLIMS_UpdatePaymentDetailsCompletedEvent2 = SLIMS_UpdatePaymentDetailsCompletedEvent;
                    // Unsubscribing a handler that was never added returns the snapshot itself.
                    // The exchange then writes back the same reference, so the field is left as it
                    // was.
                    SLIMS_UpdatePaymentDetailsCompletedEventHandler value2 = (SLIMS_UpdatePaymentDetailsCompletedEventHandler)System.Delegate.Remove(SLIMS_UpdatePaymentDetailsCompletedEvent2, value);
                    // Writes the shortened list into cb only if cb still holds the snapshot.
                    SLIMS_UpdatePaymentDetailsCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_UpdatePaymentDetailsCompletedEventHandler>(ref this.cb, value2, SLIMS_UpdatePaymentDetailsCompletedEvent2);
                } while ((object)SLIMS_UpdatePaymentDetailsCompletedEvent != (object)SLIMS_UpdatePaymentDetailsCompletedEvent2);
            }
        }
        
        /// <summary>
        /// Subscribers live in cc. This event's name has no SLIMS_ prefix, but its accessors work
        /// exactly like the others.
        /// </summary>
        public event UpdateSubscriptionDateCompletedEventHandler UpdateSubscriptionDateCompleted {
            // Subscribe to cc by compare-and-swap.
            add {
                UpdateSubscriptionDateCompletedEventHandler UpdateSubscriptionDateCompletedEvent = this.cc;
                UpdateSubscriptionDateCompletedEventHandler UpdateSubscriptionDateCompletedEvent2;
                do {
                    UpdateSubscriptionDateCompletedEvent2 = UpdateSubscriptionDateCompletedEvent;
                    // Combine creates a new list, so any copy of cc taken earlier still holds the
                    // old list and does not see this new handler.
                    UpdateSubscriptionDateCompletedEventHandler value2 = (UpdateSubscriptionDateCompletedEventHandler)System.Delegate.Combine(UpdateSubscriptionDateCompletedEvent2, value);
                    // Retries until the exchange finds cc equal to the snapshot. It stops as soon
                    // as one pass runs without interference.
                    UpdateSubscriptionDateCompletedEvent = System.Threading.Interlocked.CompareExchange<UpdateSubscriptionDateCompletedEventHandler>(ref this.cc, value2, UpdateSubscriptionDateCompletedEvent2);
                } while ((object)UpdateSubscriptionDateCompletedEvent != (object)UpdateSubscriptionDateCompletedEvent2);
            }
            // Unsubscribe from cc by compare-and-swap.
            remove {
                UpdateSubscriptionDateCompletedEventHandler UpdateSubscriptionDateCompletedEvent = this.cc;
                UpdateSubscriptionDateCompletedEventHandler UpdateSubscriptionDateCompletedEvent2;
                do {
                    UpdateSubscriptionDateCompletedEvent2 = UpdateSubscriptionDateCompletedEvent;
                    // Any copy of cc taken before this removal still contains the handler, so code
                    // running that copy can call it once more even after the removal completes.
                    UpdateSubscriptionDateCompletedEventHandler value2 = (UpdateSubscriptionDateCompletedEventHandler)System.Delegate.Remove(UpdateSubscriptionDateCompletedEvent2, value);
                    // Publishes the result only if cc is unchanged; otherwise the removal is
                    // recomputed on the newer list.
                    UpdateSubscriptionDateCompletedEvent = System.Threading.Interlocked.CompareExchange<UpdateSubscriptionDateCompletedEventHandler>(ref this.cc, value2, UpdateSubscriptionDateCompletedEvent2);
                } while ((object)UpdateSubscriptionDateCompletedEvent != (object)UpdateSubscriptionDateCompletedEvent2);
            }
        }
        
        /// <summary>
        /// Subscribers live in cd.
        /// </summary>
        public event SLIMS_DeleteEmptySessionOrderCompletedEventHandler SLIMS_DeleteEmptySessionOrderCompleted {
            // Lock-free subscribe to cd.
            add {
                SLIMS_DeleteEmptySessionOrderCompletedEventHandler SLIMS_DeleteEmptySessionOrderCompletedEvent = this.cd;
                SLIMS_DeleteEmptySessionOrderCompletedEventHandler SLIMS_DeleteEmptySessionOrderCompletedEvent2;
                do {
                    SLIMS_DeleteEmptySessionOrderCompletedEvent2 = SLIMS_DeleteEmptySessionOrderCompletedEvent;
                    // Starting from a null snapshot, the result is just the new handler. From [A],
                    // the result is [A, new handler].
                    SLIMS_DeleteEmptySessionOrderCompletedEventHandler value2 = (SLIMS_DeleteEmptySessionOrderCompletedEventHandler)System.Delegate.Combine(SLIMS_DeleteEmptySessionOrderCompletedEvent2, value);
                    // Two threads adding the same handler at once both succeed, leaving it in the
                    // list twice, because each retry re-combines onto the latest value.
                    SLIMS_DeleteEmptySessionOrderCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_DeleteEmptySessionOrderCompletedEventHandler>(ref this.cd, value2, SLIMS_DeleteEmptySessionOrderCompletedEvent2);
                } while ((object)SLIMS_DeleteEmptySessionOrderCompletedEvent != (object)SLIMS_DeleteEmptySessionOrderCompletedEvent2);
            }
            // Lock-free unsubscribe from cd.
            remove {
                SLIMS_DeleteEmptySessionOrderCompletedEventHandler SLIMS_DeleteEmptySessionOrderCompletedEvent = this.cd;
                SLIMS_DeleteEmptySessionOrderCompletedEventHandler SLIMS_DeleteEmptySessionOrderCompletedEvent2;
                do {
                    SLIMS_DeleteEmptySessionOrderCompletedEvent2 = SLIMS_DeleteEmptySessionOrderCompletedEvent;
                    // From a single-handler list, removing that handler returns null rather than
                    // an empty delegate.
                    SLIMS_DeleteEmptySessionOrderCompletedEventHandler value2 = (SLIMS_DeleteEmptySessionOrderCompletedEventHandler)System.Delegate.Remove(SLIMS_DeleteEmptySessionOrderCompletedEvent2, value);
                    // Swaps in the result only if cd still equals the snapshot.
                    SLIMS_DeleteEmptySessionOrderCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_DeleteEmptySessionOrderCompletedEventHandler>(ref this.cd, value2, SLIMS_DeleteEmptySessionOrderCompletedEvent2);
                } while ((object)SLIMS_DeleteEmptySessionOrderCompletedEvent != (object)SLIMS_DeleteEmptySessionOrderCompletedEvent2);
            }
        }
        
        /// <summary>
        /// Subscribers live in ce.
        /// </summary>
        public event SLIMS_ExtendSubsPeriodCompletedEventHandler SLIMS_ExtendSubsPeriodCompleted {
            // Subscribe to ce by compare-and-swap.
            add {
                SLIMS_ExtendSubsPeriodCompletedEventHandler SLIMS_ExtendSubsPeriodCompletedEvent = this.ce;
                SLIMS_ExtendSubsPeriodCompletedEventHandler SLIMS_ExtendSubsPeriodCompletedEvent2;
                do {
                    SLIMS_ExtendSubsPeriodCompletedEvent2 = SLIMS_ExtendSubsPeriodCompletedEvent;
                    // Builds the appended list from the snapshot held in the loop variable.
                    SLIMS_ExtendSubsPeriodCompletedEventHandler value2 = (SLIMS_ExtendSubsPeriodCompletedEventHandler)System.Delegate.Combine(SLIMS_ExtendSubsPeriodCompletedEvent2, value);
                    // The returned value is what ce held just before the attempt. If it matches
                    // the snapshot, this write won; if not, the loop uses the returned value as
                    // its next snapshot without reading ce again.
                    SLIMS_ExtendSubsPeriodCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_ExtendSubsPeriodCompletedEventHandler>(ref this.ce, value2, SLIMS_ExtendSubsPeriodCompletedEvent2);
                } while ((object)SLIMS_ExtendSubsPeriodCompletedEvent != (object)SLIMS_ExtendSubsPeriodCompletedEvent2);
            }
            // Unsubscribe from ce by compare-and-swap.
            remove {
                SLIMS_ExtendSubsPeriodCompletedEventHandler SLIMS_ExtendSubsPeriodCompletedEvent = this.ce;
                SLIMS_ExtendSubsPeriodCompletedEventHandler SLIMS_ExtendSubsPeriodCompletedEvent2;
                do {
                    SLIMS_ExtendSubsPeriodCompletedEvent2 = SLIMS_ExtendSubsPeriodCompletedEvent;
                    // The last matching entry is removed. With [A,B,A], the first A keeps its
                    // position and the list becomes [A,B].
                    SLIMS_ExtendSubsPeriodCompletedEventHandler value2 = (SLIMS_ExtendSubsPeriodCompletedEventHandler)System.Delegate.Remove(SLIMS_ExtendSubsPeriodCompletedEvent2, value);
                    // Retries against whatever value the exchange returned when another thread got
                    // there first.
                    SLIMS_ExtendSubsPeriodCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_ExtendSubsPeriodCompletedEventHandler>(ref this.ce, value2, SLIMS_ExtendSubsPeriodCompletedEvent2);
                } while ((object)SLIMS_ExtendSubsPeriodCompletedEvent != (object)SLIMS_ExtendSubsPeriodCompletedEvent2);
            }
        }
        
        /// <summary>
        /// Subscribers live in cf.
        /// </summary>
        public event SLIMS_GetStartEndDateTimeCompletedEventHandler SLIMS_GetStartEndDateTimeCompleted {
            // Lock-free subscribe to cf.
            add {
                SLIMS_GetStartEndDateTimeCompletedEventHandler SLIMS_GetStartEndDateTimeCompletedEvent = this.cf;
                SLIMS_GetStartEndDateTimeCompletedEventHandler SLIMS_GetStartEndDateTimeCompletedEvent2;
                do {
                    SLIMS_GetStartEndDateTimeCompletedEvent2 = SLIMS_GetStartEndDateTimeCompletedEvent;
                    // Combine leaves the snapshot untouched, so a failed pass can simply be thrown
                    // away and retried.
                    SLIMS_GetStartEndDateTimeCompletedEventHandler value2 = (SLIMS_GetStartEndDateTimeCompletedEventHandler)System.Delegate.Combine(SLIMS_GetStartEndDateTimeCompletedEvent2, value);
                    // Publishes the appended list only while cf still holds the snapshot.
                    SLIMS_GetStartEndDateTimeCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_GetStartEndDateTimeCompletedEventHandler>(ref this.cf, value2, SLIMS_GetStartEndDateTimeCompletedEvent2);
                } while ((object)SLIMS_GetStartEndDateTimeCompletedEvent != (object)SLIMS_GetStartEndDateTimeCompletedEvent2);
            }
            // Lock-free unsubscribe from cf.
            remove {
                SLIMS_GetStartEndDateTimeCompletedEventHandler SLIMS_GetStartEndDateTimeCompletedEvent = this.cf;
                SLIMS_GetStartEndDateTimeCompletedEventHandler SLIMS_GetStartEndDateTimeCompletedEvent2;
                do {
                    SLIMS_GetStartEndDateTimeCompletedEvent2 = SLIMS_GetStartEndDateTimeCompletedEvent;
                    // Removing null, or removing from a null list, returns the first argument
                    // unchanged, so these inputs never throw here.
                    SLIMS_GetStartEndDateTimeCompletedEventHandler value2 = (SLIMS_GetStartEndDateTimeCompletedEventHandler)System.Delegate.Remove(SLIMS_GetStartEndDateTimeCompletedEvent2, value);
                    // Writes the result into cf only if cf is unchanged since the snapshot.
                    SLIMS_GetStartEndDateTimeCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_GetStartEndDateTimeCompletedEventHandler>(ref this.cf, value2, SLIMS_GetStartEndDateTimeCompletedEvent2);
                } while ((object)SLIMS_GetStartEndDateTimeCompletedEvent != (object)SLIMS_GetStartEndDateTimeCompletedEvent2);
            }
        }
        
        /// <summary>
        /// Subscribers live in cg.
        /// </summary>
        public event SLIMS_GetMaintTimeCompletedEventHandler SLIMS_GetMaintTimeCompleted {
            // Subscribe to cg by compare-and-swap.
            add {
                SLIMS_GetMaintTimeCompletedEventHandler SLIMS_GetMaintTimeCompletedEvent = this.cg;
                SLIMS_GetMaintTimeCompletedEventHandler SLIMS_GetMaintTimeCompletedEvent2;
                do {
                    SLIMS_GetMaintTimeCompletedEvent2 = SLIMS_GetMaintTimeCompletedEvent;
                    // Each pass allocates one new delegate. Under heavy contention, several may be
                    // built before one is published.
                    SLIMS_GetMaintTimeCompletedEventHandler value2 = (SLIMS_GetMaintTimeCompletedEventHandler)System.Delegate.Combine(SLIMS_GetMaintTimeCompletedEvent2, value);
                    // Returns cg's earlier value. The loop ends when that value is the snapshot
                    // itself, compared by reference.
                    SLIMS_GetMaintTimeCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_GetMaintTimeCompletedEventHandler>(ref this.cg, value2, SLIMS_GetMaintTimeCompletedEvent2);
                } while ((object)SLIMS_GetMaintTimeCompletedEvent != (object)SLIMS_GetMaintTimeCompletedEvent2);
            }
            // Unsubscribe from cg by compare-and-swap.
            remove {
                SLIMS_GetMaintTimeCompletedEventHandler SLIMS_GetMaintTimeCompletedEvent = this.cg;
                SLIMS_GetMaintTimeCompletedEventHandler SLIMS_GetMaintTimeCompletedEvent2;
                do {
                    SLIMS_GetMaintTimeCompletedEvent2 = SLIMS_GetMaintTimeCompletedEvent;
                    // Matching is by target and method. A lambda compiled at a different place,
                    // even with the same body, is a different method and is not removed.
                    SLIMS_GetMaintTimeCompletedEventHandler value2 = (SLIMS_GetMaintTimeCompletedEventHandler)System.Delegate.Remove(SLIMS_GetMaintTimeCompletedEvent2, value);
                    // Publishes only if cg still holds the snapshot.
                    SLIMS_GetMaintTimeCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_GetMaintTimeCompletedEventHandler>(ref this.cg, value2, SLIMS_GetMaintTimeCompletedEvent2);
                } while ((object)SLIMS_GetMaintTimeCompletedEvent != (object)SLIMS_GetMaintTimeCompletedEvent2);
            }
        }
        
        /// <summary>
        /// Subscribers live in ch.
        /// </summary>
        public event SLIMS_DecreaseLicensesCompletedEventHandler SLIMS_DecreaseLicensesCompleted {
            // Lock-free subscribe to ch.
            add {
                SLIMS_DecreaseLicensesCompletedEventHandler SLIMS_DecreaseLicensesCompletedEvent = this.ch;
                SLIMS_DecreaseLicensesCompletedEventHandler SLIMS_DecreaseLicensesCompletedEvent2;
                do {
                    SLIMS_DecreaseLicensesCompletedEvent2 = SLIMS_DecreaseLicensesCompletedEvent;
                    // Appends value after every handler already present in the snapshot.
                    SLIMS_DecreaseLicensesCompletedEventHandler value2 = (SLIMS_DecreaseLicensesCompletedEventHandler)System.Delegate.Combine(SLIMS_DecreaseLicensesCompletedEvent2, value);
                    // Concurrent subscribes to ch are serialised by the retries, so every one of
                    // them ends up in the final list.
                    SLIMS_DecreaseLicensesCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_DecreaseLicensesCompletedEventHandler>(ref this.ch, value2, SLIMS_DecreaseLicensesCompletedEvent2);
                } while ((object)SLIMS_DecreaseLicensesCompletedEvent != (object)SLIMS_DecreaseLicensesCompletedEvent2);
            }
            // Lock-free unsubscribe from ch.
            remove {
                SLIMS_DecreaseLicensesCompletedEventHandler SLIMS_DecreaseLicensesCompletedEvent = this.ch;
                SLIMS_DecreaseLicensesCompletedEventHandler SLIMS_DecreaseLicensesCompletedEvent2;
                do {
                    SLIMS_DecreaseLicensesCompletedEvent2 = SLIMS_DecreaseLicensesCompletedEvent;
                    // Removing a handler that appears once leaves the other entries in their
                    // original order.
                    SLIMS_DecreaseLicensesCompletedEventHandler value2 = (SLIMS_DecreaseLicensesCompletedEventHandler)System.Delegate.Remove(SLIMS_DecreaseLicensesCompletedEvent2, value);
                    // Retries until no other thread changed ch between the snapshot and the
                    // exchange.
                    SLIMS_DecreaseLicensesCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_DecreaseLicensesCompletedEventHandler>(ref this.ch, value2, SLIMS_DecreaseLicensesCompletedEvent2);
                } while ((object)SLIMS_DecreaseLicensesCompletedEvent != (object)SLIMS_DecreaseLicensesCompletedEvent2);
            }
        }
        
        /// <summary>
        /// Subscribers live in ci.
        /// </summary>
        public event SLIMS_IncreaseLicensesCompletedEventHandler SLIMS_IncreaseLicensesCompleted {
            // Subscribe to ci by compare-and-swap.
            add {
                SLIMS_IncreaseLicensesCompletedEventHandler SLIMS_IncreaseLicensesCompletedEvent = this.ci;
                SLIMS_IncreaseLicensesCompletedEventHandler SLIMS_IncreaseLicensesCompletedEvent2;
                do {
                    SLIMS_IncreaseLicensesCompletedEvent2 = SLIMS_IncreaseLicensesCompletedEvent;
                    // The new list holds the snapshot's entries followed by value's entries.
                    SLIMS_IncreaseLicensesCompletedEventHandler value2 = (SLIMS_IncreaseLicensesCompletedEventHandler)System.Delegate.Combine(SLIMS_IncreaseLicensesCompletedEvent2, value);
                    // The write goes into ci only when ci still equals the snapshot.
                    SLIMS_IncreaseLicensesCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_IncreaseLicensesCompletedEventHandler>(ref this.ci, value2, SLIMS_IncreaseLicensesCompletedEvent2);
                } while ((object)SLIMS_IncreaseLicensesCompletedEvent != (object)SLIMS_IncreaseLicensesCompletedEvent2);
            }
            // Unsubscribe from ci by compare-and-swap.
            remove {
                SLIMS_IncreaseLicensesCompletedEventHandler SLIMS_IncreaseLicensesCompletedEvent = this.ci;
                SLIMS_IncreaseLicensesCompletedEventHandler SLIMS_IncreaseLicensesCompletedEvent2;
                do {
                    SLIMS_IncreaseLicensesCompletedEvent2 = SLIMS_IncreaseLicensesCompletedEvent;
                    // Removing the same handler twice from [A,A] gives [A] and then null. A third
                    // removal returns null again and has no effect.
                    SLIMS_IncreaseLicensesCompletedEventHandler value2 = (SLIMS_IncreaseLicensesCompletedEventHandler)System.Delegate.Remove(SLIMS_IncreaseLicensesCompletedEvent2, value);
                    // If a concurrent change is detected, the removal is recomputed from the newer
                    // list.
                    SLIMS_IncreaseLicensesCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_IncreaseLicensesCompletedEventHandler>(ref this.ci, value2, SLIMS_IncreaseLicensesCompletedEvent2);
                } while ((object)SLIMS_IncreaseLicensesCompletedEvent != (object)SLIMS_IncreaseLicensesCompletedEvent2);
            }
        }
        
        /// <summary>
        /// Subscribers live in cj.
        /// </summary>
        public event SLIMS_ModifySubsPeriodCompletedEventHandler SLIMS_ModifySubsPeriodCompleted {
            // Lock-free subscribe to cj.
            add {
                SLIMS_ModifySubsPeriodCompletedEventHandler SLIMS_ModifySubsPeriodCompletedEvent = this.cj;
                SLIMS_ModifySubsPeriodCompletedEventHandler SLIMS_ModifySubsPeriodCompletedEvent2;
                do {
                    SLIMS_ModifySubsPeriodCompletedEvent2 = SLIMS_ModifySubsPeriodCompletedEvent;
                    // Uses the loop variable rather than cj, so the list checked by the exchange
                    // is the same one this pass extended.
                    SLIMS_ModifySubsPeriodCompletedEventHandler value2 = (SLIMS_ModifySubsPeriodCompletedEventHandler)System.Delegate.Combine(SLIMS_ModifySubsPeriodCompletedEvent2, value);
                    // The returned value becomes the next pass's snapshot when the exchange fails.
                    SLIMS_ModifySubsPeriodCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_ModifySubsPeriodCompletedEventHandler>(ref this.cj, value2, SLIMS_ModifySubsPeriodCompletedEvent2);
                } while ((object)SLIMS_ModifySubsPeriodCompletedEvent != (object)SLIMS_ModifySubsPeriodCompletedEvent2);
            }
            // Lock-free unsubscribe from cj.
            remove {
                SLIMS_ModifySubsPeriodCompletedEventHandler SLIMS_ModifySubsPeriodCompletedEvent = this.cj;
                SLIMS_ModifySubsPeriodCompletedEventHandler SLIMS_ModifySubsPeriodCompletedEvent2;
                do {
                    SLIMS_ModifySubsPeriodCompletedEvent2 = SLIMS_ModifySubsPeriodCompletedEvent;
                    // A handler subscribed twice is removed one copy at a time: [A,B,A] becomes
                    // [A,B], then [B].
                    SLIMS_ModifySubsPeriodCompletedEventHandler value2 = (SLIMS_ModifySubsPeriodCompletedEventHandler)System.Delegate.Remove(SLIMS_ModifySubsPeriodCompletedEvent2, value);
                    // Publishes the shortened list only while cj still holds the snapshot.
                    SLIMS_ModifySubsPeriodCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_ModifySubsPeriodCompletedEventHandler>(ref this.cj, value2, SLIMS_ModifySubsPeriodCompletedEvent2);
                } while ((object)SLIMS_ModifySubsPeriodCompletedEvent != (object)SLIMS_ModifySubsPeriodCompletedEvent2);
            }
        }
        
        /// <summary>
        /// Subscribers live in ck.
        /// </summary>
        public event SLIMS_DeleteLicensesCompletedEventHandler SLIMS_DeleteLicensesCompleted {
            // Subscribe to ck by compare-and-swap.
            add {
                SLIMS_DeleteLicensesCompletedEventHandler SLIMS_DeleteLicensesCompletedEvent = this.ck;
                SLIMS_DeleteLicensesCompletedEventHandler SLIMS_DeleteLicensesCompletedEvent2;
                do {
                    SLIMS_DeleteLicensesCompletedEvent2 = SLIMS_DeleteLicensesCompletedEvent;
                    // A null value adds nothing: Combine returns the snapshot, and the exchange
                    // writes that same reference back.
                    SLIMS_DeleteLicensesCompletedEventHandler value2 = (SLIMS_DeleteLicensesCompletedEventHandler)System.Delegate.Combine(SLIMS_DeleteLicensesCompletedEvent2, value);
                    // Stores the combined list only if ck is unchanged.
                    SLIMS_DeleteLicensesCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_DeleteLicensesCompletedEventHandler>(ref this.ck, value2, SLIMS_DeleteLicensesCompletedEvent2);
                } while ((object)SLIMS_DeleteLicensesCompletedEvent != (object)SLIMS_DeleteLicensesCompletedEvent2);
            }
            // Unsubscribe from ck by compare-and-swap.
            remove {
                SLIMS_DeleteLicensesCompletedEventHandler SLIMS_DeleteLicensesCompletedEvent = this.ck;
                SLIMS_DeleteLicensesCompletedEventHandler SLIMS_DeleteLicensesCompletedEvent2;
                do {
                    SLIMS_DeleteLicensesCompletedEvent2 = SLIMS_DeleteLicensesCompletedEvent;
                    // When nothing matches, the snapshot is returned as is, so the field's
                    // reference does not change.
                    SLIMS_DeleteLicensesCompletedEventHandler value2 = (SLIMS_DeleteLicensesCompletedEventHandler)System.Delegate.Remove(SLIMS_DeleteLicensesCompletedEvent2, value);
                    // Retries with the latest ck value when another thread wrote it in between.
                    SLIMS_DeleteLicensesCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_DeleteLicensesCompletedEventHandler>(ref this.ck, value2, SLIMS_DeleteLicensesCompletedEvent2);
                } while ((object)SLIMS_DeleteLicensesCompletedEvent != (object)SLIMS_DeleteLicensesCompletedEvent2);
            }
        }
        
        /// <summary>
        /// Subscribers live in cl.
        /// </summary>
        public event SLIMS_GetUnreleasedCPUIDCompletedEventHandler SLIMS_GetUnreleasedCPUIDCompleted {
            // Lock-free subscribe to cl.
            add {
                SLIMS_GetUnreleasedCPUIDCompletedEventHandler SLIMS_GetUnreleasedCPUIDCompletedEvent = this.cl;
                SLIMS_GetUnreleasedCPUIDCompletedEventHandler SLIMS_GetUnreleasedCPUIDCompletedEvent2;
                do {
                    SLIMS_GetUnreleasedCPUIDCompletedEvent2 = SLIMS_GetUnreleasedCPUIDCompletedEvent;
                    // The combined delegate is new and unshared until the exchange publishes it.
                    SLIMS_GetUnreleasedCPUIDCompletedEventHandler value2 = (SLIMS_GetUnreleasedCPUIDCompletedEventHandler)System.Delegate.Combine(SLIMS_GetUnreleasedCPUIDCompletedEvent2, value);
                    // The compare and the write happen as one atomic step, so no other thread can
                    // slip a write between them.
                    SLIMS_GetUnreleasedCPUIDCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_GetUnreleasedCPUIDCompletedEventHandler>(ref this.cl, value2, SLIMS_GetUnreleasedCPUIDCompletedEvent2);
                } while ((object)SLIMS_GetUnreleasedCPUIDCompletedEvent != (object)SLIMS_GetUnreleasedCPUIDCompletedEvent2);
            }
            // Lock-free unsubscribe from cl.
            remove {
                SLIMS_GetUnreleasedCPUIDCompletedEventHandler SLIMS_GetUnreleasedCPUIDCompletedEvent = this.cl;
                SLIMS_GetUnreleasedCPUIDCompletedEventHandler SLIMS_GetUnreleasedCPUIDCompletedEvent2;
                do {
                    SLIMS_GetUnreleasedCPUIDCompletedEvent2 = SLIMS_GetUnreleasedCPUIDCompletedEvent;
                    // Removes only the last matching run of entries, leaving any earlier copies of
                    // the same handler in place.
                    SLIMS_GetUnreleasedCPUIDCompletedEventHandler value2 = (SLIMS_GetUnreleasedCPUIDCompletedEventHandler)System.Delegate.Remove(SLIMS_GetUnreleasedCPUIDCompletedEvent2, value);
                    // Writes into cl only if it still equals the snapshot; otherwise the loop
                    // repeats.
                    SLIMS_GetUnreleasedCPUIDCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_GetUnreleasedCPUIDCompletedEventHandler>(ref this.cl, value2, SLIMS_GetUnreleasedCPUIDCompletedEvent2);
                } while ((object)SLIMS_GetUnreleasedCPUIDCompletedEvent != (object)SLIMS_GetUnreleasedCPUIDCompletedEvent2);
            }
        }
        
        /// <summary>
        /// Subscribers live in cn.
        /// </summary>
        public event SLIMS_GetProductCode_FromRIDCompletedEventHandler SLIMS_GetProductCode_FromRIDCompleted {
            // Subscribe to cn by compare-and-swap.
            add {
                SLIMS_GetProductCode_FromRIDCompletedEventHandler SLIMS_GetProductCode_FromRIDCompletedEvent = this.cn;
                SLIMS_GetProductCode_FromRIDCompletedEventHandler SLIMS_GetProductCode_FromRIDCompletedEvent2;
                do {
                    SLIMS_GetProductCode_FromRIDCompletedEvent2 = SLIMS_GetProductCode_FromRIDCompletedEvent;
                    // Adding A to [A] gives [A,A]. Duplicates are not filtered out.
                    SLIMS_GetProductCode_FromRIDCompletedEventHandler value2 = (SLIMS_GetProductCode_FromRIDCompletedEventHandler)System.Delegate.Combine(SLIMS_GetProductCode_FromRIDCompletedEvent2, value);
                    // Publishes the new list only when cn is unchanged since the snapshot.
                    SLIMS_GetProductCode_FromRIDCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_GetProductCode_FromRIDCompletedEventHandler>(ref this.cn, value2, SLIMS_GetProductCode_FromRIDCompletedEvent2);
                } while ((object)SLIMS_GetProductCode_FromRIDCompletedEvent != (object)SLIMS_GetProductCode_FromRIDCompletedEvent2);
            }
            // Unsubscribe from cn by compare-and-swap.
            remove {
                SLIMS_GetProductCode_FromRIDCompletedEventHandler SLIMS_GetProductCode_FromRIDCompletedEvent = this.cn;
                SLIMS_GetProductCode_FromRIDCompletedEventHandler SLIMS_GetProductCode_FromRIDCompletedEvent2;
                do {
                    SLIMS_GetProductCode_FromRIDCompletedEvent2 = SLIMS_GetProductCode_FromRIDCompletedEvent;
                    // Removing A from [A,A] gives [A], so a double subscription needs two
                    // unsubscribes before the handler stops being called.
                    SLIMS_GetProductCode_FromRIDCompletedEventHandler value2 = (SLIMS_GetProductCode_FromRIDCompletedEventHandler)System.Delegate.Remove(SLIMS_GetProductCode_FromRIDCompletedEvent2, value);
                    // Repeats the removal against the newer value if cn changed meanwhile.
                    SLIMS_GetProductCode_FromRIDCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_GetProductCode_FromRIDCompletedEventHandler>(ref this.cn, value2, SLIMS_GetProductCode_FromRIDCompletedEvent2);
                } while ((object)SLIMS_GetProductCode_FromRIDCompletedEvent != (object)SLIMS_GetProductCode_FromRIDCompletedEvent2);
            }
        }
        
        /// <summary>
        /// Subscribers live in co.
        /// </summary>
        public event SLIMS_GetRegProdListForCPUIDCompletedEventHandler SLIMS_GetRegProdListForCPUIDCompleted {
            // Lock-free subscribe to co.
            add {
                SLIMS_GetRegProdListForCPUIDCompletedEventHandler SLIMS_GetRegProdListForCPUIDCompletedEvent = this.co;
                SLIMS_GetRegProdListForCPUIDCompletedEventHandler SLIMS_GetRegProdListForCPUIDCompletedEvent2;
                do {
                    SLIMS_GetRegProdListForCPUIDCompletedEvent2 = SLIMS_GetRegProdListForCPUIDCompletedEvent;
                    // Appends value to a snapshot that may be null, in which case value itself
                    // becomes the whole list.
                    SLIMS_GetRegProdListForCPUIDCompletedEventHandler value2 = (SLIMS_GetRegProdListForCPUIDCompletedEventHandler)System.Delegate.Combine(SLIMS_GetRegProdListForCPUIDCompletedEvent2, value);
                    // Swaps the result into co only if the snapshot still matches.
                    SLIMS_GetRegProdListForCPUIDCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_GetRegProdListForCPUIDCompletedEventHandler>(ref this.co, value2, SLIMS_GetRegProdListForCPUIDCompletedEvent2);
                } while ((object)SLIMS_GetRegProdListForCPUIDCompletedEvent != (object)SLIMS_GetRegProdListForCPUIDCompletedEvent2);
            }
            // Lock-free unsubscribe from co.
            remove {
                SLIMS_GetRegProdListForCPUIDCompletedEventHandler SLIMS_GetRegProdListForCPUIDCompletedEvent = this.co;
                SLIMS_GetRegProdListForCPUIDCompletedEventHandler SLIMS_GetRegProdListForCPUIDCompletedEvent2;
                do {
                    SLIMS_GetRegProdListForCPUIDCompletedEvent2 = SLIMS_GetRegProdListForCPUIDCompletedEvent;
                    // Emptying the list returns null, so co goes back to the same value it held
                    // before anyone subscribed.
                    SLIMS_GetRegProdListForCPUIDCompletedEventHandler value2 = (SLIMS_GetRegProdListForCPUIDCompletedEventHandler)System.Delegate.Remove(SLIMS_GetRegProdListForCPUIDCompletedEvent2, value);
                    // Publishes only while co is unchanged, so a concurrent subscribe is kept.
                    SLIMS_GetRegProdListForCPUIDCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_GetRegProdListForCPUIDCompletedEventHandler>(ref this.co, value2, SLIMS_GetRegProdListForCPUIDCompletedEvent2);
                } while ((object)SLIMS_GetRegProdListForCPUIDCompletedEvent != (object)SLIMS_GetRegProdListForCPUIDCompletedEvent2);
            }
        }
        
        /// <summary>
        /// Subscribers live in cp.
        /// </summary>
        public event SLIMS_GetActiveProdsForCPUIDCompletedEventHandler SLIMS_GetActiveProdsForCPUIDCompleted {
            // Subscribe to cp by compare-and-swap.
            add {
                SLIMS_GetActiveProdsForCPUIDCompletedEventHandler SLIMS_GetActiveProdsForCPUIDCompletedEvent = this.cp;
                SLIMS_GetActiveProdsForCPUIDCompletedEventHandler SLIMS_GetActiveProdsForCPUIDCompletedEvent2;
                do {
                    SLIMS_GetActiveProdsForCPUIDCompletedEvent2 = SLIMS_GetActiveProdsForCPUIDCompletedEvent;
                    // Handlers already in the snapshot keep their relative order; value's entries
                    // follow them.
                    SLIMS_GetActiveProdsForCPUIDCompletedEventHandler value2 = (SLIMS_GetActiveProdsForCPUIDCompletedEventHandler)System.Delegate.Combine(SLIMS_GetActiveProdsForCPUIDCompletedEvent2, value);
                    // Returns cp's earlier value, which decides whether the loop ends.
                    SLIMS_GetActiveProdsForCPUIDCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_GetActiveProdsForCPUIDCompletedEventHandler>(ref this.cp, value2, SLIMS_GetActiveProdsForCPUIDCompletedEvent2);
                } while ((object)SLIMS_GetActiveProdsForCPUIDCompletedEvent != (object)SLIMS_GetActiveProdsForCPUIDCompletedEvent2);
            }
            // Unsubscribe from cp by compare-and-swap.
            remove {
                SLIMS_GetActiveProdsForCPUIDCompletedEventHandler SLIMS_GetActiveProdsForCPUIDCompletedEvent = this.cp;
                SLIMS_GetActiveProdsForCPUIDCompletedEventHandler SLIMS_GetActiveProdsForCPUIDCompletedEvent2;
                do {
                    SLIMS_GetActiveProdsForCPUIDCompletedEvent2 = SLIMS_GetActiveProdsForCPUIDCompletedEvent;
                    // Removing [A,B] from [A,B,A,B] removes the last run only, leaving [A,B].
                    SLIMS_GetActiveProdsForCPUIDCompletedEventHandler value2 = (SLIMS_GetActiveProdsForCPUIDCompletedEventHandler)System.Delegate.Remove(SLIMS_GetActiveProdsForCPUIDCompletedEvent2, value);
                    // Writes into cp only when cp still holds the snapshot.
                    SLIMS_GetActiveProdsForCPUIDCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_GetActiveProdsForCPUIDCompletedEventHandler>(ref this.cp, value2, SLIMS_GetActiveProdsForCPUIDCompletedEvent2);
                } while ((object)SLIMS_GetActiveProdsForCPUIDCompletedEvent != (object)SLIMS_GetActiveProdsForCPUIDCompletedEvent2);
            }
        }
        
        /// <summary>
        /// Subscribers live in cq.
        /// </summary>
        public event SLIMS_ValidateSystemDateCompletedEventHandler SLIMS_ValidateSystemDateCompleted {
            // Lock-free subscribe to cq.
            add {
                SLIMS_ValidateSystemDateCompletedEventHandler SLIMS_ValidateSystemDateCompletedEvent = this.cq;
                SLIMS_ValidateSystemDateCompletedEventHandler SLIMS_ValidateSystemDateCompletedEvent2;
                do {
                    SLIMS_ValidateSystemDateCompletedEvent2 = SLIMS_ValidateSystemDateCompletedEvent;
                    // The snapshot delegate is never modified, so other threads reading it are
                    // never disturbed.
                    SLIMS_ValidateSystemDateCompletedEventHandler value2 = (SLIMS_ValidateSystemDateCompletedEventHandler)System.Delegate.Combine(SLIMS_ValidateSystemDateCompletedEvent2, value);
                    // On a lost race, the loop restarts from the value returned here.
                    SLIMS_ValidateSystemDateCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_ValidateSystemDateCompletedEventHandler>(ref this.cq, value2, SLIMS_ValidateSystemDateCompletedEvent2);
                } while ((object)SLIMS_ValidateSystemDateCompletedEvent != (object)SLIMS_ValidateSystemDateCompletedEvent2);
            }
            // Lock-free unsubscribe from cq.
            remove {
                SLIMS_ValidateSystemDateCompletedEventHandler SLIMS_ValidateSystemDateCompletedEvent = this.cq;
                SLIMS_ValidateSystemDateCompletedEventHandler SLIMS_ValidateSystemDateCompletedEvent2;
                do {
                    SLIMS_ValidateSystemDateCompletedEvent2 = SLIMS_ValidateSystemDateCompletedEvent;
                    // A handler bound to a different target object than the one subscribed does
                    // not match, even if the method is the same.
                    SLIMS_ValidateSystemDateCompletedEventHandler value2 = (SLIMS_ValidateSystemDateCompletedEventHandler)System.Delegate.Remove(SLIMS_ValidateSystemDateCompletedEvent2, value);
                    // Publishes the shortened list only if cq has not changed since the snapshot.
                    SLIMS_ValidateSystemDateCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_ValidateSystemDateCompletedEventHandler>(ref this.cq, value2, SLIMS_ValidateSystemDateCompletedEvent2);
                } while ((object)SLIMS_ValidateSystemDateCompletedEvent != (object)SLIMS_ValidateSystemDateCompletedEvent2);
            }
        }
        
        /// <summary>
        /// Subscribers live in cr.
        /// </summary>
        public event SLIMS_GetPluginInfoFromCpuidCompletedEventHandler SLIMS_GetPluginInfoFromCpuidCompleted {
            // Subscribe to cr by compare-and-swap.
            add {
                SLIMS_GetPluginInfoFromCpuidCompletedEventHandler SLIMS_GetPluginInfoFromCpuidCompletedEvent = this.cr;
                SLIMS_GetPluginInfoFromCpuidCompletedEventHandler SLIMS_GetPluginInfoFromCpuidCompletedEvent2;
                do {
                    SLIMS_GetPluginInfoFromCpuidCompletedEvent2 = SLIMS_GetPluginInfoFromCpuidCompletedEvent;
                    // Produces a fresh list holding every entry of the snapshot and then value's
                    // entries.
                    SLIMS_GetPluginInfoFromCpuidCompletedEventHandler value2 = (SLIMS_GetPluginInfoFromCpuidCompletedEventHandler)System.Delegate.Combine(SLIMS_GetPluginInfoFromCpuidCompletedEvent2, value);
                    // Commits the new list only if cr still equals the snapshot.
                    SLIMS_GetPluginInfoFromCpuidCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_GetPluginInfoFromCpuidCompletedEventHandler>(ref this.cr, value2, SLIMS_GetPluginInfoFromCpuidCompletedEvent2);
                } while ((object)SLIMS_GetPluginInfoFromCpuidCompletedEvent != (object)SLIMS_GetPluginInfoFromCpuidCompletedEvent2);
            }
            // Unsubscribe from cr by compare-and-swap.
            remove {
                SLIMS_GetPluginInfoFromCpuidCompletedEventHandler SLIMS_GetPluginInfoFromCpuidCompletedEvent = this.cr;
                SLIMS_GetPluginInfoFromCpuidCompletedEventHandler SLIMS_GetPluginInfoFromCpuidCompletedEvent2;
                do {
                    SLIMS_GetPluginInfoFromCpuidCompletedEvent2 = SLIMS_GetPluginInfoFromCpuidCompletedEvent;
                    // Value's invocation list must match as a contiguous run at its last
                    // occurrence; otherwise the snapshot comes back unchanged.
                    SLIMS_GetPluginInfoFromCpuidCompletedEventHandler value2 = (SLIMS_GetPluginInfoFromCpuidCompletedEventHandler)System.Delegate.Remove(SLIMS_GetPluginInfoFromCpuidCompletedEvent2, value);
                    // Retries with the newer cr value when the exchange reports a change.
                    SLIMS_GetPluginInfoFromCpuidCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_GetPluginInfoFromCpuidCompletedEventHandler>(ref this.cr, value2, SLIMS_GetPluginInfoFromCpuidCompletedEvent2);
                } while ((object)SLIMS_GetPluginInfoFromCpuidCompletedEvent != (object)SLIMS_GetPluginInfoFromCpuidCompletedEvent2);
            }
        }
        
        /// <summary>
        /// Subscribers live in cs.
        /// </summary>
        public event SLIMS_CreateSessionOrderCompletedEventHandler SLIMS_CreateSessionOrderCompleted {
            // Lock-free subscribe to cs.
            add {
                SLIMS_CreateSessionOrderCompletedEventHandler SLIMS_CreateSessionOrderCompletedEvent = this.cs;
                SLIMS_CreateSessionOrderCompletedEventHandler SLIMS_CreateSessionOrderCompletedEvent2;
                do {
                    SLIMS_CreateSessionOrderCompletedEvent2 = SLIMS_CreateSessionOrderCompletedEvent;
                    // Appends to the snapshot, so a subscribe always lands at the end of the list.
                    SLIMS_CreateSessionOrderCompletedEventHandler value2 = (SLIMS_CreateSessionOrderCompletedEventHandler)System.Delegate.Combine(SLIMS_CreateSessionOrderCompletedEvent2, value);
                    // Stores the result in cs only if the snapshot is still current.
                    SLIMS_CreateSessionOrderCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_CreateSessionOrderCompletedEventHandler>(ref this.cs, value2, SLIMS_CreateSessionOrderCompletedEvent2);
                } while ((object)SLIMS_CreateSessionOrderCompletedEvent != (object)SLIMS_CreateSessionOrderCompletedEvent2);
            }
            // Lock-free unsubscribe from cs.
            remove {
                SLIMS_CreateSessionOrderCompletedEventHandler SLIMS_CreateSessionOrderCompletedEvent = this.cs;
                SLIMS_CreateSessionOrderCompletedEventHandler SLIMS_CreateSessionOrderCompletedEvent2;
                do {
                    SLIMS_CreateSessionOrderCompletedEvent2 = SLIMS_CreateSessionOrderCompletedEvent;
                    // Removes the last matching entry. The result is null when nothing is left.
                    SLIMS_CreateSessionOrderCompletedEventHandler value2 = (SLIMS_CreateSessionOrderCompletedEventHandler)System.Delegate.Remove(SLIMS_CreateSessionOrderCompletedEvent2, value);
                    // Publishes only while cs still holds the snapshot, so concurrent changes are
                    // not overwritten.
                    SLIMS_CreateSessionOrderCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_CreateSessionOrderCompletedEventHandler>(ref this.cs, value2, SLIMS_CreateSessionOrderCompletedEvent2);
                } while ((object)SLIMS_CreateSessionOrderCompletedEvent != (object)SLIMS_CreateSessionOrderCompletedEvent2);
            }
        }
        
        /// <summary>
        /// Subscribers live in ct.
        /// </summary>
        public event SLIMS_IncreaseUsersForSessionCompletedEventHandler SLIMS_IncreaseUsersForSessionCompleted {
            // Subscribe to ct by compare-and-swap.
            add {
                SLIMS_IncreaseUsersForSessionCompletedEventHandler SLIMS_IncreaseUsersForSessionCompletedEvent = this.ct;
                SLIMS_IncreaseUsersForSessionCompletedEventHandler SLIMS_IncreaseUsersForSessionCompletedEvent2;
                do {
                    SLIMS_IncreaseUsersForSessionCompletedEvent2 = SLIMS_IncreaseUsersForSessionCompletedEvent;
                    // Starting from null, the result is exactly value, with no wrapper around it.
                    SLIMS_IncreaseUsersForSessionCompletedEventHandler value2 = (SLIMS_IncreaseUsersForSessionCompletedEventHandler)System.Delegate.Combine(SLIMS_IncreaseUsersForSessionCompletedEvent2, value);
                    // Writes into ct only when ct still holds the snapshot, and otherwise repeats
                    // the combine.
                    SLIMS_IncreaseUsersForSessionCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_IncreaseUsersForSessionCompletedEventHandler>(ref this.ct, value2, SLIMS_IncreaseUsersForSessionCompletedEvent2);
                } while ((object)SLIMS_IncreaseUsersForSessionCompletedEvent != (object)SLIMS_IncreaseUsersForSessionCompletedEvent2);
            }
            // Unsubscribe from ct by compare-and-swap.
            remove {
                SLIMS_IncreaseUsersForSessionCompletedEventHandler SLIMS_IncreaseUsersForSessionCompletedEvent = this.ct;
                SLIMS_IncreaseUsersForSessionCompletedEventHandler SLIMS_IncreaseUsersForSessionCompletedEvent2;
                do {
                    SLIMS_IncreaseUsersForSessionCompletedEvent2 = SLIMS_IncreaseUsersForSessionCompletedEvent;
                    // Unsubscribing something that was never subscribed leaves the list as it was.
                    SLIMS_IncreaseUsersForSessionCompletedEventHandler value2 = (SLIMS_IncreaseUsersForSessionCompletedEventHandler)System.Delegate.Remove(SLIMS_IncreaseUsersForSessionCompletedEvent2, value);
                    // Recomputes the removal against the newer list when ct was changed by another
                    // thread.
                    SLIMS_IncreaseUsersForSessionCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_IncreaseUsersForSessionCompletedEventHandler>(ref this.ct, value2, SLIMS_IncreaseUsersForSessionCompletedEvent2);
                } while ((object)SLIMS_IncreaseUsersForSessionCompletedEvent != (object)SLIMS_IncreaseUsersForSessionCompletedEvent2);
            }
        }
        
        /// <summary>
        /// Subscribers live in cu.
        /// </summary>
        public event SLIMS_DecreaseUsersForSessionCompletedEventHandler SLIMS_DecreaseUsersForSessionCompleted {
            // Lock-free subscribe to cu.
            add {
                SLIMS_DecreaseUsersForSessionCompletedEventHandler SLIMS_DecreaseUsersForSessionCompletedEvent = this.cu;
                SLIMS_DecreaseUsersForSessionCompletedEventHandler SLIMS_DecreaseUsersForSessionCompletedEvent2;
                do {
                    SLIMS_DecreaseUsersForSessionCompletedEvent2 = SLIMS_DecreaseUsersForSessionCompletedEvent;
                    // Each handler added here runs after the ones already present, in subscription
                    // order.
                    SLIMS_DecreaseUsersForSessionCompletedEventHandler value2 = (SLIMS_DecreaseUsersForSessionCompletedEventHandler)System.Delegate.Combine(SLIMS_DecreaseUsersForSessionCompletedEvent2, value);
                    // Publishes the new list only if cu is unchanged since the snapshot.
                    SLIMS_DecreaseUsersForSessionCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_DecreaseUsersForSessionCompletedEventHandler>(ref this.cu, value2, SLIMS_DecreaseUsersForSessionCompletedEvent2);
                } while ((object)SLIMS_DecreaseUsersForSessionCompletedEvent != (object)SLIMS_DecreaseUsersForSessionCompletedEvent2);
            }
            // Lock-free unsubscribe from cu.
            remove {
                SLIMS_DecreaseUsersForSessionCompletedEventHandler SLIMS_DecreaseUsersForSessionCompletedEvent = this.cu;
                SLIMS_DecreaseUsersForSessionCompletedEventHandler SLIMS_DecreaseUsersForSessionCompletedEvent2;
                do {
                    SLIMS_DecreaseUsersForSessionCompletedEvent2 = SLIMS_DecreaseUsersForSessionCompletedEvent;
                    // Only one copy of a duplicated handler is removed per call.
                    SLIMS_DecreaseUsersForSessionCompletedEventHandler value2 = (SLIMS_DecreaseUsersForSessionCompletedEventHandler)System.Delegate.Remove(SLIMS_DecreaseUsersForSessionCompletedEvent2, value);
                    // Retries until the removal is applied to cu's current value without
                    // interference.
                    SLIMS_DecreaseUsersForSessionCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_DecreaseUsersForSessionCompletedEventHandler>(ref this.cu, value2, SLIMS_DecreaseUsersForSessionCompletedEvent2);
                } while ((object)SLIMS_DecreaseUsersForSessionCompletedEvent != (object)SLIMS_DecreaseUsersForSessionCompletedEvent2);
            }
        }
        
        /// <summary>
        /// Subscribers live in cv.
        /// </summary>
        public event SLIMS_SetUsersCountForSessionCompletedEventHandler SLIMS_SetUsersCountForSessionCompleted {
            // Subscribe to cv by compare-and-swap.
            add {
                SLIMS_SetUsersCountForSessionCompletedEventHandler SLIMS_SetUsersCountForSessionCompletedEvent = this.cv;
                SLIMS_SetUsersCountForSessionCompletedEventHandler SLIMS_SetUsersCountForSessionCompletedEvent2;
                do {
                    SLIMS_SetUsersCountForSessionCompletedEvent2 = SLIMS_SetUsersCountForSessionCompletedEvent;
                    // Builds [snapshot entries..., value entries...] as a new delegate.
                    SLIMS_SetUsersCountForSessionCompletedEventHandler value2 = (SLIMS_SetUsersCountForSessionCompletedEventHandler)System.Delegate.Combine(SLIMS_SetUsersCountForSessionCompletedEvent2, value);
                    // Commits to cv only while the snapshot is still current.
                    SLIMS_SetUsersCountForSessionCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_SetUsersCountForSessionCompletedEventHandler>(ref this.cv, value2, SLIMS_SetUsersCountForSessionCompletedEvent2);
                } while ((object)SLIMS_SetUsersCountForSessionCompletedEvent != (object)SLIMS_SetUsersCountForSessionCompletedEvent2);
            }
            // Unsubscribe from cv by compare-and-swap.
            remove {
                SLIMS_SetUsersCountForSessionCompletedEventHandler SLIMS_SetUsersCountForSessionCompletedEvent = this.cv;
                SLIMS_SetUsersCountForSessionCompletedEventHandler SLIMS_SetUsersCountForSessionCompletedEvent2;
                do {
                    SLIMS_SetUsersCountForSessionCompletedEvent2 = SLIMS_SetUsersCountForSessionCompletedEvent;
                    // A list emptied by this removal becomes null.
                    SLIMS_SetUsersCountForSessionCompletedEventHandler value2 = (SLIMS_SetUsersCountForSessionCompletedEventHandler)System.Delegate.Remove(SLIMS_SetUsersCountForSessionCompletedEvent2, value);
                    // Publishes the shortened list only if cv still equals the snapshot; otherwise
                    // the loop runs again.
                    SLIMS_SetUsersCountForSessionCompletedEvent = System.Threading.Interlocked.CompareExchange<SLIMS_SetUsersCountForSessionCompletedEventHandler>(ref this.cv, value2, SLIMS_SetUsersCountForSessionCompletedEvent2);
                } while ((object)SLIMS_SetUsersCountForSessionCompletedEvent != (object)SLIMS_SetUsersCountForSessionCompletedEvent2);
            }
        }
        
        /// <summary>
        /// Binds the call to a document-style SOAP operation. The first argument is sent as the
        /// SOAPAction header, and both the request and the response bodies use the given namespace.
        /// Literal means the XML follows the schema as written, without SOAP encoding. Wrapped
        /// means the parameters sit inside one element named after the operation, which here is
        /// empty because there are no parameters.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.keygen-service.example/WebKeygen/SLIMS_GetLastErrorCode", RequestNamespace="http://www.keygen-service.example/WebKeygen", ResponseNamespace="http://www.keygen-service.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SLIMS_GetLastErrorCode() {
            // Invoke is the base class's synchronous SOAP round trip. It serialises the empty
            // argument array, posts it to the proxy's Url and blocks until the reply is parsed. A
            // SOAP fault is thrown as SoapException and a transport failure as WebException;
            // nothing here catches either.
            object[] results = this.Invoke("SLIMS_GetLastErrorCode", new object[0]);
            // results[0] holds the operation's return value. The cast yields null if that value
            // was null, and throws InvalidCastException if it was not a string.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Starts the same operation without blocking by passing null to the one-argument overload.
        /// A caller that needs to tell overlapping calls apart must call that overload directly
        /// with its own value.
        /// </summary>
        public void SLIMS_GetLastErrorCodeAsync() {
            this.SLIMS_GetLastErrorCodeAsync(null);
        }
    }
}
