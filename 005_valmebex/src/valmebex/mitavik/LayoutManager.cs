/*
 * Keeps one local view and any number of remote views, each remote view filed under a string id,
 * and hands the real view work to a subclass that owns the view tree and the layout pass. Public
 * methods check their arguments on the calling thread and resolve which existing view is meant.
 * They then wrap the work in a small nested action, which dispatchToMainThread runs later. The
 * matching private ...UI method edits the shared table under _remoteViewsLock, calls addView or
 * removeView, and calls layout. Batch steps set _inBatch so the per-item steps skip layout and a
 * single layout runs at the end. getLayout computes frames from the inherited preset settings,
 * tags remote frames with view ids, and passes the result to the registered onLayout handlers
 * through one dispatcher object.
 */
namespace valmebex.mitavik {
    public abstract class LayoutManager : valmebex.mitavik.LayoutPreset {
        /// <summary>
        /// Registered onLayout handlers, kept in the order they were added; duplicates are kept.
        /// OnLayoutDispatcher reads this list through accessOnLayoutList.
        /// </summary>
        private java.util.List __onLayout;
        /// <summary>
        /// True only while addRemoteViewsUI or removeRemoteViewsUI is looping, so each single-item
        /// step skips its own layout call. Written only under _remoteViewsLock.
        /// </summary>
        private bool _inBatch;
        /// <summary>
        /// Passed to calculateLayout by both getLayout overloads; the constructor sets it to null.
        /// </summary>
        private valmebex.mitavik.LayoutOrigin _layoutOrigin;
        /// <summary>
        /// Set and cleared only by setLocalViewUI and unsetLocalViewUI; getLocalView reads it
        /// without taking a lock.
        /// </summary>
        private object _localView;
        /// <summary>
        /// The object getLayout hands each layout to. The first addOnLayout with a non-null handler
        /// creates it, and removeOnLayout sets it back to null when the list is left empty, so
        /// getLayout skips the call when nothing is registered.
        /// </summary>
        private valmebex.mitavik.IAction1 _onLayout;
        /// <summary>
        /// Guards _remoteViewsTable and _inBatch. A C# lock is reentrant, so methods here that
        /// already hold it can still call getRemoteViewsInternal, which takes it again.
        /// </summary>
        private object _remoteViewsLock;
        /// <summary>
        /// Maps each id to an ArrayList of its views, with the newest at index 0 and the oldest
        /// last. The UI steps build a new list and store it instead of editing the stored one, so a
        /// list already returned by getRemoteViewsInternal does not change under its holder.
        /// </summary>
        private java.util.HashMap _remoteViewsTable;
        /// <summary>
        /// Every add, remove, swap and local-view change in this class reaches its ...UI step only
        /// through this call, passing the two values that the action's invoke then receives.
        /// </summary>
        protected internal abstract void dispatchToMainThread(valmebex.mitavik.IAction2 ia, object obj1, object obj2);
        public abstract void layout();
        protected internal abstract void addView(object obj);
        protected internal abstract void removeView(object obj);
        /// <summary>
        /// Gives OnLayoutDispatcher the live handler list; the dispatcher copies it before
        /// iterating.
        /// </summary>
        internal static java.util.List accessOnLayoutList(valmebex.mitavik.LayoutManager manager) {
            return manager.__onLayout;
        }
        /// <summary>
        /// Runs on the dispatched side with the view captured by unsetLocalView. It clears the
        /// field and removes that view whatever _localView holds at that moment, then lays out
        /// again.
        /// </summary>
        private void unsetLocalViewUI(object viewObj, object unused) {
            _localView = null;
            removeView(viewObj);
            layout();
        }
        /// <summary>
        /// Removes any earlier local view before adding the new one, so at most one local view from
        /// this class is in the tree. Setting the same view again removes it and then adds it back.
        /// </summary>
        private void setLocalViewUI(object viewObj, object unused) {
            object previousView = _localView;
            if (previousView != null)
                removeView(previousView);
            _localView = viewObj;
            addView(viewObj);
            layout();
        }
        private void layoutOnMainThreadUI(object unused1, object unused2) {
            layout();
        }
        /// <summary>
        /// ids and views are parallel lists. views comes from getRemoteViews, so views.get(i) is
        /// the newest view ids[i] had when the caller resolved it, or null when that id had none.
        /// The lock is held across the loop, so no other table edit lands between the items and the
        /// single closing layout.
        /// </summary>
        private void removeRemoteViewsUI(object idsObj, object viewsObj) {
            string[] ids = (string[])idsObj;
            java.util.ArrayList views = (java.util.ArrayList)viewsObj;
            object remoteViewsLock = _remoteViewsLock;
            lock (remoteViewsLock) {
                _inBatch = true;
                for (int i = 0; i < valmebex.mitavik.ArrayExtensions.getLength((object[])ids); ++i) {
                    removeRemoteViewUI(ids[i], valmebex.mitavik.ArrayListExtensions.getItem(views).get(i));
                }
                // Cleared before the one layout of the batch. With zero ids the loop does nothing
                // and layout still runs once.
                _inBatch = false;
                layout();
            }
        }
        /// <summary>
        /// Removes one view from an id's list. Example: id "a" holds [v2, v1] with v2 newer;
        /// removing v1 stores [v2]. Removing v2 from that leaves an empty copy, so the id is
        /// dropped from the table instead.
        /// </summary>
        private void removeRemoteViewUI(object idObj, object viewObj) {
            string id = (string)idObj;
            object remoteViewsLock = _remoteViewsLock;
            lock (remoteViewsLock) {
                // The copy starts empty for an unknown id, so an absent id goes through the same
                // path and ends with a table removal.
                java.util.ArrayList views = new java.util.ArrayList();
                java.util.ArrayList remoteViewsInternal = getRemoteViewsInternal(id);
                if (remoteViewsInternal != null)
                    valmebex.mitavik.ArrayListExtensions.addRange(views, (java.lang.Iterable)remoteViewsInternal);
                // ArrayList.remove(Object) drops only the first element equal to viewObj. If the
                // view is not listed, the copy stays unchanged, but removeView is still called.
                views.remove(viewObj);
                removeView(viewObj);
                // An id left with no views drops out of the table, so getRemoteViewIds reports
                // only ids that still hold views.
                if (valmebex.mitavik.ArrayListExtensions.getCount(views) == 0)
                    valmebex.mitavik.HashMapExtensions.remove(_remoteViewsTable, id);
                else
                    valmebex.mitavik.HashMapExtensions.set(valmebex.mitavik.HashMapExtensions.getItem(_remoteViewsTable), id, views);
                // Inside a batch, the enclosing loop lays out once at the end.
                if (!_inBatch)
                    layout();
            }
        }
        /// <summary>
        /// ids and views have equal length, which addRemoteViews checks before dispatch.
        /// swapRemoteViews checks idsToAdd and viewsToAdd the same way before SwapRemoteViewsAction
        /// passes them here.
        /// </summary>
        private void addRemoteViewsUI(object idsObj, object viewsObj) {
            string[] ids = (string[])idsObj;
            object[] views = (object[])viewsObj;
            object remoteViewsLock = _remoteViewsLock;
            lock (remoteViewsLock) {
                _inBatch = true;
                for (int i = 0; i < valmebex.mitavik.ArrayExtensions.getLength((object[])ids); ++i) {
                    addRemoteViewUI(ids[i], views[i]);
                }
                _inBatch = false;
                layout();
            }
        }
        /// <summary>
        /// Puts the new view first, followed by the id's earlier views, so index 0 is the newest
        /// and the last index the oldest. Example: id "a" holding [v1] plus a new v2 gives [v2,
        /// v1]. Adding v1 again gives [v1, v2, v1], since duplicates are not checked and addView
        /// runs each time.
        /// </summary>
        private void addRemoteViewUI(object idObj, object viewObj) {
            string id = (string)idObj;
            object remoteViewsLock = _remoteViewsLock;
            lock (remoteViewsLock) {
                java.util.ArrayList views = new java.util.ArrayList();
                views.add(viewObj);
                java.util.ArrayList remoteViewsInternal = getRemoteViewsInternal(id);
                if (remoteViewsInternal != null)
                    valmebex.mitavik.ArrayListExtensions.addRange(views, (java.lang.Iterable)remoteViewsInternal);
                addView(viewObj);
                valmebex.mitavik.HashMapExtensions.set(valmebex.mitavik.HashMapExtensions.getItem(_remoteViewsTable), id, views);
                if (!_inBatch)
                    layout();
            }
        }
        /// <summary>
        /// Returns false only for a null id or view. The view is added later, when the dispatched
        /// action runs, so true means the work was handed off, not that it has finished. A dispatch
        /// failure that maps to java.lang.Exception is logged and still yields true.
        /// </summary>
        public virtual bool addRemoteView(string idValue, object view) {
            if (idValue == null) {
                valmebex.mitavik.Log.warn("Could not add remote view. The ID cannot be null.");
                return false;
            }
            if (view == null) {
                valmebex.mitavik.Log.warn("Could not add remote view. The view cannot be null.");
                return false;
            }
            try {
                dispatchToMainThread(new valmebex.mitavik.LayoutManager.AddRemoteViewAction(this), idValue, view);
            }
            catch (System.Exception caught) {
                // Exceptions that map to java.lang.Exception are logged, and any other is rethrown
                // unchanged. The other catch blocks in this class follow the same rule.
                java.lang.Exception ex = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(caught, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (ex == null) {
                    throw;
                }
                valmebex.mitavik.Log.error("Could not add remote view.", ex);
            }
            return true;
        }
        /// <summary>
        /// Throws a RuntimeException for a null id; the public callers check for null first.
        /// Returns the stored list itself, or null for an absent id; the found flag decides the
        /// result, not the holder's content.
        /// </summary>
        private java.util.ArrayList getRemoteViewsInternal(string idValue) {
            if (idValue == null)
                throw new java.lang.RuntimeException(new java.lang.Exception("The ID cannot be null."));
            java.util.ArrayList result = null;
            object remoteViewsLock = _remoteViewsLock;
            lock (remoteViewsLock) {
                valmebex.mitavik.Holder holder = new valmebex.mitavik.Holder(null);
                bool found = valmebex.mitavik.HashMapExtensions.tryGetValue(_remoteViewsTable, idValue, holder);
                result = (java.util.ArrayList)holder.getValue();
                if (!found)
                    result = null;
            }
            return result;
        }
        public virtual valmebex.mitavik.LayoutOrigin getLayoutOrigin() {
            return _layoutOrigin;
        }
        /// <summary>
        /// Index 0 holds the most recently added view for the id.
        /// </summary>
        private object getNewestRemoteView(string idValue) {
            java.util.ArrayList remoteViewsInternal = getRemoteViewsInternal(idValue);
            if (remoteViewsInternal == null)
                return null;
            else
                return valmebex.mitavik.ArrayListExtensions.getItem(remoteViewsInternal).get(0);
        }
        /// <summary>
        /// A null id yields null here instead of reaching the exception in getRemoteViewsInternal.
        /// </summary>
        public virtual object getRemoteView(string idValue) {
            if (idValue == null)
                return null;
            else
                return getNewestRemoteView(idValue);
        }
        /// <summary>
        /// Copies the keys under the lock, so the returned array is a snapshot. Its order follows
        /// HashMap iteration, not the order in which ids were added. An empty table gives an empty
        /// array.
        /// </summary>
        public virtual string[] getRemoteViewIds() {
            java.util.ArrayList ids = new java.util.ArrayList();
            object remoteViewsLock = _remoteViewsLock;
            lock (remoteViewsLock) {
                java.util.Iterator iterator = valmebex.mitavik.HashMapExtensions.getKeys(_remoteViewsTable).iterator();
                while (iterator.hasNext()) {
                    string id = (string)iterator.next();
                    ids.add(id);
                }
            }
            return (string[])ids.toArray(new string[0]);
        }
        /// <summary>
        /// Returns the newest view for each id, in the same order as ids, with null for a null or
        /// unknown id, so the result has ids.Length entries. The lock is held over the whole loop,
        /// so every entry comes from one table state.
        /// </summary>
        public virtual java.util.ArrayList getRemoteViews(string[] ids) {
            if (ids == null)
                throw new java.lang.RuntimeException(new java.lang.Exception("Could not get remote views. The IDs cannot be null."));
            java.util.ArrayList arrayList = new java.util.ArrayList();
            object remoteViewsLock = _remoteViewsLock;
            lock (remoteViewsLock) {
                for (int i = 0; i < ids.Length; ++i) {
                    string idValue = ids[i];
                    arrayList.add(getRemoteView(idValue));
                }
            }
            return arrayList;
        }
        /// <summary>
        /// Both getLayout overloads read this value at each call, so a change applies from the next
        /// layout.
        /// </summary>
        protected internal virtual void setLayoutOrigin(valmebex.mitavik.LayoutOrigin value) {
            _layoutOrigin = value;
        }
        /// <summary>
        /// A null preset falls back to the Facetime preset. copyToPreset copies its settings into
        /// this manager, which is itself a LayoutPreset. The origin starts unset (null), which places
        /// frames as from the top left.
        /// </summary>
        public LayoutManager(valmebex.mitavik.LayoutPreset preset) : base() {
            // The handler list stays allocated for the object's whole life; only the dispatcher in
            // _onLayout is created and dropped as handlers come and go.
            __onLayout = new java.util.ArrayList();
            _onLayout = null;
            _remoteViewsTable = new java.util.HashMap();
            _remoteViewsLock = new java.lang.Object();
            _inBatch = false;
            if (preset == null)
                preset = valmebex.mitavik.LayoutPreset.getFacetime();
            preset.copyToPreset(this);
            setLayoutOrigin(null);
        }
        /// <summary>
        /// Removes the oldest view for the id, one view per call. An id with no views is not an
        /// error: nothing is dispatched and the result is still true. The oldest view is read when
        /// this method is called, so two calls made before the first dispatched step runs both pick
        /// the same view.
        /// </summary>
        public virtual bool removeRemoteView(string idValue) {
            if (idValue == null) {
                valmebex.mitavik.Log.warn("Could not remove remote view. The ID cannot be null.");
                return false;
            }
            object oldestRemoteView = getOldestRemoteView(idValue);
            if (oldestRemoteView != null) {
                try {
                    dispatchToMainThread(new valmebex.mitavik.LayoutManager.RemoveRemoteViewAction(this), idValue, oldestRemoteView);
                }
                catch (System.Exception caught) {
                    java.lang.Exception ex = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(caught, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                    if (ex == null) {
                        throw;
                    }
                    valmebex.mitavik.Log.error("Could not remove remote view.", ex);
                }
            }
            return true;
        }
        /// <summary>
        /// The last index holds the earliest-added view that is still listed.
        /// </summary>
        private object getOldestRemoteView(string idValue) {
            java.util.ArrayList remoteViewsInternal = getRemoteViewsInternal(idValue);
            if (remoteViewsInternal == null)
                return null;
            else
                return valmebex.mitavik.ArrayListExtensions.getItem(remoteViewsInternal).get(valmebex.mitavik.ArrayListExtensions.getCount(remoteViewsInternal) - 1);
        }
        /// <summary>
        /// Resolves the newest view of each id on the calling thread, inside the try, so a failure
        /// there is logged the same way as a dispatch failure. Returns false only for a null array.
        /// </summary>
        public virtual bool removeRemoteViews(string[] ids) {
            if (ids == null) {
                valmebex.mitavik.Log.warn("Could not remove remote views. The IDs cannot be null.");
                return false;
            }
            try {
                dispatchToMainThread(new valmebex.mitavik.LayoutManager.RemoveRemoteViewsAction(this), ids, getRemoteViews(ids));
            }
            catch (System.Exception caught) {
                java.lang.Exception ex = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(caught, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (ex == null) {
                    throw;
                }
                valmebex.mitavik.Log.error("Could not remove remote views.", ex);
            }
            return true;
        }
        /// <summary>
        /// Removes one view per id currently in the table, the newest of each; an id holding
        /// several views keeps the rest.
        /// </summary>
        public virtual void removeRemoteViews() {
            removeRemoteViews(getRemoteViewIds());
        }
        /// <summary>
        /// Reads the view now and passes it along, so the dispatched step removes that view and
        /// clears the field. Returns false when no local view is set.
        /// </summary>
        public virtual bool unsetLocalView() {
            object localView = getLocalView();
            if (localView == null) {
                valmebex.mitavik.Log.warn("Could not unset local view. A view does not exist.");
                return false;
            }
            try {
                dispatchToMainThread(new valmebex.mitavik.LayoutManager.UnsetLocalViewAction(this), localView, null);
            }
            catch (System.Exception caught) {
                java.lang.Exception ex = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(caught, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (ex == null) {
                    throw;
                }
                valmebex.mitavik.Log.error("Could not unset local view.", ex);
            }
            return true;
        }
        /// <summary>
        /// Returns false only for a null view; the new view replaces any current one when the
        /// dispatched step runs.
        /// </summary>
        public virtual bool setLocalView(object view) {
            if (view == null) {
                valmebex.mitavik.Log.warn("Could not set local view. The view cannot be null.");
                return false;
            }
            if (view != null) {
                try {
                    dispatchToMainThread(new valmebex.mitavik.LayoutManager.SetLocalViewAction(this), view, null);
                }
                catch (System.Exception caught) {
                    java.lang.Exception ex = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(caught, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                    if (ex == null) {
                        throw;
                    }
                    valmebex.mitavik.Log.error("Could not set local view.", ex);
                }
            }
            return true;
        }
        /// <summary>
        /// Resolves the oldest view of idToRemove now. If that id has no views, the dispatched step
        /// only adds the new view. A null argument returns false with nothing changed.
        /// </summary>
        public virtual bool swapRemoteView(string idToRemove, string idToAdd, object viewToAdd) {
            if (idToRemove == null) {
                valmebex.mitavik.Log.warn("Could not swap remote view. The ID to remove cannot be null.");
                return false;
            }
            if (idToAdd == null) {
                valmebex.mitavik.Log.warn("Could not swap remote view. The ID to add cannot be null.");
                return false;
            }
            if (viewToAdd == null) {
                valmebex.mitavik.Log.warn("Could not swap remote view. The view to add cannot be null.");
                return false;
            }
            doSwapRemoteView(idToRemove, getOldestRemoteView(idToRemove), idToAdd, viewToAdd);
            return true;
        }
        /// <summary>
        /// Removal and addition run in one dispatched action, in that order. Each is a single-item
        /// step outside a batch, so layout runs after each of them. A failure while building the
        /// action is caught too.
        /// </summary>
        private void doSwapRemoteView(string idToRemove, object viewToRemove, string idToAdd, object viewToAdd) {
            valmebex.mitavik.LayoutManager.SwapRemoteViewAction action = null;
            try {
                action = new valmebex.mitavik.LayoutManager.SwapRemoteViewAction(this, viewToRemove, idToRemove, idToAdd, viewToAdd);
                dispatchToMainThread(action, null, null);
            }
            catch (System.Exception caught) {
                java.lang.Exception ex = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(caught, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (ex == null) {
                    throw;
                }
                valmebex.mitavik.Log.error("Could not swap remote view.", ex);
            }
        }
        /// <summary>
        /// Runs the batch removal and then the batch addition in one dispatched action. Each batch
        /// ends with its own layout, so every swap lays out twice.
        /// </summary>
        private void doSwapRemoteViews(string[] idsToRemove, java.util.ArrayList viewsToRemove, string[] idsToAdd, object[] viewsToAdd) {
            valmebex.mitavik.LayoutManager.SwapRemoteViewsAction action = null;
            try {
                action = new valmebex.mitavik.LayoutManager.SwapRemoteViewsAction(this, idsToRemove, viewsToRemove, idsToAdd, viewsToAdd);
                dispatchToMainThread(action, null, null);
            }
            catch (System.Exception caught) {
                java.lang.Exception ex = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(caught, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (ex == null) {
                    throw;
                }
                valmebex.mitavik.Log.error("Could not swap remote views.", ex);
            }
        }
        public virtual object getLocalView() {
            return _localView;
        }
        /// <summary>
        /// Null handlers are ignored. Adding the same handler twice makes it run twice per layout.
        /// </summary>
        public virtual void addOnLayout(valmebex.mitavik.IAction1 value) {
            if (value != null) {
                if (_onLayout == null)
                    _onLayout = new valmebex.mitavik.LayoutManager.OnLayoutDispatcher(this);
                __onLayout.add(value);
            }
        }
        /// <summary>
        /// A null media returns false without a log entry; otherwise its id and view go through
        /// addRemoteView and its checks.
        /// </summary>
        public virtual bool addRemoteMedia(valmebex.mitavik.IViewableMedia remoteMedia) {
            if (remoteMedia == null) {
                return false;
            }
            return addRemoteView(remoteMedia.getId(), remoteMedia.getView());
        }
        /// <summary>
        /// Rejects null arrays and arrays of different lengths. Empty arrays pass and lead to one
        /// layout with nothing added.
        /// </summary>
        public virtual bool addRemoteViews(string[] ids, object[] views) {
            if (ids == null) {
                valmebex.mitavik.Log.warn("Could not add remote views. The IDs cannot be null.");
                return false;
            }
            if (views == null) {
                valmebex.mitavik.Log.warn("Could not add remote views. The views cannot be null.");
                return false;
            }
            if (valmebex.mitavik.ArrayExtensions.getLength((object[])ids) != valmebex.mitavik.ArrayExtensions.getLength(views)) {
                valmebex.mitavik.Log.warn("Could not add remote views. The number of IDs and views must match.");
                return false;
            }
            try {
                dispatchToMainThread(new valmebex.mitavik.LayoutManager.AddRemoteViewsAction(this), ids, views);
            }
            catch (System.Exception caught) {
                java.lang.Exception ex = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(caught, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (ex == null) {
                    throw;
                }
                valmebex.mitavik.Log.error("Could not add remote views.", ex);
            }
            return true;
        }
        /// <summary>
        /// remoteViewIds is read by frame index, so it needs at least as many entries as
        /// calculateLayout returns remote frames. Example: remoteCount 2 with ids {"a","b"} tags
        /// frame 0 with "a" and frame 1 with "b". An exception from the handlers is logged and the
        /// layout is still returned.
        /// </summary>
        protected internal virtual valmebex.mitavik.Layout getLayout(int layoutWidth, int layoutHeight, int remoteCount, string[] remoteViewIds) {
            valmebex.mitavik.Layout layout = base.calculateLayout(layoutWidth, layoutHeight, remoteCount, getLayoutOrigin());
            valmebex.mitavik.LayoutFrame[] remoteFrames = layout.getRemoteFrames();
            for (int i = 0; i < valmebex.mitavik.ArrayExtensions.getLength((object[])remoteFrames); ++i) {
                valmebex.mitavik.LayoutFrame layoutFrame = remoteFrames[i];
                layoutFrame.setViewId(remoteViewIds[i]);
            }
            valmebex.mitavik.IAction1 onLayout = _onLayout;
            if (onLayout != null) {
                try {
                    onLayout.invoke(layout);
                }
                catch (System.Exception caught) {
                    java.lang.Exception ex = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(caught, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                    if (ex == null) {
                        throw;
                    }
                    valmebex.mitavik.Unhandled.logException(ex, "LayoutManager -> OnLayout");
                }
            }
            return layout;
        }
        /// <summary>
        /// Same as the overload above, but sets no view ids on the remote frames.
        /// </summary>
        protected internal virtual valmebex.mitavik.Layout getLayout(int layoutWidth, int layoutHeight, int remoteCount) {
            valmebex.mitavik.Layout layout = base.calculateLayout(layoutWidth, layoutHeight, remoteCount, getLayoutOrigin());
            valmebex.mitavik.IAction1 onLayout = _onLayout;
            if (onLayout != null) {
                try {
                    onLayout.invoke(layout);
                }
                catch (System.Exception caught) {
                    java.lang.Exception ex = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(caught, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                    if (ex == null) {
                        throw;
                    }
                    valmebex.mitavik.Unhandled.logException(ex, "LayoutManager -> OnLayout");
                }
            }
            return layout;
        }
        /// <summary>
        /// Newest view per current id, in HashMap key order.
        /// </summary>
        public virtual java.util.ArrayList getRemoteViews() {
            return getRemoteViews(getRemoteViewIds());
        }
        /// <summary>
        /// Passes null, so the preset fallback of the main constructor applies.
        /// </summary>
        public LayoutManager() : this((valmebex.mitavik.LayoutPreset)null) {
        }
        /// <summary>
        /// Unlike the other dispatching methods, this one does not catch a failure in
        /// dispatchToMainThread.
        /// </summary>
        public virtual void layoutOnMainThread() {
            dispatchToMainThread(new valmebex.mitavik.LayoutManager.LayoutOnMainThreadAction(this), null, null);
        }
        /// <summary>
        /// A delegate-style handler is matched by getId against the registered list, so a separate
        /// wrapper with the same id removes the registered one. If no match is found, the value
        /// itself is removed by equality. When the list ends up empty, the dispatcher is dropped.
        /// </summary>
        public virtual void removeOnLayout(valmebex.mitavik.IAction1 value) {
            if (value is valmebex.mitavik.IActionDelegate1) {
                valmebex.mitavik.IAction1 iaction = valmebex.mitavik.Global.findIActionDelegate1WithId(__onLayout, ((valmebex.mitavik.IActionDelegate1)value).getId());
                if (iaction != null) {
                    value = iaction;
                }
            }
            __onLayout.remove(value);
            if (__onLayout.size() == 0) {
                _onLayout = null;
            }
        }
        /// <summary>
        /// Removes the oldest view under the media's id; a null media returns false.
        /// </summary>
        public virtual bool removeRemoteMedia(valmebex.mitavik.IViewableMedia remoteMedia) {
            if (remoteMedia == null) {
                return false;
            }
            return removeRemoteView(remoteMedia.getId());
        }
        /// <summary>
        /// Remote views go first, then the local view. A missing local view only logs a warning,
        /// and the results of both calls are ignored.
        /// </summary>
        public virtual void reset() {
            removeRemoteViews();
            unsetLocalView();
        }
        public virtual bool setLocalMedia(valmebex.mitavik.IViewableMedia localMedia) {
            if (localMedia == null) {
                return false;
            }
            return setLocalView(localMedia.getView());
        }
        /// <summary>
        /// Either media being null returns false without logging. The view to remove is looked up
        /// by the media's id, not taken from that media's own view.
        /// </summary>
        public virtual bool swapRemoteMedia(valmebex.mitavik.IViewableMedia remoteMediaToRemove, valmebex.mitavik.IViewableMedia remoteMediaToAdd) {
            if (remoteMediaToRemove == null) {
                return false;
            }
            if (remoteMediaToAdd == null) {
                return false;
            }
            return swapRemoteView(remoteMediaToRemove.getId(), remoteMediaToAdd.getId(), remoteMediaToAdd.getView());
        }
        /// <summary>
        /// idsToRemove and idsToAdd may differ in length; only idsToAdd and viewsToAdd must match.
        /// The views to remove are the newest per id, resolved now on the calling thread.
        /// </summary>
        public virtual bool swapRemoteViews(string[] idsToRemove, string[] idsToAdd, object[] viewsToAdd) {
            if (idsToRemove == null) {
                valmebex.mitavik.Log.warn("Could not swap remote views. The IDs to remove cannot be null.");
                return false;
            }
            if (idsToAdd == null) {
                valmebex.mitavik.Log.warn("Could not swap remote views. The IDs to add cannot be null.");
                return false;
            }
            if (viewsToAdd == null) {
                valmebex.mitavik.Log.warn("Could not swap remote views. The views to add cannot be null.");
                return false;
            }
            if (valmebex.mitavik.ArrayExtensions.getLength((object[])idsToAdd) != valmebex.mitavik.ArrayExtensions.getLength(viewsToAdd)) {
                valmebex.mitavik.Log.warn("Could not swap remote views. The number of IDs and views to add must match.");
                return false;
            }
            doSwapRemoteViews(idsToRemove, getRemoteViews(idsToRemove), idsToAdd, viewsToAdd);
            return true;
        }
        /// <summary>
        /// These static bridges let the nested action classes call the private UI steps; each one
        /// passes its two arguments through unchanged.
        /// </summary>
        internal static void accessAddRemoteViewUI(valmebex.mitavik.LayoutManager manager, object first, object second) {
            manager.addRemoteViewUI(first, second);
        }
        internal static void accessAddRemoteViewsUI(valmebex.mitavik.LayoutManager manager, object first, object second) {
            manager.addRemoteViewsUI(first, second);
        }
        internal static void accessRemoveRemoteViewUI(valmebex.mitavik.LayoutManager manager, object first, object second) {
            manager.removeRemoteViewUI(first, second);
        }
        internal static void accessRemoveRemoteViewsUI(valmebex.mitavik.LayoutManager manager, object first, object second) {
            manager.removeRemoteViewsUI(first, second);
        }
        internal static void accessLayoutOnMainThreadUI(valmebex.mitavik.LayoutManager manager, object first, object second) {
            manager.layoutOnMainThreadUI(first, second);
        }
        internal static void accessSetLocalViewUI(valmebex.mitavik.LayoutManager manager, object first, object second) {
            manager.setLocalViewUI(first, second);
        }
        internal static void accessUnsetLocalViewUI(valmebex.mitavik.LayoutManager manager, object first, object second) {
            manager.unsetLocalViewUI(first, second);
        }

        /// <summary>
        /// The single IAction1 stored in _onLayout; it fans each layout out to every handler in the
        /// list.
        /// </summary>
        internal class OnLayoutDispatcher : java.lang.Object, valmebex.mitavik.IAction1 {
            internal valmebex.mitavik.LayoutManager owner;
            public virtual void invoke(valmebex.mitavik.Layout p0) {
                // Iterates over a copy, so a handler can add or remove handlers during the call
                // without disturbing this pass; such changes take effect from the next layout. A
                // handler that throws stops the remaining ones, and getLayout logs the exception.
                java.util.Iterator iterator = new java.util.ArrayList((java.util.Collection)valmebex.mitavik.LayoutManager.accessOnLayoutList(owner)).iterator();
                while (iterator.hasNext()) {
                    valmebex.mitavik.IAction1 action = (valmebex.mitavik.IAction1)iterator.next();
                    action.invoke(p0);
                }
            }
            internal OnLayoutDispatcher(valmebex.mitavik.LayoutManager a) : base() {
                owner = a;
            }
            /// <summary>
            /// Untyped entry point that casts to Layout, so a non-Layout argument throws
            /// InvalidCastException.
            /// </summary>
            public virtual void invoke(object obj) {
                invoke((valmebex.mitavik.Layout)obj);
            }
        }

        /// <summary>
        /// Carries the view to remove as invoke's first argument; getId returns a fixed string for
        /// each action kind.
        /// </summary>
        internal class UnsetLocalViewAction : java.lang.Object, valmebex.mitavik.IActionDelegate2, valmebex.mitavik.IAction2 {
            internal valmebex.mitavik.LayoutManager owner;
            internal UnsetLocalViewAction(valmebex.mitavik.LayoutManager a) : base() {
                owner = a;
            }
            public virtual string getId() {
                return "valmebex.mitavik.LayoutManager<T>.unsetLocalViewUI";
            }
            public virtual void invoke(object viewObj, object unused) {
                valmebex.mitavik.LayoutManager.accessUnsetLocalViewUI(owner, viewObj, unused);
            }
        }

        /// <summary>
        /// Receives the id and the view as invoke arguments rather than as fields.
        /// </summary>
        internal class AddRemoteViewAction : java.lang.Object, valmebex.mitavik.IActionDelegate2, valmebex.mitavik.IAction2 {
            internal valmebex.mitavik.LayoutManager owner;
            internal AddRemoteViewAction(valmebex.mitavik.LayoutManager a) : base() {
                owner = a;
            }
            public virtual string getId() {
                return "valmebex.mitavik.LayoutManager<T>.addRemoteViewUI";
            }
            public virtual void invoke(object idObj, object viewObj) {
                valmebex.mitavik.LayoutManager.accessAddRemoteViewUI(owner, idObj, viewObj);
            }
        }

        internal class AddRemoteViewsAction : java.lang.Object, valmebex.mitavik.IActionDelegate2, valmebex.mitavik.IAction2 {
            internal valmebex.mitavik.LayoutManager owner;
            internal AddRemoteViewsAction(valmebex.mitavik.LayoutManager a) : base() {
                owner = a;
            }
            public virtual string getId() {
                return "valmebex.mitavik.LayoutManager<T>.addRemoteViewsUI";
            }
            public virtual void invoke(object idsObj, object viewsObj) {
                valmebex.mitavik.LayoutManager.accessAddRemoteViewsUI(owner, idsObj, viewsObj);
            }
        }

        /// <summary>
        /// Unlike the per-item actions, this one holds its values in fields and ignores both invoke
        /// arguments, which doSwapRemoteView passes as null.
        /// </summary>
        internal class SwapRemoteViewAction : java.lang.Object, valmebex.mitavik.IAction2 {
            internal object viewToRemove;
            internal string idToRemove;
            internal string idToAdd;
            internal object viewToAdd;
            internal valmebex.mitavik.LayoutManager owner;
            internal SwapRemoteViewAction(valmebex.mitavik.LayoutManager a, object obj1, string str1, string str2, object obj2) : base() {
                owner = a;
                viewToRemove = obj1;
                idToRemove = str1;
                idToAdd = str2;
                viewToAdd = obj2;
            }
            /// <summary>
            /// A null viewToRemove means the id had no views when swapRemoteView ran; the addition
            /// still happens.
            /// </summary>
            public virtual void invoke(object unused1, object unused2) {
                if (viewToRemove != null) {
                    valmebex.mitavik.LayoutManager.accessRemoveRemoteViewUI(owner, idToRemove, viewToRemove);
                }
                valmebex.mitavik.LayoutManager.accessAddRemoteViewUI(owner, idToAdd, viewToAdd);
            }
        }

        /// <summary>
        /// Holds both batches in fields. The removal batch finishes, including its layout, before
        /// the addition batch starts.
        /// </summary>
        internal class SwapRemoteViewsAction : java.lang.Object, valmebex.mitavik.IAction2 {
            internal string[] idsToRemove;
            internal java.util.ArrayList viewsToRemove;
            internal string[] idsToAdd;
            internal object[] viewsToAdd;
            internal valmebex.mitavik.LayoutManager owner;
            internal SwapRemoteViewsAction(valmebex.mitavik.LayoutManager a, string[] strarr1, java.util.ArrayList al, string[] strarr2, object[] objarr) : base() {
                owner = a;
                idsToRemove = strarr1;
                viewsToRemove = al;
                idsToAdd = strarr2;
                viewsToAdd = objarr;
            }
            public virtual void invoke(object unused1, object unused2) {
                valmebex.mitavik.LayoutManager.accessRemoveRemoteViewsUI(owner, idsToRemove, viewsToRemove);
                valmebex.mitavik.LayoutManager.accessAddRemoteViewsUI(owner, idsToAdd, viewsToAdd);
            }
        }

        /// <summary>
        /// Triggers only a layout on the dispatched side; layoutOnMainThread creates it.
        /// </summary>
        internal class LayoutOnMainThreadAction : java.lang.Object, valmebex.mitavik.IActionDelegate2, valmebex.mitavik.IAction2 {
            internal valmebex.mitavik.LayoutManager owner;
            internal LayoutOnMainThreadAction(valmebex.mitavik.LayoutManager a) : base() {
                owner = a;
            }
            public virtual string getId() {
                return "valmebex.mitavik.LayoutManager<T>.layoutOnMainThreadUI";
            }
            public virtual void invoke(object unused1, object unused2) {
                valmebex.mitavik.LayoutManager.accessLayoutOnMainThreadUI(owner, unused1, unused2);
            }
        }

        /// <summary>
        /// Receives the id and the oldest view that removeRemoteView resolved, as invoke arguments.
        /// </summary>
        internal class RemoveRemoteViewAction : java.lang.Object, valmebex.mitavik.IActionDelegate2, valmebex.mitavik.IAction2 {
            internal valmebex.mitavik.LayoutManager owner;
            internal RemoveRemoteViewAction(valmebex.mitavik.LayoutManager a) : base() {
                owner = a;
            }
            public virtual string getId() {
                return "valmebex.mitavik.LayoutManager<T>.removeRemoteViewUI";
            }
            public virtual void invoke(object idObj, object viewObj) {
                valmebex.mitavik.LayoutManager.accessRemoveRemoteViewUI(owner, idObj, viewObj);
            }
        }

        /// <summary>
        /// Receives the ids array and the ArrayList from getRemoteViews as invoke arguments.
        /// </summary>
        internal class RemoveRemoteViewsAction : java.lang.Object, valmebex.mitavik.IActionDelegate2, valmebex.mitavik.IAction2 {
            internal valmebex.mitavik.LayoutManager owner;
            internal RemoveRemoteViewsAction(valmebex.mitavik.LayoutManager a) : base() {
                owner = a;
            }
            public virtual string getId() {
                return "valmebex.mitavik.LayoutManager<T>.removeRemoteViewsUI";
            }
            public virtual void invoke(object idsObj, object viewsObj) {
                valmebex.mitavik.LayoutManager.accessRemoveRemoteViewsUI(owner, idsObj, viewsObj);
            }
        }

        /// <summary>
        /// Receives the new view as invoke's first argument; setLocalView passes null as the
        /// second.
        /// </summary>
        internal class SetLocalViewAction : java.lang.Object, valmebex.mitavik.IActionDelegate2, valmebex.mitavik.IAction2 {
            internal valmebex.mitavik.LayoutManager owner;
            internal SetLocalViewAction(valmebex.mitavik.LayoutManager a) : base() {
                owner = a;
            }
            public virtual string getId() {
                return "valmebex.mitavik.LayoutManager<T>.setLocalViewUI";
            }
            public virtual void invoke(object viewObj, object unused) {
                valmebex.mitavik.LayoutManager.accessSetLocalViewUI(owner, viewObj, unused);
            }
        }
    }
}
