/*
 * Connects a COM object's connection-point events to .NET event handlers. The constructor keeps
 * the object's connection-point container, and the first handler added to any event makes Init
 * look up one connection point by a fixed interface id and create an empty list. Each add creates
 * a fresh sink helper, advises it on that connection point, stores the returned cookie and the
 * handler on it, and lists it. Each remove finds the first listed helper holding an equal handler
 * for that event, unlists and unadvises it, and releases the connection point once the list is
 * empty. Every accessor locks this instance, so the list and the connection point change only
 * under that one lock.
 */
namespace VDProLib5
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;
    
    internal sealed partial class _DVdrawEvents_EventProvider : _DVdrawEvents_Event, IDisposable
    {
        
        // Fields
        private IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Holds one helper per successful add across all events, in add order. It is null before
        /// the first add and after the last remove, and it is set and cleared together with
        /// m_ConnectionPoint. It is only read or changed while the instance lock is held.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// The connection point found by Init. A null value tells the next add to run Init again.
        /// It is released with Marshal.ReleaseComObject and cleared when a remove empties the list.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        
        
        // Methods
        private void Init()
        {
            // Runs only from an add accessor, with the instance lock held and m_ConnectionPoint
            // null, so only one thread looks up the connection point at a time. The container must
            // be non-null, or the FindConnectionPoint call below throws a NullReferenceException.
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // The id of the outgoing interface, built from a fixed byte array. Guid(byte[]) needs
            // exactly 16 bytes and throws ArgumentException for any other length.
            Guid g = new Guid(new byte[] {
                        178,
                        61,
                        85,
                        212,
                        79,
                        151,
                        126,
                        70,
                        165,
                        0,
                        149,
                        109,
                        122,
                        129,
                        226,
                        215});
            // Asks the container for the connection point matching that id, passing the id by ref
            // as the COM signature requires. If the container does not offer it, the call throws
            // before either field below is assigned, so nothing is left half set and a later add
            // tries again.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            // Stored only after the lookup succeeds, so a failed lookup leaves the provider
            // unsubscribed.
            this.m_ConnectionPoint = ((IConnectionPoint)(pCP));
            // Each new connection point gets a fresh empty list. Helpers are never carried over
            // from a connection point that was released.
            this.m_aEventSinkHelpers = new ArrayList();
        }
        
        /// <summary>
        /// These custom accessors take the place of a delegate field. Each handler added here gets
        /// its own COM connection, and the handler is kept only on its helper object rather than in
        /// a combined delegate on this class.
        /// </summary>
        public event _DVdrawEvents_CoordMouseMoveEventHandler CoordMouseMove
        {
            // Each call subscribes one handler, even one that is already subscribed. Adding the
            // same handler twice gives two helpers, two cookies and two listed entries.
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    // This Monitor.Enter overload sets lockTaken only once the lock is actually
                    // held, so the finally block below never exits a lock it did not enter. The
                    // lock is this instance, and every accessor in the class shares it.
                    Monitor.Enter(this, ref lockTaken);
                    // A null connection point means nothing is subscribed yet, or the last handler
                    // of any event was removed. In either case Init must run before Advise can be
                    // called.
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    // A new helper is made for each subscription. Only its CoordMouseMove field is
                    // assigned here, and each remove accessor matches entries on its own event's
                    // field.
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    // Advise hands the helper to the COM source as a sink and returns a cookie
                    // that identifies this one connection. If it throws, the exception leaves
                    // through the finally block with the lock released, and the helper is never
                    // listed.
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    // The cookie is kept on the helper because the remove accessor needs exactly
                    // this value for Unadvise to end this connection.
                    rcw.m_dwCookie = cookie;
                    rcw.m_CoordMouseMoveDelegate = value;
                    // The helper is listed last, after Advise has succeeded, so every listed
                    // helper carries a live cookie.
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            // Removes at most one subscription: the first listed helper whose CoordMouseMove
            // handler equals value.
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    // A null list means there are no subscriptions at all. Remove then does
                    // nothing and never calls Init.
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        // The count is read before any removal, so it still includes the entry
                        // about to be removed. A count of 1 means that entry was the only one.
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Delegate.Equals compares delegate type, target and method, so a
                            // newly built delegate over the same method and instance matches. A
                            // null value never matches: stored handlers are null-checked first,
                            // and a non-null delegate never equals null.
                            if ((rcw.m_CoordMouseMoveDelegate != null) && ((Delegate)(rcw.m_CoordMouseMoveDelegate)).Equals(((object)(value))))
                            {
                                // The entry is unlisted before Unadvise. If Unadvise then throws,
                                // the list no longer holds the entry and the connection point is
                                // not released on this call.
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                // Example: with a single CoordMouseMove handler, count is 1, index
                                // 0 matches, the list becomes empty and this branch releases the
                                // connection point. With two handlers of any events, count is 2
                                // and the connection point stays.
                                if ((count <= 1))
                                {
                                    // ReleaseComObject drops this provider's wrapper reference.
                                    // Both fields are cleared right after, so the next add of any
                                    // event runs Init and finds the connection point again.
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // Stopping at the first match keeps the loop from reading past the
                                // shortened list. It also means a handler added twice needs two
                                // removes.
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// Subscribes and unsubscribes LeftMouseButtonDown handlers through the shared list and
        /// connection point. Only the helper field it reads and writes sets it apart from the other
        /// events.
        /// </summary>
        public event _DVdrawEvents_LeftMouseButtonDownEventHandler LeftMouseButtonDown
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    // If CoordMouseMove or any other event already has a handler, the connection
                    // point is set and this add reuses it instead of calling Init.
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    // The handler is stored only on the helper, and this class holds no other
                    // reference to it. Removing the listed helper is the only way to unsubscribe
                    // it.
                    rcw.m_LeftMouseButtonDownDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        // The loop walks entries of every event in add order. Entries whose
                        // LeftMouseButtonDown field is null fail the first test and are passed
                        // over.
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if ((rcw.m_LeftMouseButtonDownDelegate != null) && ((Delegate)(rcw.m_LeftMouseButtonDownDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                // Example: a MouseDown helper sits at index 0 and this event's
                                // helper at index 1. Removing it reads count 2, matches at 1, then
                                // unlists and unadvises it; since 2 exceeds 1, the connection
                                // point stays for the MouseDown entry.
                                if ((count <= 1))
                                {
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// Each MouseDown handler becomes a separate COM connection, so the source holds one sink
        /// per handler rather than one sink for the whole event.
        /// </summary>
        public event _DVdrawEvents_MouseDownEventHandler MouseDown
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    // Locking this instance serializes this accessor with every add and remove in
                    // the class. That keeps the lazy Init, the list and the connection point
                    // consistent when handlers are added from several threads.
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    // Advise writes this connection's cookie into cookie. The next line copies it
                    // to the helper so remove can end this exact connection.
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    rcw.m_MouseDownDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    // Testing the list instead of the connection point gives the same answer,
                    // because Init sets both together and the last remove clears both together.
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if ((rcw.m_MouseDownDelegate != null) && ((Delegate)(rcw.m_MouseDownDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                // Unadvise uses the cookie saved at add time and ends only this
                                // handler's connection. Any other MouseDown handlers keep theirs.
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// Draw subscriptions follow the same pattern. The handler is kept in the helper's Draw
        /// field and matched through it on removal.
        /// </summary>
        public event _DVdrawEvents_DrawEventHandler Draw
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    // A helper is created and advised even when value is null. Adding a null
                    // handler therefore still lists an entry, with a null Draw field.
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    rcw.m_DrawDelegate = value;
                    // The list keeps add order, which is also the order the remove accessors
                    // search in.
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Because of the null test, an entry added with a null handler is
                            // never matched here, and a null value passed to remove matches no
                            // entry.
                            if ((rcw.m_DrawDelegate != null) && ((Delegate)(rcw.m_DrawDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    // Release happens only when this remove took the list from one
                                    // entry to none. Earlier removes leave the shared connection
                                    // point alive for the remaining entries of every event.
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// EntityDraw handlers are added and removed under the same lock, list and connection point
        /// as all the other events.
        /// </summary>
        public event _DVdrawEvents_EntityDrawEventHandler EntityDraw
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    // Because of this lazy check, constructing the provider does no COM work. The
                    // first lookup happens on the first subscription.
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    // The helper is passed to the COM source as the sink object. The source keeps
                    // it connected until Unadvise is called with the returned cookie.
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    rcw.m_EntityDrawDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    // If Monitor.Enter threw before taking the lock, lockTaken is still false and
                    // Monitor.Exit is skipped. This avoids a SynchronizationLockException that
                    // would hide the first error.
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Matching uses delegate equality, not reference identity. A
                            // separately created EntityDraw delegate over the same method and
                            // target finds this entry.
                            if ((rcw.m_EntityDrawDelegate != null) && ((Delegate)(rcw.m_EntityDrawDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // count still holds the size from before RemoveAt, so continuing
                                // the loop after a removal could index past the end of the
                                // shortened list. The break prevents that.
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// MouseMove subscriptions go through the one connection point that Init looks up, the same
        /// one every event here uses.
        /// </summary>
        public event _DVdrawEvents_MouseMoveEventHandler MouseMove
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        // Init also replaces the list with a new empty one. It runs only while no
                        // entries exist, so no subscription is dropped by that.
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    // This is the only delegate field set on this helper, and the MouseMove remove
                    // accessor finds the entry through it.
                    rcw.m_MouseMoveDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        // The scan is linear, so the cost of a remove grows with the subscriptions
                        // of all events, not only MouseMove ones.
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if ((rcw.m_MouseMoveDelegate != null) && ((Delegate)(rcw.m_MouseMoveDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    // Example: adding one MouseMove handler and then removing it
                                    // runs Init and lists one entry, then reads count 1, removes
                                    // index 0, unadvises and releases. Both fields end up null, as
                                    // they were before the add.
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// Each MouseUp handler gets its own advised helper, and removing one ends only that
        /// helper's connection.
        /// </summary>
        public event _DVdrawEvents_MouseUpEventHandler MouseUp
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    // Everything up to the list add runs under the lock, including the COM calls
                    // in Init and Advise. A slow Advise therefore holds up every other accessor of
                    // this instance.
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    // If Advise throws right after a fresh Init, the connection point stays set
                    // with an empty list. The next add skips Init and calls Advise on it again.
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    rcw.m_MouseUpDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    // Removing a handler that was never added, or one already removed, finds no
                    // match and leaves the list and connection point as they were.
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if ((rcw.m_MouseUpDelegate != null) && ((Delegate)(rcw.m_MouseUpDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                // If the source rejects the cookie, Unadvise throws after the
                                // entry is already gone from the list. The finally block still
                                // releases the lock.
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// DrawAfterEntity uses the shared add and remove scheme, keyed on the helper's
        /// DrawAfterEntity field.
        /// </summary>
        public event _DVdrawEvents_DrawAfterEntityEventHandler DrawAfterEntity
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        // The id Init uses is fixed, so whichever event is subscribed first, all
                        // events end up on that one connection point.
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    // The cookie and handler are set while the lock is still held and before the
                    // helper is listed, so a remove accessor never sees the helper without them.
                    rcw.m_dwCookie = cookie;
                    rcw.m_DrawAfterEntityDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // The casts only change static types. The comparison itself is
                            // Delegate.Equals, called on the stored handler with value as the
                            // argument.
                            if ((rcw.m_DrawAfterEntityDelegate != null) && ((Delegate)(rcw.m_DrawAfterEntityDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                // A match means count was at least 1, so count <= 1 holds here
                                // exactly when count is 1 and the list has just become empty.
                                if ((count <= 1))
                                {
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// DrawAfter handlers are kept one per helper. Since each add creates a fresh helper and
        /// sets one field, a helper never carries handlers for two events.
        /// </summary>
        public event _DVdrawEvents_DrawAfterEventHandler DrawAfter
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        // Init is called with the lock held, so two threads adding first handlers
                        // at once cannot both run it and look up the connection point twice.
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    // Setting only the DrawAfter field ties this helper to this event for as long
                    // as it is listed.
                    rcw.m_DrawAfterDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        // The index starts at 0, so when the same DrawAfter handler was added
                        // twice, the earlier entry is removed first.
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if ((rcw.m_DrawAfterDelegate != null) && ((Delegate)(rcw.m_DrawAfterDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    // The container from the constructor is kept after this reset,
                                    // which is what lets Init run again on a later add.
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// ReadyStateChange subscriptions share the lock, list and connection point with every
        /// other event of the provider.
        /// </summary>
        public event _DVdrawEvents_ReadyStateChangeEventHandler ReadyStateChange
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    // Each add costs one Advise call to the COM source, even when other
                    // ReadyStateChange handlers are already connected.
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    rcw.m_ReadyStateChangeDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    // If no handler was ever added, or all were removed, the list is null and this
                    // accessor only takes and releases the lock.
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Entries added by other accessors have a null ReadyStateChange field
                            // and fail the first test, so Equals is never called on them.
                            if ((rcw.m_ReadyStateChangeDelegate != null) && ((Delegate)(rcw.m_ReadyStateChangeDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    // Nulling the list along with the connection point keeps the
                                    // add accessor's null check on the connection point a reliable
                                    // sign that Init must recreate the list.
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// JobStart handlers are subscribed one COM connection at a time and found again by
        /// equality on the helper's JobStart field.
        /// </summary>
        public event _DVdrawEvents_JobStartEventHandler JobStart
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    // The lock is the provider object itself, the same monitor used by the remove
                    // accessor and every other event.
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    // The source holds the helper as a sink after this call. The listed helper is
                    // what keeps its cookie reachable for the matching remove.
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    rcw.m_JobStartDelegate = value;
                    // Without this entry the cookie would be lost, and remove could not end this
                    // connection.
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        // Example: JobStart h is at 0, JobEnd k at 1 and JobStart h again at 2.
                        // Removing h reads count 3, matches at 0 and removes that entry, leaving k
                        // and the second h, with the connection point kept.
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if ((rcw.m_JobStartDelegate != null) && ((Delegate)(rcw.m_JobStartDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// JobEnd subscriptions use the shared scheme. Only the JobEnd field of each helper is
        /// written and matched here.
        /// </summary>
        public event _DVdrawEvents_JobEndEventHandler JobEnd
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    // Only this one monitor is taken. Init, Advise and the list change all happen
                    // inside it, with no nested lock.
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    // A multicast handler is stored as one delegate on one helper, so it gets a
                    // single connection however many methods it combines.
                    rcw.m_JobEndDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // A multicast handler matches only an equal multicast delegate,
                            // because delegate equality compares whole invocation lists. Removing
                            // just one of its parts finds nothing.
                            if ((rcw.m_JobEndDelegate != null) && ((Delegate)(rcw.m_JobEndDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    // The release lowers the wrapper's reference count, and the
                                    // field is cleared on the next line so this provider never
                                    // uses the released wrapper again.
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// JobError handlers are added and removed like every other event here, through helpers
        /// carrying a JobError delegate.
        /// </summary>
        public event _DVdrawEvents_JobErrorEventHandler JobError
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        // Init throws if the container does not offer the connection point. The
                        // exception then passes out once the finally block has released the lock,
                        // and no helper is created.
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    // The delegate is assigned after Advise. The helper is not listed yet, so at
                    // this point only the COM source holds it.
                    rcw.m_JobErrorDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    // A null list means no subscriptions exist, so nothing is looked up or
                    // released.
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if ((rcw.m_JobErrorDelegate != null) && ((Delegate)(rcw.m_JobErrorDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                // The cookie comes from the matched helper, not from the caller,
                                // so only the connection made for that entry is ended.
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    // Only the last remove across all events releases. Removing
                                    // the last JobError handler while other events still have
                                    // handlers leaves the connection point in place.
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// JobPrompt follows the shared pattern: each added handler is one listed helper and one
        /// COM connection.
        /// </summary>
        public event _DVdrawEvents_JobPromptEventHandler JobPrompt
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    // lockTaken starts false and is set by Monitor.Enter itself, so the finally
                    // block can tell whether this accessor owns the lock.
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    // There is one connection per handler, so three JobPrompt handlers mean three
                    // Advise calls and three cookies on three listed helpers.
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    rcw.m_JobPromptDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        // Reading Count once fixes the loop bound. This works because the loop
                        // stops at the first removal.
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if ((rcw.m_JobPromptDelegate != null) && ((Delegate)(rcw.m_JobPromptDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    // The list has just become empty, so no entry of any event
                                    // still needs the connection point and its wrapper can be
                                    // released.
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// DefaultDimTxt handlers go through the same lazy connection point and shared helper list
        /// as the other events.
        /// </summary>
        public event _DVdrawEvents_DefaultDimTxtEventHandler DefaultDimTxt
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        // The first DefaultDimTxt subscription triggers Init only if no other
                        // event is subscribed at that moment.
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    // The DefaultDimTxt field holds exactly the delegate passed in, so remove
                    // needs an equal delegate to find it.
                    rcw.m_DefaultDimTxtDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    // Remove never calls Init, so a remove before any add never touches the COM
                    // container.
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // An entry matches only when its DefaultDimTxt field is set and equal
                            // to value, and the first such entry in list order is the one taken.
                            if ((rcw.m_DefaultDimTxtDelegate != null) && ((Delegate)(rcw.m_DefaultDimTxtDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// DrawBackground handlers share the provider's lock, list and connection point like every
        /// other event.
        /// </summary>
        public event _DVdrawEvents_DrawBackgroundEventHandler DrawBackground
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    // All changes to the two shared fields happen inside this lock, so another
                    // thread never sees a connection point without its list.
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    // If Advise fails, nothing is listed for this call, so a later remove of the
                    // same handler finds no entry and does nothing.
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    rcw.m_DrawBackgroundDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Example: DrawBackground handlers a and b are listed at 0 and 1.
                            // Removing b skips a because a is not equal to b, matches at 1 and
                            // leaves a connected.
                            if ((rcw.m_DrawBackgroundDelegate != null) && ((Delegate)(rcw.m_DrawBackgroundDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    // Clearing the field makes the next add see null and run Init,
                                    // which looks up the connection point from the container
                                    // again.
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// Each SizeWindow handler is advised through its own helper and ended through the cookie
        /// stored on it.
        /// </summary>
        public event _DVdrawEvents_SizeWindowEventHandler SizeWindow
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        // Init fills both shared fields before the helper is created, so whenever
                        // Init returns normally, the Advise below has a connection point to use.
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    // Assigned after the cookie, with the lock held for both, so the helper is
                    // complete before it is listed.
                    rcw.m_SizeWindowDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Both sides are delegates of the SizeWindow handler type, so Equals
                            // decides on target and method list alone.
                            if ((rcw.m_SizeWindowDelegate != null) && ((Delegate)(rcw.m_SizeWindowDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // One call removes one entry, so a SizeWindow handler added n
                                // times takes n removes to end all of its connections.
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// ChangeCoord handlers follow the same add and remove scheme, keyed on the helper's
        /// ChangeCoord field.
        /// </summary>
        public event _DVdrawEvents_ChangeCoordEventHandler ChangeCoord
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    // Because the lock is this instance, any outside code that also locks on the
                    // provider contends with these accessors.
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    // The cookie returned here is the only handle the remove accessor uses to end
                    // this connection.
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    rcw.m_ChangeCoordDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    // Removing from a provider with no subscriptions does nothing; it is not an
                    // error.
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if ((rcw.m_ChangeCoordDelegate != null) && ((Delegate)(rcw.m_ChangeCoordDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    // Example: handlers on ChangeCoord and MouseWheel are removed
                                    // in that order. The first remove reads count 2 and keeps the
                                    // connection point; the second reads count 1 and releases it.
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// MouseWheel handlers are added and removed through the same shared helpers and connection
        /// point.
        /// </summary>
        public event _DVdrawEvents_MouseWheelEventHandler MouseWheel
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        // If an earlier remove released the connection point, this call looks it
                        // up again and starts a new list.
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    // Only the MouseWheel field is set, so this entry is never matched by another
                    // event's remove accessor.
                    rcw.m_MouseWheelDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    // The null test also covers the state after a release, when the list was
                    // cleared together with the connection point.
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if ((rcw.m_MouseWheelDelegate != null) && ((Delegate)(rcw.m_MouseWheelDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                // Ends this handler's connection at the source. The list entry is
                                // already gone by this point.
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// FilterFigure handlers are kept one per helper in the shared list, each with its own
        /// connection cookie.
        /// </summary>
        public event _DVdrawEvents_FilterFigureEventHandler FilterFigure
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    // The whole add, from the null check to the list change, is one critical
                    // section, so no other accessor can release the connection point between the
                    // check and Advise.
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    // Advise is called on the connection point stored by Init, never on the
                    // container directly.
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    rcw.m_FilterFigureDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        // The bound is the count read before the loop. The list does not change
                        // inside the loop until the matching entry is removed, and the loop exits
                        // right after.
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if ((rcw.m_FilterFigureDelegate != null) && ((Delegate)(rcw.m_FilterFigureDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    // The release follows Unadvise, so the last connection is
                                    // ended at the source before the wrapper is released.
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// AfterModify handlers share the common subscription scheme; only the helper's AfterModify
        /// field is used here.
        /// </summary>
        public event _DVdrawEvents_AfterModifyEventHandler AfterModify
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        // When Init throws, m_ConnectionPoint stays null, so the next add of any
                        // event tries the lookup again.
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    // The handler is kept as passed in, with no wrapping delegate, which is why
                    // remove can compare against the caller's own delegate.
                    rcw.m_AfterModifyDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    // With no list there is nothing to search, and the handler is treated as
                    // already removed.
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Entries are tested in add order. An earlier entry of another event,
                            // with a null AfterModify field, costs one null test and nothing more.
                            if ((rcw.m_AfterModifyDelegate != null) && ((Delegate)(rcw.m_AfterModifyDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// BeforeModify handlers are connected and disconnected through the same list, lock and
        /// connection point as the rest.
        /// </summary>
        public event _DVdrawEvents_BeforeModifyEventHandler BeforeModify
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    // Taking the lock before the null check makes the check and Init one step.
                    // Without it, two threads could both find null and both run Init.
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    // Example: the first BeforeModify add on a fresh provider runs Init, then
                    // Advise returns a cookie that is stored on the helper, which becomes entry 0.
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    rcw.m_BeforeModifyDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        // The count covers entries of every event, so it gives the total number of
                        // subscriptions left before this removal.
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if ((rcw.m_BeforeModifyDelegate != null) && ((Delegate)(rcw.m_BeforeModifyDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    // This is where these accessors release the connection point's
                                    // wrapper, and it runs only after the last entry was unadvised
                                    // without an exception.
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// Each NoFileFind handler is one helper, one cookie and one listed entry.
        /// </summary>
        public event _DVdrawEvents_NoFileFindEventHandler NoFileFind
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        // Init is skipped when the connection point already exists, so handlers of
                        // different events share one lookup.
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    // The NoFileFind field is the only thing that marks this entry as belonging to
                    // this event.
                    rcw.m_NoFileFindDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    // No list means nothing is subscribed, and the call returns without error.
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if ((rcw.m_NoFileFindDelegate != null) && ((Delegate)(rcw.m_NoFileFindDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                // The cookie read from the matched helper ends exactly the
                                // connection made when that entry was added.
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// OpenURL handlers follow the shared add and remove pattern, keyed on the helper's OpenURL
        /// field.
        /// </summary>
        public event _DVdrawEvents_OpenURLEventHandler OpenURL
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    // The finally block below pairs with this call, so the lock is released even
                    // when Init or Advise throws.
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    // Because each add makes its own helper, the source holds one sink for every
                    // OpenURL handler subscribed.
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    rcw.m_OpenURLDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // The first OpenURL entry equal to value is removed. Later equal
                            // entries stay until further removes.
                            if ((rcw.m_OpenURLDelegate != null) && ((Delegate)(rcw.m_OpenURLDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    // Example: there are three entries in total, one of them
                                    // OpenURL. Removing it reads count 3, so the connection point
                                    // is kept for the other two.
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// AddEntity handlers are subscribed and unsubscribed like every other event of this
        /// provider.
        /// </summary>
        public event _DVdrawEvents_AddEntityEventHandler AddEntity
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        // Init runs inside the lock, so the list it creates is visible to the
                        // remove accessors once this add releases the lock.
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    // Only after this assignment does the helper hold the AddEntity handler that
                    // the remove accessor compares against.
                    rcw.m_AddEntityDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        // Example: count is 1 and the only entry belongs to another event. The
                        // loop tests index 0, finds a null AddEntity field and ends without a
                        // match, so nothing is released.
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if ((rcw.m_AddEntityDelegate != null) && ((Delegate)(rcw.m_AddEntityDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    // Reached only when the matching AddEntity entry was the last
                                    // of all entries.
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// Each EraseEntity handler gets a helper whose EraseEntity field holds it and whose cookie
        /// identifies its connection.
        /// </summary>
        public event _DVdrawEvents_EraseEntityEventHandler EraseEntity
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    // The remove accessor uses the same lock, so an add cannot interleave with a
                    // remove that is about to release the connection point.
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    // The null check and Init above run in the same critical section as this call,
                    // so Advise is never made on a connection point that another thread has just
                    // released.
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    rcw.m_EraseEntityDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    // This is null before the first add and after the last remove, and in those
                    // states the loop is skipped.
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Equals is called on the stored handler, never on value, so a null
                            // value cannot cause a NullReferenceException here.
                            if ((rcw.m_EraseEntityDelegate != null) && ((Delegate)(rcw.m_EraseEntityDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// ScrollView handlers use the provider's one connection point through their own advised
        /// helpers.
        /// </summary>
        public event _DVdrawEvents_ScrollViewEventHandler ScrollView
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        // Only the first subscription after construction, or after a full release,
                        // pays for the FindConnectionPoint call.
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    // Each ScrollView helper holds one handler, so the number of listed ScrollView
                    // entries equals the number of successful ScrollView adds not yet removed.
                    rcw.m_ScrollViewDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        // count is read under the lock, so no other accessor can change the list
                        // between this read and the removal.
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if ((rcw.m_ScrollViewDelegate != null) && ((Delegate)(rcw.m_ScrollViewDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // Leaving the loop here means at most one Unadvise per remove
                                // call.
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// VDDragDrop handlers follow the shared subscription scheme, keyed on the helper's
        /// VDDragDrop field.
        /// </summary>
        public event _DVdrawEvents_VDDragDropEventHandler VDDragDrop
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    // The lock is held across the Advise call into COM, so another thread calling
                    // any accessor of this instance waits until Advise returns.
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    // Example: with two entries already listed, this Advise adds a third
                    // connection and its helper becomes index 2.
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    rcw.m_VDDragDropDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // A stored VDDragDrop handler equal to value marks the entry to
                            // remove. Equality ignores which helper or cookie the handler sits on.
                            if ((rcw.m_VDDragDropDelegate != null) && ((Delegate)(rcw.m_VDDragDropDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    // The release, together with the two cleared fields, returns
                                    // the provider to the state the constructor left it in.
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// VDDragOver handlers are added and removed through the same lock, list and connection
        /// point.
        /// </summary>
        public event _DVdrawEvents_VDDragOverEventHandler VDDragOver
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        // If a remove of any event released the connection point, this add brings
                        // it back through Init.
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    // The helper's VDDragOver field is the key the remove accessor matches; no
                    // other delegate field is assigned here.
                    rcw.m_VDDragOverDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    // A remove can find the list null even after earlier adds, once every entry
                    // has been removed.
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if ((rcw.m_VDDragOverDelegate != null) && ((Delegate)(rcw.m_VDDragOverDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                // Unadvise is called on the shared connection point with this
                                // entry's cookie, and entries of other events on the same
                                // connection point are unaffected.
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// Each KeyDown handler becomes one listed helper and one connection on the shared
        /// connection point.
        /// </summary>
        public event _DVdrawEvents_KeyDownEventHandler KeyDown
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    // Monitor locks are reentrant, so an add called by a thread that already holds
                    // this lock does not deadlock.
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    // Advise registers the helper object itself; the handler is attached to the
                    // helper afterwards.
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    rcw.m_KeyDownDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        // Example: count is 4 and the KeyDown handler sits at index 3. Indexes 0
                        // to 2 are tested and skipped, index 3 matches, and since 4 is above 1 the
                        // connection point stays.
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if ((rcw.m_KeyDownDelegate != null) && ((Delegate)(rcw.m_KeyDownDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    // Releasing only at zero entries keeps the wrapper alive as
                                    // long as any handler of any event is subscribed.
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// KeyPress handlers follow the same scheme, keyed on the helper's KeyPress field.
        /// </summary>
        public event _DVdrawEvents_KeyPressEventHandler KeyPress
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        // Init relies on the container given to the constructor; nothing else on
                        // the add path uses the container.
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    // After this line the helper fully describes the subscription: its cookie and
                    // its KeyPress handler.
                    rcw.m_KeyPressDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Two different KeyPress handlers never match each other, so removing
                            // one leaves the other connected.
                            if ((rcw.m_KeyPressDelegate != null) && ((Delegate)(rcw.m_KeyPressDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // Without this break the loop would keep its old bound after
                                // RemoveAt and could remove a second equal entry or read past the
                                // end of the list.
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// KeyUp handlers are advised one per helper on the shared connection point and unadvised
        /// by cookie.
        /// </summary>
        public event _DVdrawEvents_KeyUpEventHandler KeyUp
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    // Entering the lock is the first step, so even the null test on the connection
                    // point sees a value no other accessor is changing.
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    // If the source refuses the sink, Advise throws and no KeyUp entry is listed.
                    // Apart from a possible Init, the provider is left as it was.
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    rcw.m_KeyUpDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    // Removal runs under the same lock as adds, so a concurrent remove never sees
                    // an entry halfway through being added.
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if ((rcw.m_KeyUpDelegate != null) && ((Delegate)(rcw.m_KeyUpDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                // After this call the source no longer holds this KeyUp helper as
                                // a sink, and since it is unlisted, nothing here refers to it any
                                // more.
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// DblClick handlers share the subscription scheme, with the helper's DblClick field
        /// holding each one.
        /// </summary>
        public event _DVdrawEvents_DblClickEventHandler DblClick
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        // Init runs once for each stretch of subscriptions, from the first add
                        // until the last remove.
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    // Because value is stored directly, the same delegate instance passed to
                    // remove later matches by Equals.
                    rcw.m_DblClickDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        // Example: count is 2 and both entries are DblClick entries holding the
                        // same handler. Index 0 matches and is removed and unadvised, count 2
                        // keeps the connection point, and index 1 remains.
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if ((rcw.m_DblClickDelegate != null) && ((Delegate)(rcw.m_DblClickDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    // The wrapper is released here only when the last DblClick
                                    // entry was also the last entry of any event.
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// JobMouseDown handlers follow the shared pattern, each in its own helper with its own
        /// cookie.
        /// </summary>
        public event _DVdrawEvents_JobMouseDownEventHandler JobMouseDown
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    // Serialized with every other accessor, so no two subscriptions of this
                    // provider are added or removed at the same moment.
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    // The cookie means something only to this connection point, and it is later
                    // passed back to the same connection point's Unadvise.
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    rcw.m_JobMouseDownDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Example: value is a JobMouseDown delegate built afresh over the same
                            // instance method as the stored one. Equals compares target and
                            // method, so it matches.
                            if ((rcw.m_JobMouseDownDelegate != null) && ((Delegate)(rcw.m_JobMouseDownDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    // count was 1, so this JobMouseDown entry was the last
                                    // subscription of any event and the connection point can be
                                    // released.
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// JobKeyDown handlers are kept in helpers in the shared list, each advised separately.
        /// </summary>
        public event _DVdrawEvents_JobKeyDownEventHandler JobKeyDown
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        // Lazy lookup: until this point the provider may have no connection point
                        // at all.
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    // Keeping the handler on the helper, not on this class, lets each JobKeyDown
                    // handler be removed on its own.
                    rcw.m_JobKeyDownDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // A null JobKeyDown field is never compared, so entries of other
                            // events cost only the null test.
                            if ((rcw.m_JobKeyDownDelegate != null) && ((Delegate)(rcw.m_JobKeyDownDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    // With the list cleared, every later remove of any event
                                    // returns at once until a new add rebuilds it.
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// JobKeyPress handlers are subscribed and unsubscribed through the common lock, list and
        /// connection point.
        /// </summary>
        public event _DVdrawEvents_JobKeyPressEventHandler JobKeyPress
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    // The lock also covers the lazy Init below, which replaces both shared fields
                    // and so must not run twice at once.
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    // Example: on a fresh provider, adding JobKeyPress handlers p and q makes two
                    // Advise calls and two cookies, with entries at indexes 0 and 1.
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    rcw.m_JobKeyPressDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        // Continuing that example, removing q reads count 2, skips p, matches at
                        // 1, and keeps the connection point for p.
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if ((rcw.m_JobKeyPressDelegate != null) && ((Delegate)(rcw.m_JobKeyPressDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // Only one entry is removed per call, even if later entries hold
                                // an equal JobKeyPress handler.
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// JobLoop handlers follow the shared scheme, stored in the helper's JobLoop field.
        /// </summary>
        public event _DVdrawEvents_JobLoopEventHandler JobLoop
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        // If the lookup in Init fails, nothing is half set: the connection point
                        // stays null and no list is created.
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    // Each JobLoop subscription is independent, so removing one never affects the
                    // others' cookies or helpers.
                    rcw.m_JobLoopDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    // The list is read and changed only under the lock, so this null test and the
                    // loop below see one consistent list.
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if ((rcw.m_JobLoopDelegate != null) && ((Delegate)(rcw.m_JobLoopDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                // Ends exactly the JobLoop connection matched above, using the
                                // cookie stored when it was added.
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// Each UpdateDlgData handler gets its own advised helper in the shared list.
        /// </summary>
        public event _DVdrawEvents_UpdateDlgDataEventHandler UpdateDlgData
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    // The check comes after the lock, so another thread cannot release the
                    // connection point between this check and the Advise below.
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    // Advise connects the helper, and from here until Unadvise the source holds it
                    // as a sink.
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    rcw.m_UpdateDlgDataDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // UpdateDlgData entries are found by delegate equality, so the caller
                            // must pass the handler it added, or one equal to it.
                            if ((rcw.m_UpdateDlgDataDelegate != null) && ((Delegate)(rcw.m_UpdateDlgDataDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    // Example: the list held only this UpdateDlgData entry, so
                                    // count was 1, and after RemoveAt and Unadvise the wrapper is
                                    // released.
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// CreateControl handlers follow the same add and remove pattern, keyed on the helper's
        /// CreateControl field.
        /// </summary>
        public event _DVdrawEvents_CreateControlEventHandler CreateControl
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        // Runs only for the first subscription of any event since construction or
                        // since the last full release.
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    // The helper now holds its cookie and this CreateControl handler, and the list
                    // add below makes it findable.
                    rcw.m_CreateControlDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    // A remove arriving before any add, or after the last one was removed, finds
                    // no list here and leaves at once.
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if ((rcw.m_CreateControlDelegate != null) && ((Delegate)(rcw.m_CreateControlDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                // If this throws, the finally block still exits the lock, and the
                                // entry stays unlisted.
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    // The list is discarded along with the connection point, so
                                    // stale entries can never meet a connection point found later.
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// BeforeOpenDocument handlers are added and removed through the shared helpers and the one
        /// connection point.
        /// </summary>
        public event _DVdrawEvents_BeforeOpenDocumentEventHandler BeforeOpenDocument
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    // Every add and remove of every event waits on this same monitor.
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    // A rejected Advise throws here. Because Init may already have run, the
                    // provider can be left with a connection point and an empty list, which the
                    // next add reuses.
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    rcw.m_BeforeOpenDocumentDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Helpers added by other event accessors hold no BeforeOpenDocument
                            // handler, so the null test skips them.
                            if ((rcw.m_BeforeOpenDocumentDelegate != null) && ((Delegate)(rcw.m_BeforeOpenDocumentDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    // Released only because the count read before removal was 1;
                                    // any other subscription still listed would keep it alive.
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// AfterOpenDocument handlers follow the shared scheme: one helper and one cookie per added
        /// handler.
        /// </summary>
        public event _DVdrawEvents_AfterOpenDocumentEventHandler AfterOpenDocument
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        // Init expects the lock to be held, which this accessor already has.
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    // The AfterOpenDocument field is what ties this entry to this event, and
                    // remove tests nothing else to choose it.
                    rcw.m_AfterOpenDocumentDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        // Example: count is 5 and the matching AfterOpenDocument entry sits at
                        // index 4. Four entries are tested first, then it is removed, and 5 keeps
                        // the connection point.
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if ((rcw.m_AfterOpenDocumentDelegate != null) && ((Delegate)(rcw.m_AfterOpenDocumentDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    // The list is dropped along with the connection point, and a
                                    // later add starts a new one in Init.
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// ProgressBarPercent handlers are connected one per helper through the shared connection
        /// point.
        /// </summary>
        public event _DVdrawEvents_ProgressBarPercentEventHandler ProgressBarPercent
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    // Every handler change for any event goes through this monitor, so entries are
                    // listed in the order their adds acquired the lock.
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    // Advise receives the helper object, not value, so the delegate itself is
                    // never passed to Advise.
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    rcw.m_ProgressBarPercentDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Only an entry whose ProgressBarPercent field is set and equal to
                            // value is removed; entries of every other event are skipped.
                            if ((rcw.m_ProgressBarPercentDelegate != null) && ((Delegate)(rcw.m_ProgressBarPercentDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // Leaving after one removal keeps the loop's old bound from being
                                // used on the shortened list.
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// AfterAddEntity handlers share the add and remove scheme, keyed on the helper's
        /// AfterAddEntity field.
        /// </summary>
        public event _DVdrawEvents_AfterAddEntityEventHandler AfterAddEntity
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        // When this is the first subscription since the provider was built or
                        // fully released, Init creates the connection point and list this add
                        // relies on.
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    // Each AfterAddEntity handler sits on its own helper, so several handlers of
                    // this event never share one connection.
                    rcw.m_AfterAddEntityDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Example: value is an AfterAddEntity handler that was never added.
                            // Every entry fails the test, the loop ends without removing anything,
                            // and no Unadvise or release happens.
                            if ((rcw.m_AfterAddEntityDelegate != null) && ((Delegate)(rcw.m_AfterAddEntityDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    // The connection point is released only because this
                                    // AfterAddEntity entry was the single remaining subscription.
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// FilterPoint handlers are advised and unadvised one per helper, under the provider's
        /// lock.
        /// </summary>
        public event _DVdrawEvents_FilterPointEventHandler FilterPoint
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    // The lock makes the lazy initialization and the list add one atomic step from
                    // the point of view of every other accessor.
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    // A failing Advise leaves no FilterPoint entry behind, so listed entries
                    // always correspond to connections that were made.
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    rcw.m_FilterPointDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        // The count read here covers all events. That is how a remove of one event
                        // knows whether it is dropping the last subscription of any event.
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if ((rcw.m_FilterPointDelegate != null) && ((Delegate)(rcw.m_FilterPointDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    // Cleared together with the connection point, so the two
                                    // fields never disagree about whether the provider is
                                    // subscribed.
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// CommandActionDraw handlers follow the shared pattern, keyed on the helper's
        /// CommandActionDraw field.
        /// </summary>
        public event _DVdrawEvents_CommandActionDrawEventHandler CommandActionDraw
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        // Init looks up the one connection point used by all events, so
                        // CommandActionDraw does not get a connection point of its own.
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    // The handler stays on this helper until a matching remove unlists it.
                    rcw.m_CommandActionDrawDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Example: CommandActionDraw handlers c1 and c2 are listed in that
                            // order, and removing c2 after c1 has already been removed reads count
                            // 1, matches at 0, and releases the connection point.
                            if ((rcw.m_CommandActionDrawDelegate != null) && ((Delegate)(rcw.m_CommandActionDrawDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // One match per call, so a remove never unadvises more than one
                                // CommandActionDraw connection.
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// Timer handlers go through the same lock, list and connection point as every other event
        /// of this provider.
        /// </summary>
        public event _DVdrawEvents_TimerEventHandler Timer
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        // Reached only while no subscription of any event exists; otherwise the
                        // existing connection point is reused.
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    // Only the Timer field is assigned, so this helper is matched only by the
                    // Timer remove accessor.
                    rcw.m_TimerDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // The first Timer entry equal to value is chosen, so remove order for
                            // duplicate handlers follows add order.
                            if ((rcw.m_TimerDelegate != null) && ((Delegate)(rcw.m_TimerDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    // Nulling the list here means a Timer remove that arrives
                                    // later finds no list and returns without searching.
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// ScreenPaint handlers follow the shared add and remove scheme, one helper each.
        /// </summary>
        public event _DVdrawEvents_ScreenPaintEventHandler ScreenPaint
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    // Nothing in these accessors takes a second lock, so holding this monitor
                    // cannot deadlock against another lock in this class.
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    // Example: adding the same ScreenPaint handler twice runs Advise twice and
                    // gives two entries with two different cookies.
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    rcw.m_ScreenPaintDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Continuing that example, the first remove matches the earlier entry
                            // and ends its connection, while the later entry stays listed and
                            // connected.
                            if ((rcw.m_ScreenPaintDelegate != null) && ((Delegate)(rcw.m_ScreenPaintDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    // Clearing both fields here is what lets the add accessors
                                    // tell, by a single null test, that Init must run again.
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// VDDragEnterEx handlers share the subscription scheme, keyed on the helper's
        /// VDDragEnterEx field.
        /// </summary>
        public event _DVdrawEvents_VDDragEnterExEventHandler VDDragEnterEx
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        // Init runs at most once per period of active subscriptions, so
                        // subscribing many VDDragEnterEx handlers costs one lookup.
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    // The VDDragEnterEx field identifies this entry for the matching remove, and
                    // no other event's accessor reads it.
                    rcw.m_VDDragEnterExDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // An entry is removed only if its VDDragEnterEx handler is non-null
                            // and equal to value; otherwise the scan moves to the next index.
                            if ((rcw.m_VDDragEnterExDelegate != null) && ((Delegate)(rcw.m_VDDragEnterExDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // After one removal the loop ends, so count never has to reflect
                                // the shortened list.
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// VDDragOverEx handlers are each advised on the shared connection point through their own
        /// helper.
        /// </summary>
        public event _DVdrawEvents_VDDragOverExEventHandler VDDragOverEx
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    // The same monitor protects every field change for every event, so all events
                    // see one list.
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    // The source issues one cookie per Advise, and this VDDragOverEx connection
                    // keeps its cookie on its helper until removed.
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    rcw.m_VDDragOverExDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // A handler passed to remove that differs from every stored
                            // VDDragOverEx handler leaves all connections in place.
                            if ((rcw.m_VDDragOverExDelegate != null) && ((Delegate)(rcw.m_VDDragOverExDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    // Released only after the final subscription of any event has
                                    // been unadvised by this call.
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// VDDragDropEx handlers follow the shared pattern, stored in the helper's VDDragDropEx
        /// field.
        /// </summary>
        public event _DVdrawEvents_VDDragDropExEventHandler VDDragDropEx
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        // The first add after a full release runs Init, which finds the connection
                        // point again and starts a fresh empty list.
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    // Once this is set and the helper listed, a VDDragDropEx remove with an equal
                    // delegate can find and end this connection.
                    rcw.m_VDDragDropExDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // The check on the stored field comes first, so Equals runs only on
                            // entries that really hold a VDDragDropEx handler.
                            if ((rcw.m_VDDragDropExDelegate != null) && ((Delegate)(rcw.m_VDDragDropExDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    // After this, both shared fields are null, the same as right
                                    // after construction.
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// VDDragLeaveEx handlers are added and removed through the same shared helpers and
        /// connection point.
        /// </summary>
        public event _DVdrawEvents_VDDragLeaveExEventHandler VDDragLeaveEx
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    // This instance is the lock, and it is held through Init, Advise and the list
                    // add.
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    // Example: on a fresh provider a VDDragLeaveEx add runs Init, then Advise,
                    // then lists its helper at index 0.
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    rcw.m_VDDragLeaveExDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Continuing that example, removing the same handler reads count 1,
                            // matches at 0, unlists, unadvises and releases.
                            if ((rcw.m_VDDragLeaveExDelegate != null) && ((Delegate)(rcw.m_VDDragLeaveExDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // A second, equal VDDragLeaveEx entry would need another remove
                                // call, since the loop stops here.
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// MoveGripPointsAtEx handlers follow the shared scheme, one helper and one cookie per add.
        /// </summary>
        public event _DVdrawEvents_MoveGripPointsAtExEventHandler MoveGripPointsAtEx
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        // Shared with every other event: if any handler is subscribed, this add
                        // reuses the existing connection point.
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    // This field is what the MoveGripPointsAtEx remove accessor tests, and the
                    // handler is stored unchanged.
                    rcw.m_MoveGripPointsAtExDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Delegate.Equals needs the same delegate type, target and method
                            // list, so only MoveGripPointsAtEx delegates of that shape match.
                            if ((rcw.m_MoveGripPointsAtExDelegate != null) && ((Delegate)(rcw.m_MoveGripPointsAtExDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    // Because the count read before removal was 1, no entry of any
                                    // event remains to need this connection point.
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// DrawGripsEx handlers share the lock, list and connection point with every other event.
        /// </summary>
        public event _DVdrawEvents_DrawGripsExEventHandler DrawGripsEx
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    // The lock keeps this add from running between another thread's RemoveAt and
                    // its release of the connection point.
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    // This Advise uses the connection point shared by all events; DrawGripsEx has
                    // no separate one.
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    rcw.m_DrawGripsExDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Example: entries for GetGripPoints at 0 and DrawGripsEx at 1,
                            // removing the DrawGripsEx handler: index 0 is skipped by the null
                            // test, index 1 matches, and count 2 keeps the connection point.
                            if ((rcw.m_DrawGripsExDelegate != null) && ((Delegate)(rcw.m_DrawGripsExDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // Ends the search after one removal, keeping index within the
                                // shortened list.
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// GetGripPoints handlers follow the common add and remove pattern, keyed on the helper's
        /// GetGripPoints field.
        /// </summary>
        public event _DVdrawEvents_GetGripPointsEventHandler GetGripPoints
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        // The lookup is deferred to this point, so an unsubscribed provider never
                        // calls FindConnectionPoint.
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    // Set on the helper just advised, with the lock still held, before the helper
                    // goes into the list.
                    rcw.m_GetGripPointsDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Only GetGripPoints entries are candidates; other entries fail the
                            // null test on this field.
                            if ((rcw.m_GetGripPointsDelegate != null) && ((Delegate)(rcw.m_GetGripPointsDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    // After this reset the next add of any event recreates the
                                    // list through Init.
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// DrawOverAll handlers are advised one per helper on the shared connection point.
        /// </summary>
        public event _DVdrawEvents_DrawOverAllEventHandler DrawOverAll
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    // The finally block releases this lock whether the add finishes or throws.
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    // Example: with one entry of another event listed, this Advise makes a second
                    // connection, and its helper is listed at index 1.
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    rcw.m_DrawOverAllDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Continuing that example, removing the DrawOverAll handler skips
                            // index 0, matches at 1, and with count 2 leaves the connection point
                            // for the remaining entry.
                            if ((rcw.m_DrawOverAllDelegate != null) && ((Delegate)(rcw.m_DrawOverAllDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // One removal per call keeps each remove to a single Unadvise.
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// NeedFileConvert handlers follow the shared scheme, keyed on the helper's NeedFileConvert
        /// field.
        /// </summary>
        public event _DVdrawEvents_NeedFileConvertEventHandler NeedFileConvert
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        // Init needs a non-null container from the constructor; with none, the
                        // first subscription of any event throws here.
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    // The NeedFileConvert handler is stored on a helper whose cookie is already
                    // set, completing the entry before it is listed.
                    rcw.m_NeedFileConvertDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // The earliest NeedFileConvert entry equal to value is the one
                            // removed.
                            if ((rcw.m_NeedFileConvertDelegate != null) && ((Delegate)(rcw.m_NeedFileConvertDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    // The wrapper for the connection point is released only when
                                    // every subscription of every event is gone.
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// GetOpenFileFilterFormat handlers share the provider's lock, list and connection point.
        /// </summary>
        public event _DVdrawEvents_GetOpenFileFilterFormatEventHandler GetOpenFileFilterFormat
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    // All accessors of every event take this same lock, so the shared fields are
                    // never changed by two threads at once.
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    // One Advise per GetOpenFileFilterFormat handler; the cookie it returns is
                    // saved on the helper next.
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    rcw.m_GetOpenFileFilterFormatDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // A stored GetOpenFileFilterFormat handler must equal value for the
                            // entry to be removed, and the first one found in list order is taken.
                            if ((rcw.m_GetOpenFileFilterFormatDelegate != null) && ((Delegate)(rcw.m_GetOpenFileFilterFormatDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // Stopping here means a remove never unadvises more than the one
                                // matched entry.
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// IsValidOpenFormat handlers follow the shared add and remove pattern, one helper each.
        /// </summary>
        public event _DVdrawEvents_IsValidOpenFormatEventHandler IsValidOpenFormat
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        // If no connection point exists yet, this add performs the one lookup that
                        // every event then shares.
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    // The IsValidOpenFormat field is the only delegate this add assigns on the
                    // helper.
                    rcw.m_IsValidOpenFormatDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Example: value equals a stored IsValidOpenFormat handler at index 2
                            // of 3 entries; indexes 0 and 1 are skipped, index 2 is removed and
                            // unadvised, and count 3 keeps the connection point.
                            if ((rcw.m_IsValidOpenFormatDelegate != null) && ((Delegate)(rcw.m_IsValidOpenFormatDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // Leaving here keeps the loop from using count after the list has
                                // shrunk.
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// GetSaveFileFilterFormat handlers are each one helper, one cookie and one entry in the
        /// shared list.
        /// </summary>
        public event _DVdrawEvents_GetSaveFileFilterFormatEventHandler GetSaveFileFilterFormat
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    // The monitor is this provider instance, shared with every other accessor of
                    // the class.
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    // If Advise throws, no GetSaveFileFilterFormat entry is listed and the lock is
                    // released by the finally block.
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    rcw.m_GetSaveFileFilterFormatDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Entries whose GetSaveFileFilterFormat field is null belong to other
                            // events or to null handlers, and they are passed over.
                            if ((rcw.m_GetSaveFileFilterFormatDelegate != null) && ((Delegate)(rcw.m_GetSaveFileFilterFormatDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    // Clearing the list with the connection point returns the
                                    // provider to its unsubscribed state.
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// GetPassword handlers follow the shared scheme, kept in the helper's GetPassword field.
        /// </summary>
        public event _DVdrawEvents_GetPasswordEventHandler GetPassword
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        // Runs only when no subscription of any event currently exists.
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    // The handler is stored exactly as passed, so remove must be given an equal
                    // GetPassword delegate to find it.
                    rcw.m_GetPasswordDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // The first listed GetPassword handler equal to value selects the
                            // entry; others remain.
                            if ((rcw.m_GetPasswordDelegate != null) && ((Delegate)(rcw.m_GetPasswordDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    // With the list gone, later removes return immediately and the
                                    // next add starts over through Init.
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// CommandId handlers use the same add and remove scheme as every other event here, keyed
        /// on the helper's CommandId field.
        /// </summary>
        public event _DVdrawEvents_CommandIdEventHandler CommandId
        {
            add
            {
                _DVdrawEvents_SinkHelper rcw;
                int cookie;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_ConnectionPoint == null))
                    {
                        // The first CommandId add on a provider with no subscriptions triggers the
                        // connection point lookup.
                        this.Init();
                    }
                    rcw = new _DVdrawEvents_SinkHelper();
                    cookie = 0;
                    this.m_ConnectionPoint.Advise(((object)(rcw)), out cookie);
                    rcw.m_dwCookie = cookie;
                    // Only the CommandId field is assigned, so only the CommandId remove accessor
                    // can match this helper.
                    rcw.m_CommandIdDelegate = value;
                    this.m_aEventSinkHelpers.Add(((object)(rcw)));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                int count;
                int index;
                _DVdrawEvents_SinkHelper rcw;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        count = this.m_aEventSinkHelpers.Count;
                        for (index = 0; index < count; index++)
                        {
                            rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Example: with a single CommandId entry equal to value, count is 1,
                            // index 0 matches, and the entry is unlisted and unadvised, after
                            // which the connection point is released.
                            if ((rcw.m_CommandIdDelegate != null) && ((Delegate)(rcw.m_CommandIdDelegate)).Equals(((object)(value))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                                if ((count <= 1))
                                {
                                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // Leaving after one match means a CommandId handler added twice
                                // needs two removes.
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// Keeps only the container, and no connection point is looked up until the first add. The
        /// cast throws InvalidCastException if pContainer does not expose
        /// IConnectionPointContainer; a null pContainer passes the cast and makes the first add
        /// fail inside Init.
        /// </summary>
        public _DVdrawEvents_EventProvider(object pContainer)
        {
            this.m_ConnectionPointContainer = ((IConnectionPointContainer)(pContainer));
        }
        
        /// <summary>
        /// Calls ReleaseConnections and then GC.SuppressFinalize, so the garbage collector does not
        /// run a finalizer for this instance afterwards.
        /// </summary>
        public void Dispose()
        {
            // Runs before SuppressFinalize, so if it throws, finalization is not suppressed.
            this.ReleaseConnections();
            GC.SuppressFinalize(this);
        }
    }
}
