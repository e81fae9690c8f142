/*
 * Lets callers subscribe to completion notifications for this SOAP web service client and fires
 * those notifications. Each event declared here has add and remove accessors that lock the client
 * instance and merge or detach a handler in a private multicast delegate field. A matching
 * protected raise method takes a sender and an event-arguments object and passes both unchanged to
 * the handlers in that field, in the order they were subscribed. The raise methods take no lock.
 * Instead they read the field once into a local, which works because delegates are immutable and
 * the accessors replace the field rather than alter the delegate object. These members only keep
 * and fire handler lists; they start no service call and build no argument objects.
 */
namespace AlriVex {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    


    /// <remarks/>
    public partial class WKG_DBAccess : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        protected void raise_SLIMS_GetProductVersionsCompleted(object value0, SLIMS_GetProductVersionsCompletedEventArgs value1) {
            // Copy the field into a local before testing it. If another thread unsubscribes the
            // last handler between the null check and the call, the field becomes null, but the
            // local still holds the earlier, non-null list, so no NullReferenceException occurs.
            SLIMS_GetProductVersionsCompletedEventHandler handler = bjb;
            // A null field means no handler is subscribed, so the raise does nothing and both
            // arguments are simply dropped.
            if ((handler != null)) {
                // Invoking a multicast delegate runs its handlers one after another on the current
                // thread. If one handler throws, the exception reaches whoever called this raise
                // method and the remaining handlers do not run.
                handler(value0, value1);
            }
        }
        
        /// <remarks/>
        public event SLIMS_GetLicenseHistoryCompletedEventHandler SLIMS_GetLicenseHistoryCompleted {
            // On an instance accessor, MethodImplOptions.Synchronized takes a lock on this client
            // object. Concurrent add and remove calls on one instance therefore cannot overwrite
            // each other's read-modify-write of the field.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Delegate.Combine returns a new delegate with value appended at the end. If bjc
                // is null it returns value itself; if value is null, bjc comes back unchanged. The
                // cast is needed because Combine returns the base Delegate type.
                bjc = ((SLIMS_GetLicenseHistoryCompletedEventHandler)(System.Delegate.Combine(bjc, value)));
            }
            // Uses the same instance lock as the add accessor, so a removal and a subscription on
            // the same client are applied one at a time.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                // Delegate.Remove drops the last occurrence of value from the invocation list.
                // Removing a handler that was never added leaves bjc as it was, and removing the
                // only remaining handler sets bjc to null.
                bjc = ((SLIMS_GetLicenseHistoryCompletedEventHandler)(System.Delegate.Remove(bjc, value)));
            }
        }

        /// <remarks/>
        protected void raise_SLIMS_GetLicenseHistoryCompleted(object value0, SLIMS_GetLicenseHistoryCompletedEventArgs value1) {
            // Reading bjc once means the null test and the call act on the same delegate. Add or
            // remove calls on other threads assign a new delegate to the field and leave this
            // local untouched.
            SLIMS_GetLicenseHistoryCompletedEventHandler handler = bjc;
            if ((handler != null)) {
                // Both arguments go to every handler unchecked, so a null value0 or value1 reaches
                // the handlers as null.
                handler(value0, value1);
            }
        }
        
        /// <remarks/>
        public event SLIMS_GetLicenseMoveHistoryCompletedEventHandler SLIMS_GetLicenseMoveHistoryCompleted {
            // The lock is the client instance itself, so any other code that locks on the same
            // object also holds up subscriptions here until it releases the lock.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // A handler subscribed twice appears twice in bjd and runs twice per raise.
                // Combine adds no duplicate check.
                bjd = ((SLIMS_GetLicenseMoveHistoryCompletedEventHandler)(System.Delegate.Combine(bjd, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                // Example: subscribing h1, h2, h1 gives the list [h1, h2, h1]. One removal of h1
                // takes out the last occurrence, leaving [h1, h2], so a later raise calls h1 and
                // then h2.
                bjd = ((SLIMS_GetLicenseMoveHistoryCompletedEventHandler)(System.Delegate.Remove(bjd, value)));
            }
        }

        /// <remarks/>
        protected void raise_SLIMS_GetLicenseMoveHistoryCompleted(object value0, SLIMS_GetLicenseMoveHistoryCompletedEventArgs value1) {
            // This local snapshot is what makes the unlocked raise work alongside the locked
            // accessors; reading bjd twice instead could see two different lists.
            SLIMS_GetLicenseMoveHistoryCompletedEventHandler handler = bjd;
            if ((handler != null)) {
                // Handlers subscribed while this invocation is running are not called this time,
                // because the snapshot was taken before they were added.
                handler(value0, value1);
            }
        }
        
        /// <remarks/>
        public event SLIMS_GetOrderDetailsListCompletedEventHandler SLIMS_GetOrderDetailsListCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // The new combined delegate is stored back into bje only after Combine returns, so
                // readers see either the old list or the new one, never a partial list.
                bje = ((SLIMS_GetOrderDetailsListCompletedEventHandler)(System.Delegate.Combine(bje, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                // A handler removed while a raise is already under way can still be called once by
                // that raise, because the raise works from its earlier copy of bje.
                bje = ((SLIMS_GetOrderDetailsListCompletedEventHandler)(System.Delegate.Remove(bje, value)));
            }
        }

        /// <remarks/>
        protected void raise_SLIMS_GetOrderDetailsListCompleted(object value0, SLIMS_GetOrderDetailsListCompletedEventArgs value1) {
            // Same snapshot pattern as the other raise methods: take one read of bje and make
            // every later decision from that local.
            SLIMS_GetOrderDetailsListCompletedEventHandler handler = bje;
            if ((handler != null)) {
                // value0 is passed first, as the sender, and value1 second, matching the two
                // parameters of the handler delegate type.
                handler(value0, value1);
            }
        }
        
        /// <remarks/>
        public event SLIMS_GetCurrentActiveLicenseForProductCompletedEventHandler SLIMS_GetCurrentActiveLicenseForProductCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Subscribing null leaves bjf unchanged, because Combine returns its non-null
                // operand.
                bjf = ((SLIMS_GetCurrentActiveLicenseForProductCompletedEventHandler)(System.Delegate.Combine(bjf, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                // When the last handler is removed, bjf returns to null and later raises do
                // nothing until a handler subscribes again.
                bjf = ((SLIMS_GetCurrentActiveLicenseForProductCompletedEventHandler)(System.Delegate.Remove(bjf, value)));
            }
        }

        /// <remarks/>
        protected void raise_SLIMS_GetCurrentActiveLicenseForProductCompleted(object value0, SLIMS_GetCurrentActiveLicenseForProductCompletedEventArgs value1) {
            // Handlers run synchronously inside this call, so this raise method does not return
            // until every handler in the snapshot has finished or one has thrown.
            SLIMS_GetCurrentActiveLicenseForProductCompletedEventHandler handler = bjf;
            if ((handler != null)) {
                handler(value0, value1);
            }
        }
        
        /// <remarks/>
        public event SLIMS_InsertLicHistoryCompletedEventHandler SLIMS_InsertLicHistoryCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Combine allocates a new delegate on every subscription, so handlers already
                // captured by a running raise stay as they were.
                bjg = ((SLIMS_InsertLicHistoryCompletedEventHandler)(System.Delegate.Combine(bjg, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                // Removal matches on the same target and method; a separate delegate instance
                // built from the same method and target still counts as equal and is removed.
                bjg = ((SLIMS_InsertLicHistoryCompletedEventHandler)(System.Delegate.Remove(bjg, value)));
            }
        }

        /// <remarks/>
        protected void raise_SLIMS_InsertLicHistoryCompleted(object value0, SLIMS_InsertLicHistoryCompletedEventArgs value1) {
            // No lock is taken here, so a raise can run while another thread is inside the locked
            // add or remove accessor; the snapshot keeps this safe.
            SLIMS_InsertLicHistoryCompletedEventHandler handler = bjg;
            if ((handler != null)) {
                // Exceptions from handlers are not caught here, so the caller of this raise method
                // must handle them.
                handler(value0, value1);
            }
        }
        
        /// <remarks/>
        public event SLIMS_GetUsersListCompletedEventHandler SLIMS_GetUsersListCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // The explicit cast cannot fail here, because both operands are already of type
                // SLIMS_GetUsersListCompletedEventHandler.
                bjh = ((SLIMS_GetUsersListCompletedEventHandler)(System.Delegate.Combine(bjh, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                // Same removal rules as the other events: the last matching occurrence is removed,
                // and an empty result becomes null.
                bjh = ((SLIMS_GetUsersListCompletedEventHandler)(System.Delegate.Remove(bjh, value)));
            }
        }

        /// <remarks/>
        protected void raise_SLIMS_GetUsersListCompleted(object value0, SLIMS_GetUsersListCompletedEventArgs value1) {
            // Taking a copy first guards against bjh becoming null between the test and the
            // invocation if another thread unsubscribes.
            SLIMS_GetUsersListCompletedEventHandler handler = bjh;
            if ((handler != null)) {
                handler(value0, value1);
            }
        }
        
        /// <remarks/>
        public event SLIMS_MoveLicenseCompletedEventHandler SLIMS_MoveLicenseCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Invocation order follows subscription order, because Combine appends value after
                // the handlers already in bji.
                bji = ((SLIMS_MoveLicenseCompletedEventHandler)(System.Delegate.Combine(bji, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                // Removing a handler that was never subscribed is a no-op, not an error.
                bji = ((SLIMS_MoveLicenseCompletedEventHandler)(System.Delegate.Remove(bji, value)));
            }
        }

        /// <remarks/>
        protected void raise_SLIMS_MoveLicenseCompleted(object value0, SLIMS_MoveLicenseCompletedEventArgs value1) {
            // Snapshot of bji, taken so the null check and the call cannot disagree.
            SLIMS_MoveLicenseCompletedEventHandler handler = bji;
            if ((handler != null)) {
                // With two handlers h1 then h2, this line runs h1 and then h2. If h1 throws, h2 is
                // skipped for this raise.
                handler(value0, value1);
            }
        }
        
        /// <remarks/>
        public event SLIMS_MoveLicense_OptionsCompletedEventHandler SLIMS_MoveLicense_OptionsCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Both accessors of this event take the instance lock, so concurrent subscribers
                // to bjj cannot lose each other's additions.
                bjj = ((SLIMS_MoveLicense_OptionsCompletedEventHandler)(System.Delegate.Combine(bjj, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                bjj = ((SLIMS_MoveLicense_OptionsCompletedEventHandler)(System.Delegate.Remove(bjj, value)));
            }
        }

        /// <remarks/>
        protected void raise_SLIMS_MoveLicense_OptionsCompleted(object value0, SLIMS_MoveLicense_OptionsCompletedEventArgs value1) {
            // Null here means nobody is listening, so the event arguments in value1 are not
            // delivered anywhere.
            SLIMS_MoveLicense_OptionsCompletedEventHandler handler = bjj;
            if ((handler != null)) {
                handler(value0, value1);
            }
        }
        
        /// <remarks/>
        public event SLIMS_SetMaxMovesCompletedEventHandler SLIMS_SetMaxMovesCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // As with the other events, a repeated subscription to bjk makes the handler run
                // once per time it was added.
                bjk = ((SLIMS_SetMaxMovesCompletedEventHandler)(System.Delegate.Combine(bjk, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                bjk = ((SLIMS_SetMaxMovesCompletedEventHandler)(System.Delegate.Remove(bjk, value)));
            }
        }

        /// <remarks/>
        protected void raise_SLIMS_SetMaxMovesCompleted(object value0, SLIMS_SetMaxMovesCompletedEventArgs value1) {
            // The local copy fixes the handler list for this raise, even if accessors on other
            // threads change bjk meanwhile.
            SLIMS_SetMaxMovesCompletedEventHandler handler = bjk;
            if ((handler != null)) {
                handler(value0, value1);
            }
        }
        
        /// <remarks/>
        public event SLIMS_UpdateMaintenanceCompletedEventHandler SLIMS_UpdateMaintenanceCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Combine with a null bjl yields value itself, so the first subscription needs no
                // special case.
                bjl = ((SLIMS_UpdateMaintenanceCompletedEventHandler)(System.Delegate.Combine(bjl, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                // Unsubscribing leaves bjl null once its last handler is gone, which the matching
                // raise method checks for.
                bjl = ((SLIMS_UpdateMaintenanceCompletedEventHandler)(System.Delegate.Remove(bjl, value)));
            }
        }

        /// <remarks/>
        protected void raise_SLIMS_UpdateMaintenanceCompleted(object value0, SLIMS_UpdateMaintenanceCompletedEventArgs value1) {
            // Reads bjl once without locking; correctness depends on the accessors always
            // assigning a fresh delegate rather than changing one in place.
            SLIMS_UpdateMaintenanceCompletedEventHandler handler = bjl;
            if ((handler != null)) {
                handler(value0, value1);
            }
        }
        
        /// <remarks/>
        public event SLIMS_UpgradeVersionForLicIDCompletedEventHandler SLIMS_UpgradeVersionForLicIDCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Adding to bjm under the instance lock keeps the read of the old list and the
                // write of the new one together as one step.
                bjm = ((SLIMS_UpgradeVersionForLicIDCompletedEventHandler)(System.Delegate.Combine(bjm, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                bjm = ((SLIMS_UpgradeVersionForLicIDCompletedEventHandler)(System.Delegate.Remove(bjm, value)));
            }
        }

        /// <remarks/>
        protected void raise_SLIMS_UpgradeVersionForLicIDCompleted(object value0, SLIMS_UpgradeVersionForLicIDCompletedEventArgs value1) {
            // Handlers added after this snapshot wait until the next raise.
            SLIMS_UpgradeVersionForLicIDCompletedEventHandler handler = bjm;
            if ((handler != null)) {
                handler(value0, value1);
            }
        }
        
        /// <remarks/>
        public event SLIMS_UpdateLicTimeCompletedEventHandler SLIMS_UpdateLicTimeCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // bjn holds the whole multicast list, and each subscription replaces it with a
                // longer delegate.
                bjn = ((SLIMS_UpdateLicTimeCompletedEventHandler)(System.Delegate.Combine(bjn, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                bjn = ((SLIMS_UpdateLicTimeCompletedEventHandler)(System.Delegate.Remove(bjn, value)));
            }
        }

        /// <remarks/>
        protected void raise_SLIMS_UpdateLicTimeCompleted(object value0, SLIMS_UpdateLicTimeCompletedEventArgs value1) {
            // Copying bjn prevents a race with removal of the last handler on another thread.
            SLIMS_UpdateLicTimeCompletedEventHandler handler = bjn;
            if ((handler != null)) {
                handler(value0, value1);
            }
        }
        
        /// <remarks/>
        public event SLIMS_UpdateFloatingLicCompletedEventHandler SLIMS_UpdateFloatingLicCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // A handler added twice to bjo needs two removals before it stops being called.
                bjo = ((SLIMS_UpdateFloatingLicCompletedEventHandler)(System.Delegate.Combine(bjo, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                bjo = ((SLIMS_UpdateFloatingLicCompletedEventHandler)(System.Delegate.Remove(bjo, value)));
            }
        }

        /// <remarks/>
        protected void raise_SLIMS_UpdateFloatingLicCompleted(object value0, SLIMS_UpdateFloatingLicCompletedEventArgs value1) {
            // Same local-snapshot rule applies: test and invoke the copy, never the field
            // directly.
            SLIMS_UpdateFloatingLicCompletedEventHandler handler = bjo;
            if ((handler != null)) {
                handler(value0, value1);
            }
        }
        
        /// <remarks/>
        public event SLIMS_AddNewUserCompletedEventHandler SLIMS_AddNewUserCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // The instance lock applies to both accessors of this event, so they are
                // serialized with each other.
                bjp = ((SLIMS_AddNewUserCompletedEventHandler)(System.Delegate.Combine(bjp, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                bjp = ((SLIMS_AddNewUserCompletedEventHandler)(System.Delegate.Remove(bjp, value)));
            }
        }

        /// <remarks/>
        protected void raise_SLIMS_AddNewUserCompleted(object value0, SLIMS_AddNewUserCompletedEventArgs value1) {
            // If bjp is null, the raise is silently skipped.
            SLIMS_AddNewUserCompletedEventHandler handler = bjp;
            if ((handler != null)) {
                handler(value0, value1);
            }
        }
        
        /// <remarks/>
        public event SLIMS_DeleteUserCompletedEventHandler SLIMS_DeleteUserCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Combine keeps existing handlers in bjq in place and appends the new one after
                // them.
                bjq = ((SLIMS_DeleteUserCompletedEventHandler)(System.Delegate.Combine(bjq, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                bjq = ((SLIMS_DeleteUserCompletedEventHandler)(System.Delegate.Remove(bjq, value)));
            }
        }

        /// <remarks/>
        protected void raise_SLIMS_DeleteUserCompleted(object value0, SLIMS_DeleteUserCompletedEventArgs value1) {
            // A handler that throws stops delivery to the handlers after it in bjq's snapshot.
            SLIMS_DeleteUserCompletedEventHandler handler = bjq;
            if ((handler != null)) {
                handler(value0, value1);
            }
        }
        
        /// <remarks/>
        public event SLIMS_DeleteLicenseCompletedEventHandler SLIMS_DeleteLicenseCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Cast needed because Combine is typed on the base Delegate class.
                bjr = ((SLIMS_DeleteLicenseCompletedEventHandler)(System.Delegate.Combine(bjr, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                bjr = ((SLIMS_DeleteLicenseCompletedEventHandler)(System.Delegate.Remove(bjr, value)));
            }
        }

        /// <remarks/>
        protected void raise_SLIMS_DeleteLicenseCompleted(object value0, SLIMS_DeleteLicenseCompletedEventArgs value1) {
            // The snapshot of bjr stays valid even if the delete-license handlers are all removed
            // concurrently.
            SLIMS_DeleteLicenseCompletedEventHandler handler = bjr;
            if ((handler != null)) {
                handler(value0, value1);
            }
        }
        
        /// <remarks/>
        public event SLIMS_AddNewUserLicenseCompletedEventHandler SLIMS_AddNewUserLicenseCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // As elsewhere, a null value passed to this add accessor leaves bjs unchanged.
                bjs = ((SLIMS_AddNewUserLicenseCompletedEventHandler)(System.Delegate.Combine(bjs, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                bjs = ((SLIMS_AddNewUserLicenseCompletedEventHandler)(System.Delegate.Remove(bjs, value)));
            }
        }

        /// <remarks/>
        protected void raise_SLIMS_AddNewUserLicenseCompleted(object value0, SLIMS_AddNewUserLicenseCompletedEventArgs value1) {
            // The local copy means the call below cannot hit null once the check passes.
            SLIMS_AddNewUserLicenseCompletedEventHandler handler = bjs;
            if ((handler != null)) {
                handler(value0, value1);
            }
        }
        
        /// <remarks/>
        public event SLIMS_AddNewUserLicense2CompletedEventHandler SLIMS_AddNewUserLicense2Completed {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // bjt is kept separate from bjs, so handlers for the two add-user-license events
                // never mix.
                bjt = ((SLIMS_AddNewUserLicense2CompletedEventHandler)(System.Delegate.Combine(bjt, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                bjt = ((SLIMS_AddNewUserLicense2CompletedEventHandler)(System.Delegate.Remove(bjt, value)));
            }
        }

        /// <remarks/>
        protected void raise_SLIMS_AddNewUserLicense2Completed(object value0, SLIMS_AddNewUserLicense2CompletedEventArgs value1) {
            // With no subscribers to bjt, nothing is invoked.
            SLIMS_AddNewUserLicense2CompletedEventHandler handler = bjt;
            if ((handler != null)) {
                handler(value0, value1);
            }
        }
        
        /// <remarks/>
        public event SLIMS_UpdateUserLicenseCompletedEventHandler SLIMS_UpdateUserLicenseCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Serialized by the instance lock, like every other accessor in this class.
                bju = ((SLIMS_UpdateUserLicenseCompletedEventHandler)(System.Delegate.Combine(bju, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                bju = ((SLIMS_UpdateUserLicenseCompletedEventHandler)(System.Delegate.Remove(bju, value)));
            }
        }

        /// <remarks/>
        protected void raise_SLIMS_UpdateUserLicenseCompleted(object value0, SLIMS_UpdateUserLicenseCompletedEventArgs value1) {
            // Snapshot, then invoke. A concurrent removal from bju does not affect this call.
            SLIMS_UpdateUserLicenseCompletedEventHandler handler = bju;
            if ((handler != null)) {
                handler(value0, value1);
            }
        }
        
        /// <remarks/>
        public event SLIMS_GetRIDCompletedEventHandler SLIMS_GetRIDCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Subscription order in bjv decides the order in which handlers see the arguments.
                bjv = ((SLIMS_GetRIDCompletedEventHandler)(System.Delegate.Combine(bjv, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                bjv = ((SLIMS_GetRIDCompletedEventHandler)(System.Delegate.Remove(bjv, value)));
            }
        }

        /// <remarks/>
        protected void raise_SLIMS_GetRIDCompleted(object value0, SLIMS_GetRIDCompletedEventArgs value1) {
            // Reading bjv once avoids a null dereference under concurrent unsubscription.
            SLIMS_GetRIDCompletedEventHandler handler = bjv;
            if ((handler != null)) {
                handler(value0, value1);
            }
        }
        
        /// <remarks/>
        public event SLIMS_GetRegIDCompletedEventHandler SLIMS_GetRegIDCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // bjw is kept separate from bjy, so the two registration-ID events notify their
                // own subscribers only.
                bjw = ((SLIMS_GetRegIDCompletedEventHandler)(System.Delegate.Combine(bjw, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                bjw = ((SLIMS_GetRegIDCompletedEventHandler)(System.Delegate.Remove(bjw, value)));
            }
        }

        /// <remarks/>
        protected void raise_SLIMS_GetRegIDCompleted(object value0, SLIMS_GetRegIDCompletedEventArgs value1) {
            // A null bjw leaves this raise without effect.
            SLIMS_GetRegIDCompletedEventHandler handler = bjw;
            if ((handler != null)) {
                handler(value0, value1);
            }
        }
        
        /// <remarks/>
        public event SLIMS_PlaceOrderCompletedEventHandler SLIMS_PlaceOrderCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Appends under lock; handlers already running from an earlier snapshot of bjx are
                // unaffected.
                bjx = ((SLIMS_PlaceOrderCompletedEventHandler)(System.Delegate.Combine(bjx, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                bjx = ((SLIMS_PlaceOrderCompletedEventHandler)(System.Delegate.Remove(bjx, value)));
            }
        }

        /// <remarks/>
        protected void raise_SLIMS_PlaceOrderCompleted(object value0, SLIMS_PlaceOrderCompletedEventArgs value1) {
            // The copy fixes which handlers receive this notification.
            SLIMS_PlaceOrderCompletedEventHandler handler = bjx;
            if ((handler != null)) {
                handler(value0, value1);
            }
        }
        
        /// <remarks/>
        public event SLIMS_GetRegID2CompletedEventHandler SLIMS_GetRegID2Completed {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Repeated subscriptions to bjy are kept as separate entries and each one is
                // called.
                bjy = ((SLIMS_GetRegID2CompletedEventHandler)(System.Delegate.Combine(bjy, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                bjy = ((SLIMS_GetRegID2CompletedEventHandler)(System.Delegate.Remove(bjy, value)));
            }
        }

        /// <remarks/>
        protected void raise_SLIMS_GetRegID2Completed(object value0, SLIMS_GetRegID2CompletedEventArgs value1) {
            // No lock here; the local copy alone guards against bjy changing during the raise.
            SLIMS_GetRegID2CompletedEventHandler handler = bjy;
            if ((handler != null)) {
                handler(value0, value1);
            }
        }
        
        /// <remarks/>
        public event SLIMS_SetOrderTypeCompletedEventHandler SLIMS_SetOrderTypeCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Combine returns a new delegate, which is assigned to bjz while the instance lock
                // is held.
                bjz = ((SLIMS_SetOrderTypeCompletedEventHandler)(System.Delegate.Combine(bjz, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                bjz = ((SLIMS_SetOrderTypeCompletedEventHandler)(System.Delegate.Remove(bjz, value)));
            }
        }

        /// <remarks/>
        protected void raise_SLIMS_SetOrderTypeCompleted(object value0, SLIMS_SetOrderTypeCompletedEventArgs value1) {
            // Null means no subscribers, so the raise is skipped.
            SLIMS_SetOrderTypeCompletedEventHandler handler = bjz;
            if ((handler != null)) {
                handler(value0, value1);
            }
        }
        
        /// <remarks/>
        public event SLIMS_RegisterUserCompletedEventHandler SLIMS_RegisterUserCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Same instance lock as the remove accessor below, so changes to bka happen one at
                // a time.
                bka = ((SLIMS_RegisterUserCompletedEventHandler)(System.Delegate.Combine(bka, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                bka = ((SLIMS_RegisterUserCompletedEventHandler)(System.Delegate.Remove(bka, value)));
            }
        }

        /// <remarks/>
        protected void raise_SLIMS_RegisterUserCompleted(object value0, SLIMS_RegisterUserCompletedEventArgs value1) {
            // Work from a single read of bka so the test and the call agree.
            SLIMS_RegisterUserCompletedEventHandler handler = bka;
            if ((handler != null)) {
                handler(value0, value1);
            }
        }
        
        /// <remarks/>
        public event SLIMS_CreateDemoLicenseCompletedEventHandler SLIMS_CreateDemoLicenseCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // A null bkb becomes value after this Combine.
                bkb = ((SLIMS_CreateDemoLicenseCompletedEventHandler)(System.Delegate.Combine(bkb, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                bkb = ((SLIMS_CreateDemoLicenseCompletedEventHandler)(System.Delegate.Remove(bkb, value)));
            }
        }

        /// <remarks/>
        protected void raise_SLIMS_CreateDemoLicenseCompleted(object value0, SLIMS_CreateDemoLicenseCompletedEventArgs value1) {
            // Snapshot of bkb taken before invoking, as in every raise method here.
            SLIMS_CreateDemoLicenseCompletedEventHandler handler = bkb;
            if ((handler != null)) {
                handler(value0, value1);
            }
        }
        
        /// <remarks/>
        public event SLIMS_IsRecordAvailableCompletedEventHandler SLIMS_IsRecordAvailableCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Multiple handlers on bkc each receive the same value0 and value1 objects, so a
                // change one handler makes to value1 is seen by the handlers after it.
                bkc = ((SLIMS_IsRecordAvailableCompletedEventHandler)(System.Delegate.Combine(bkc, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                bkc = ((SLIMS_IsRecordAvailableCompletedEventHandler)(System.Delegate.Remove(bkc, value)));
            }
        }

        /// <remarks/>
        protected void raise_SLIMS_IsRecordAvailableCompleted(object value0, SLIMS_IsRecordAvailableCompletedEventArgs value1) {
            // Local copy avoids a race with the remove accessor on another thread.
            SLIMS_IsRecordAvailableCompletedEventHandler handler = bkc;
            if ((handler != null)) {
                handler(value0, value1);
            }
        }
        
        /// <remarks/>
        public event SLIMS_SetPaymentReceivedCompletedEventHandler SLIMS_SetPaymentReceivedCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // The last event in this class follows the same locked Combine pattern on bkd.
                bkd = ((SLIMS_SetPaymentReceivedCompletedEventHandler)(System.Delegate.Combine(bkd, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                bkd = ((SLIMS_SetPaymentReceivedCompletedEventHandler)(System.Delegate.Remove(bkd, value)));
            }
        }

        /// <remarks/>
        protected void raise_SLIMS_SetPaymentReceivedCompleted(object value0, SLIMS_SetPaymentReceivedCompletedEventArgs value1) {
            // One read of bkd, then a null test on that copy.
            SLIMS_SetPaymentReceivedCompletedEventHandler handler = bkd;
            if ((handler != null)) {
                // Runs the handlers synchronously in order; the first exception ends the raise and
                // propagates to its caller.
                handler(value0, value1);
            }
        }
    }
}
