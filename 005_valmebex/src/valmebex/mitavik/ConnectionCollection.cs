/*
 * Keeps a collection of Connection objects with two lookup maps beside it, one keyed by each
 * connection's getId value and one by its external id, so a connection can be found by either
 * without scanning. The base Collection calls the object-typed addSuccess and removeSuccess
 * overrides, which cast and call the Connection-typed versions; these update both maps. While a
 * connection is a member, an external-id-change handler bound to this collection keeps the
 * external-id map current through processExternalIdChange. After construction, every lookup and
 * every map update holds __lookupLock.
 */
namespace valmebex.mitavik
{
    /// <summary>
    /// Represents a collection of connections.
    /// </summary>
    public partial class ConnectionCollection : Collection
    {
        /// <summary>
        /// Maps external id strings to connections; a connection whose external id is null gets no
        /// entry here.
        /// </summary>
        private java.util.HashMap __lookupByExternalId;
        /// <summary>
        /// Maps each connection's getId value to the connection; processExternalIdChange also uses
        /// it to find the connection whose external id changed.
        /// </summary>
        private java.util.HashMap __lookupByInternalId;
        /// <summary>
        /// Single monitor that every lookup and update path locks on, so the two maps are changed
        /// together.
        /// </summary>
        private object __lookupLock;

        /// <summary>
        /// Instantiates a new connection collection.
        /// </summary>
        public ConnectionCollection() : base()
        {
            __lookupByExternalId = new java.util.HashMap();
            __lookupByInternalId = new java.util.HashMap();
            __lookupLock = new java.lang.Object();
        }
        /**
         * Called on remove success.
         */
        protected internal virtual void removeSuccess(Connection value)
        {
            // Base bookkeeping runs first; both lookup entries are then dropped under the lock.
            base.removeSuccess(value);
            lock (__lookupLock)
            {
                HashMapExtensions.remove(__lookupByInternalId, value.getId());
                // Read once into a local so the null check and the removal use the same value.
                string valueExternalId = value.getExternalId();
                if (valueExternalId != null)
                    HashMapExtensions.remove(__lookupByExternalId, valueExternalId);
                // Asks the connection to unsubscribe an external-id handler bound to this
                // collection, wrapped in a new RemoveSuccessExternalIdChangeDelegate.
                value.removeOnExternalIdChange(new RemoveSuccessExternalIdChangeDelegate(this));
            }
        }
        /**
         * Creates a new collection of this implementation
         * for ListCollection.ConvertAll to use.
         */
        protected internal override Collection createCollection()
        {
            // Returns an empty ConnectionCollection, so a converted collection still has the by-id
            // and by-external-id lookups.
            return new ConnectionCollection();
        }
        /** Generates an array of this implementation from
           * the provided ArrayList. */
        protected internal override object[] arrayFromList(java.util.ArrayList list)
        {
            // Passing a Connection[0] makes toArray return an array typed as Connection[], which
            // the cast needs.
            return (Connection[])list.toArray(new Connection[0]);
        }
        protected internal virtual void addSuccess(Connection value)
        {
            base.addSuccess(value);
            lock (__lookupLock)
            {
                // Indexes by getId; the external id is indexed only when it is non-null, matching
                // the null check in removeSuccess.
                HashMapExtensions.set(HashMapExtensions.getItem(__lookupByInternalId), value.getId(), value);
                string valueExternalId = value.getExternalId();
                if (valueExternalId != null)
                    HashMapExtensions.set(HashMapExtensions.getItem(__lookupByExternalId), valueExternalId, value);
                // Removes one handler bound to this collection and then adds another; afterwards
                // an external-id change on the connection calls processExternalIdChange with its
                // internal id and previous external id.
                value.removeOnExternalIdChange(new AddSuccessRemoveExternalIdChangeDelegate(this));
                value.addOnExternalIdChange(new AddSuccessAddExternalIdChangeDelegate(this));
            }
        }

        /// <summary>
        /// Gets the connection by external id.
        /// </summary>
        public virtual valmebex.mitavik.Connection getByExternalId(string idValue)
        {
            // The Holder starts out holding null and tryGetValue fills it only on a hit; when
            // idValue has no entry the method returns null.
            Connection connection = null;
            lock (__lookupLock)
            {
                valmebex.mitavik.Holder connectionHolder = new valmebex.mitavik.Holder(connection);
                if (HashMapExtensions.tryGetValue(__lookupByExternalId, idValue, connectionHolder))
                {
                    connection = (Connection)connectionHolder.getValue();
                    return connection;
                }
            }
            return null;
        }
        /// <summary>
        /// Gets the connection by id.
        /// </summary>
        public virtual valmebex.mitavik.Connection getById(string idValue)
        {
            // Same pattern as getByExternalId, applied to the internal-id map.
            Connection connection = null;
            lock (__lookupLock)
            {
                valmebex.mitavik.Holder connectionHolder = new valmebex.mitavik.Holder(connection);
                if (HashMapExtensions.tryGetValue(__lookupByInternalId, idValue, connectionHolder))
                {
                    connection = (Connection)connectionHolder.getValue();
                    return connection;
                }
            }
            return null;
        }
        /// <summary>
        /// Attempts to get the connection by its external id within the collection.
        /// </summary>
        public virtual bool tryGetByExternalId(string idValue, valmebex.mitavik.Holder connection)
        {
            lock (__lookupLock)
            {
                // The caller's holder receives the connection on a hit; the returned bool, not the
                // holder, tells whether one was found.
                return HashMapExtensions.tryGetValue(__lookupByExternalId, idValue, connection);
            }
        }
        /// <summary>
        /// Attempts to get the connection by its id within the collection.
        /// </summary>
        public virtual bool tryGetById(string idValue, valmebex.mitavik.Holder connection)
        {
            lock (__lookupLock)
            {
                return HashMapExtensions.tryGetValue(__lookupByInternalId, idValue, connection);
            }
        }
        /**
         * Called on remove success.
         */
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected internal override void removeSuccess(object obj)
        {
            // Bridge from the base class's object-typed hook; the cast throws InvalidCastException
            // for anything that is not a Connection.
            this.removeSuccess((valmebex.mitavik.Connection)obj);
        }
        /**
         * Creates a new collection of this implementation
         * for ListCollection.ConvertAll to use.
         */
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected internal virtual valmebex.mitavik.Collection createCollectionBridge()
        {
            return this.createCollection();
        }
        /** Generates an array of this implementation from
          * the provided ArrayList. */
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected internal virtual object[] arrayFromListBridge(java.util.ArrayList al)
        {
            return this.arrayFromList(al);
        }
        /**
         * Called on add success.
         */
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected internal override void addSuccess(object obj)
        {
            // Bridge for the add hook; casts and calls the Connection-typed addSuccess, which
            // fills both maps.
            this.addSuccess((valmebex.mitavik.Connection)obj);
        }
        /// <summary>
        /// Called through the external-id-change delegates with a connection's internal id and its
        /// previous external id.
        /// </summary>
        void processExternalIdChange(string internalId, string oldExternalId)
        {
            lock (__lookupLock)
            {
                valmebex.mitavik.Connection connection = null;
                valmebex.mitavik.Holder connectionHolder = new valmebex.mitavik.Holder(connection);
                // If the internal id is no longer indexed, the change is ignored and the
                // external-id map stays as it is.
                if (HashMapExtensions.tryGetValue(__lookupByInternalId, internalId, connectionHolder))
                {
                    connection = (valmebex.mitavik.Connection)connectionHolder.getValue();
                    string newExternalId = connection.getExternalId();
                    // The old key exists only when the previous external id was non-null; the
                    // connection is then stored under whatever getExternalId returns now. For
                    // example, a change from "a" to "b" removes key "a" and maps "b" to the
                    // connection.
                    if (oldExternalId != null)
                        HashMapExtensions.remove(__lookupByExternalId, oldExternalId);
                    HashMapExtensions.set(HashMapExtensions.getItem(__lookupByExternalId), newExternalId, connection);
                }
            }
        }
        /// <summary>
        /// Processes an external id change, unregistered when a connection is added.
        /// </summary>
        internal class AddSuccessRemoveExternalIdChangeDelegate : java.lang.Object, IActionDelegate2, IAction2
        {
            private ConnectionCollection collection;
            internal AddSuccessRemoveExternalIdChangeDelegate(ConnectionCollection collection)
            {
                this.collection = collection;
            }
            public virtual void invoke(string internalId, string oldExternalId)
            {
                // All three delegate classes forward (internalId, oldExternalId) to
                // processExternalIdChange and return the same getId string; only the code that
                // constructs them differs.
                collection.processExternalIdChange(internalId, oldExternalId);
            }
            public virtual string getId()
            {
                return "fm.mitavik.ConnectionCollection.processExternalIdChange";
            }
            public virtual void invoke(object obj1, object obj2)
            {
                // obj1 is cast as the internal id and obj2 as the old external id; a non-string
                // argument throws InvalidCastException.
                invoke((string)obj1, (string)obj2);
            }
        }
        /// <summary>
        /// Processes an external id change, registered when a connection is added.
        /// </summary>
        internal class AddSuccessAddExternalIdChangeDelegate : java.lang.Object, IActionDelegate2, IAction2
        {
            private ConnectionCollection collection;
            internal AddSuccessAddExternalIdChangeDelegate(ConnectionCollection collection)
            {
                this.collection = collection;
            }
            public virtual void invoke(string internalId, string oldExternalId)
            {
                collection.processExternalIdChange(internalId, oldExternalId);
            }
            public virtual string getId()
            {
                return "fm.mitavik.ConnectionCollection.processExternalIdChange";
            }
            public virtual void invoke(object obj1, object obj2)
            {
                invoke((string)obj1, (string)obj2);
            }
        }
        /// <summary>
        /// Processes an external id change, unregistered when a connection is removed.
        /// </summary>
        internal class RemoveSuccessExternalIdChangeDelegate : java.lang.Object, IActionDelegate2, IAction2
        {
            private ConnectionCollection collection;
            internal RemoveSuccessExternalIdChangeDelegate(ConnectionCollection collection)
            {
                this.collection = collection;
            }
            public virtual void invoke(string internalId, string oldExternalId)
            {
                // Same forwarding as the other two delegate classes, so any of them updates the
                // external-id map in the same way.
                collection.processExternalIdChange(internalId, oldExternalId);
            }
            public virtual string getId()
            {
                return "fm.mitavik.ConnectionCollection.processExternalIdChange";
            }
            public virtual void invoke(object obj1, object obj2)
            {
                invoke((string)obj1, (string)obj2);
            }
        }
    }
}
