/*
 * Provides a list that fills itself lazily through a loader delegate the first time it is read,
 * plus a variant for numbered items built on it. CAutoLoadList<T> overrides the reading and
 * reordering members of its base list so that each first calls CallOnLoadItems. That method checks
 * the Suspended, Loading and Loaded flags, takes the SyncRoot lock and runs whichever loader is
 * stored in the single FEvent slot. Clear resets Loaded so that a later read reloads.
 * CNumberedObjectList<T> adds lookup and numbering by each item's No. Its loops go through the
 * overridden enumerator, so these helpers also trigger loading first.
 */
#region Usings

using System;
using System.Collections.Generic;

using Framework.Utils;

#endregion Usings

namespace Framework.Project.Info
{
    #region CAutoLoadList<T>

    /// <summary>
    /// A list that fills itself on first use: reads call CallOnLoadItems, which runs the loader
    /// once unless suspended or already loading or loaded.
    /// </summary>
    public class CAutoLoadList<T> : CSafeList<T>, ILoadableObject
    {
        /// <summary>
        /// Creates a list with no loader; until OnLoadItems or OwnerCallOnLoadItems is set,
        /// CallOnLoadItems takes the lock and returns without changing anything.
        /// </summary>
        public CAutoLoadList()
            : base()
        {
        }

        /// <summary>
        /// Starts with the given items but leaves Loaded false, so a loader assigned later still
        /// runs on the first read, with these items already in the list.
        /// </summary>
        public CAutoLoadList(IEnumerable<T> collection)
            : base(collection)
        {
        }

        public CAutoLoadList(int capacity)
            : base(capacity)
        {
        }

        /// <summary>
        /// Chains to the parameterless constructor first, then stores the event-style loader in
        /// FEvent.
        /// </summary>
        public CAutoLoadList(EventHandler OnLoadItems)
            : this()
        {
            this.OnLoadItems = OnLoadItems;
        }

        /// <summary>
        /// Stores the owner callback; because it shares FEvent with OnLoadItems, a later assignment
        /// to OnLoadItems replaces it.
        /// </summary>
        public CAutoLoadList(CNoParamDelegate OwnerCallOnLoadItems)
            : this()
        {
            this.OwnerCallOnLoadItems = OwnerCallOnLoadItems;
        }

        #region Properties

            #region FEvent

                /// <summary>
                /// One slot holds either loader kind; setting one replaces the other, and each
                /// getter returns null for the other kind.
                /// </summary>
                protected object FEvent = null;

            #endregion FEvent

            #region OnLoadItems

                public EventHandler OnLoadItems
                {
	                get
	                {
                        // The as-cast gives null when the slot holds the other delegate kind,
                        // which is how CallOnLoadItems tells the two loaders apart.
                        return FEvent as EventHandler;
	                }
	                set
	                {
		                // Assigning here also overwrites an owner callback stored in the same
		                // slot, and assigning null clears either kind.
		                FEvent = value;
	                }
                }
            
            #endregion OnLoadItems
           
            #region OwnerCallOnLoadItems

                public CNoParamDelegate OwnerCallOnLoadItems
                {
	                get
	                {
                        return FEvent as CNoParamDelegate;
	                }
	                set
	                {
		                FEvent = value;
	                }
                }
            
            #endregion OwnerCallOnLoadItems
            
            #region FSuspended

                protected bool FSuspended = false;
                /// <summary>
                /// While true, CanLoad is false and every overridden read returns the current
                /// contents without loading.
                /// </summary>
                public bool Suspended
                {
	                get
	                {
		                return FSuspended;
	                }
	                set
	                {
		                FSuspended = value;
	                }
                }

            #endregion FSuspended
           
            #region FLoading
            
                protected bool FLoading = false;
                /// <summary>
                /// The public setter lets callers change the flag directly; CallOnLoadItems sets it
                /// true around the event handler and false again in its finally block.
                /// </summary>
                public bool Loading
                {
	                get
	                {
		                return FLoading;
	                }
	                set
	                {
		                FLoading = value;
	                }
                }

            #endregion FLoading
            
            #region FLoaded
            
                protected bool FLoaded = false;
                /// <summary>
                /// Set true only after OnLoadItems returns normally, and reset by Clear; setting it
                /// true by hand skips loading, and setting it false makes the next read load again.
                /// </summary>
                public bool Loaded
                {
	                get
	                {
		                return FLoaded;
	                }
	                set
	                {
		                FLoaded = value;
	                }
                }

            #endregion FLoaded

            #region CanLoad

                public bool CanLoad
                {
                    get
                    {
                        // All three flags must be false; for example Suspended false, Loading
                        // false and Loaded true gives false, so reads go straight to the base
                        // list.
                        return ( !Suspended && !Loading && !Loaded );
                    }
                }

            #endregion CanLoad

            #region List

                public IList<T> List
                {
                    get
                    {
                        // Suspended while copying so this snapshot does not trigger loading; if
                        // the list is not loaded yet the result can be empty.
                        Suspended = true;
                        try
                        {
                            return ToArray();
                        }
                        finally
                        {
                            Suspended = false;
                        }
                    }
                }

            #endregion List

            #region Count, Indexer

                public override int Count
                {
                    get
                    {
                        // Even Count loads first, so a caller checking for emptiness sees the
                        // loaded items rather than an unfilled list.
                        CallOnLoadItems();
                        return base.Count;
                    }
                }

                public override T this[int index]
                {
                    get
                    {
                        CallOnLoadItems();
                        return base[index];
                    }
                    set
                    {
                        // Loading before the write means the index is checked against the loaded
                        // items, and with the event loader Loaded is then true, so no later load
                        // runs after the write.
                        CallOnLoadItems();
                        base[index] = value;
                    }
                }

            #endregion Count, Indexer

        #endregion Properties

        #region Methods
        
            #region CallOnLoadItems

                public void CallOnLoadItems()
                {
                    // Stops reentry: a loader that reads the list sees Loading set and gets the
                    // current contents.
                    if ( !CanLoad )
                        return;

                    // Both are declared outside the try so the finally block can see them;
                    // syncRoot keeps the exact object that was entered, and that object is the one
                    // released.
                    bool lockTaken = false;
                    object syncRoot = null;

                    try
                    {
                        // Enter with lockTaken guarantees the finally block exits only a lock that
                        // was actually taken.
                        System.Threading.Monitor.Enter( syncRoot = SyncRoot, ref lockTaken );

                        // Checked again inside the lock because another thread may have finished
                        // loading while this one waited, and without this check the loader would
                        // run twice. On the owner path Loaded is never set, so every read calls
                        // the owner again unless it sets Loaded or Suspended itself.
                        if ( !CanLoad )
                            return;

                        // The owner callback is used as is and sets neither Loading nor Loaded;
                        // those flags are only managed for the event loader.
                        if ( OwnerCallOnLoadItems != null )
                            OwnerCallOnLoadItems();
                        else if ( OnLoadItems != null )
                        {
                            // Monitor is reentrant, so a read from inside the handler on the same
                            // thread gets past the lock; this flag is what stops that read from
                            // starting a second load.
                            Loading = true;

                            try
                            {
                                OnLoadItems( this, EventArgs.Empty );
                                // Loaded is set only when the handler returns; if it throws, the
                                // next access tries again.
                                Loaded = true;
                            }
                            finally
                            {
                                // Cleared in finally so that a throwing handler does not leave the
                                // list stuck with CanLoad false.
                                Loading = false;
                            }
                        }
                    }
                    finally
                    {
                        if ( lockTaken )
                            System.Threading.Monitor.Exit( syncRoot );
                    }
                }

            #endregion CallOnLoadItems

            /// <summary>
            /// Triggers the same one-time load as any read, without reading anything; being
            /// virtual, subclasses can extend it.
            /// </summary>
            public virtual void Load()
            {
                CallOnLoadItems();
            }

            public override System.Collections.ObjectModel.ReadOnlyCollection<T> AsReadOnly()
            {
                // Loads before wrapping, so the read-only view is built over the filled list.
                CallOnLoadItems();
                return base.AsReadOnly();
            }

            public override int BinarySearch( T item )
            {
                // Each search overload loads before delegating, so a search never runs against an
                // unfilled list.
                CallOnLoadItems();
                return base.BinarySearch( item );
            }

            public override int BinarySearch( T item, IComparer<T> comparer )
            {
                CallOnLoadItems();
                return base.BinarySearch( item, comparer );
            }

            public override int BinarySearch( int index, int count, T item, IComparer<T> comparer )
            {
                CallOnLoadItems();
                return base.BinarySearch( index, count, item, comparer );
            }

            /// <summary>
            /// Clearing resets Loaded, so the next read loads the items again.
            /// </summary>
            public override void Clear()
            {
                // Does not call CallOnLoadItems, so clearing an unloaded list never runs the
                // loader only to discard its items.
                base.Clear();
                Loaded = false;
            }

            public override bool Contains( T item )
            {
                CallOnLoadItems();
                return base.Contains( item );
            }

            public override List<TOutput> ConvertAll<TOutput>( Converter<T,TOutput> converter )
            {
                // The converter only ever sees loaded items, because loading happens before the
                // base conversion runs.
                CallOnLoadItems();
                return base.ConvertAll( converter );
            }

            public override void CopyTo( T[] array )
            {
                CallOnLoadItems();
                base.CopyTo( array );
            }

            public override void CopyTo( T[] array, int arrayIndex )
            {
                CallOnLoadItems();
                base.CopyTo( array, arrayIndex );
            }

            public override void CopyTo( int index, T[] array, int arrayIndex, int count )
            {
                CallOnLoadItems();
                base.CopyTo( index, array, arrayIndex, count );
            }

            public override bool Exists( Predicate<T> match )
            {
                // All predicate-based members below load first, so a match is never missed because
                // the list was still empty.
                CallOnLoadItems();
                return base.Exists( match );
            }

            public override T Find( Predicate<T> match )
            {
                CallOnLoadItems();
                return base.Find( match );
            }

            public override List<T> FindAll( Predicate<T> match )
            {
                CallOnLoadItems();
                return base.FindAll( match );
            }

            public override int FindIndex( Predicate<T> match )
            {
                CallOnLoadItems();
                return base.FindIndex( match );
            }

            public override int FindIndex( int startIndex, Predicate<T> match )
            {
                CallOnLoadItems();
                return base.FindIndex( startIndex, match );
            }

            public override int FindIndex( int startIndex, int count, Predicate<T> match )
            {
                CallOnLoadItems();
                return base.FindIndex( startIndex, count, match );
            }

            public override T FindLast( Predicate<T> match )
            {
                CallOnLoadItems();
                return base.FindLast( match );
            }

            public override int FindLastIndex( Predicate<T> match )
            {
                CallOnLoadItems();
                return base.FindLastIndex( match );
            }

            public override int FindLastIndex( int startIndex, Predicate<T> match )
            {
                CallOnLoadItems();
                return base.FindLastIndex( startIndex, match );
            }

            public override int FindLastIndex( int startIndex, int count, Predicate<T> match )
            {
                CallOnLoadItems();
                return base.FindLastIndex( startIndex, count, match );
            }

            public override void ForEach( Action<T> action )
            {
                CallOnLoadItems();
                base.ForEach( action );
            }

            public override IEnumerator<T> GetEnumerator()
            {
                // Loading happens once, when the enumerator is created, not on each step; foreach
                // over this list, as in GetByNo and GetMaxNumber, goes through here.
                CallOnLoadItems();
                return base.GetEnumerator();
            }

            public override List<T> GetRange( int index, int count )
            {
                CallOnLoadItems();
                return base.GetRange( index, count );
            }

            public override int IndexOf( T item )
            {
                CallOnLoadItems();
                return base.IndexOf( item );
            }

            public override int IndexOf( T item, int index )
            {
                CallOnLoadItems();
                return base.IndexOf( item, index );
            }

            public override int IndexOf( T item, int index, int count )
            {
                CallOnLoadItems();
                return base.IndexOf( item, index, count );
            }

            public override int LastIndexOf( T item )
            {
                CallOnLoadItems();
                return base.LastIndexOf( item );
            }

            public override int LastIndexOf( T item, int index )
            {
                CallOnLoadItems();
                return base.LastIndexOf( item, index );
            }

            public override int LastIndexOf( T item, int index, int count )
            {
                CallOnLoadItems();
                return base.LastIndexOf( item, index, count );
            }

            public override void Reverse()
            {
                // Members that reorder the list load first too, so the reversal or sort is applied
                // to the loaded items.
                CallOnLoadItems();
                base.Reverse();
            }

            public override void Reverse( int index, int count )
            {
                CallOnLoadItems();
                base.Reverse( index, count );
            }

            public override void Sort()
            {
                CallOnLoadItems();
                base.Sort();
            }

            public override void Sort( Comparison<T> comparison )
            {
                CallOnLoadItems();
                base.Sort( comparison );
            }

            public override void Sort( IComparer<T> comparer )
            {
                CallOnLoadItems();
                base.Sort( comparer );
            }

            public override void Sort( int index, int count, IComparer<T> comparer )
            {
                CallOnLoadItems();
                base.Sort( index, count, comparer );
            }

            public override T[] ToArray()
            {
                // The List property's snapshot goes through here; with Suspended set, the call to
                // CallOnLoadItems returns at once.
                CallOnLoadItems();
                return base.ToArray();
            }

            public override void TrimExcess()
            {
                // Even trimming loads first, so the capacity is trimmed to fit the filled list.
                CallOnLoadItems();
                base.TrimExcess();
            }

            public override bool TrueForAll( Predicate<T> match )
            {
                CallOnLoadItems();
                return base.TrueForAll( match );
            }

        #endregion Methods
    }

    #endregion CAutoLoadList<T>
    
    #region CNumberedObjectList

    /// <summary>
    /// Auto-loading list of items that carry an int No, with helpers for lookup by number and for
    /// choosing the next number.
    /// </summary>
    public class CNumberedObjectList<T> : CAutoLoadList<T>, IObjectBase where T : INumberedObject
    {
        public CNumberedObjectList()
            : base()
        {
        }

        public CNumberedObjectList(IEnumerable<T> collection)
            : base(collection)
        {
        }

        /// <summary>
        /// Passes the loader through unchanged; this class adds no loading behaviour of its own.
        /// </summary>
        public CNumberedObjectList(EventHandler OnLoadItems)
            : base(OnLoadItems)
        {
        }

        /// <summary>
        /// Like the constructor above, hands the owner callback to the base class as is.
        /// </summary>
        public CNumberedObjectList(CNoParamDelegate OwnerCallOnLoadItems)
            : base(OwnerCallOnLoadItems)
        {
        }

        #region Methods

            #region GetByNo

                /// <summary>
                /// Linear search; returns the default (null for classes) when no item matches, and
                /// iterating triggers loading.
                /// </summary>
                public T GetByNo(int No)
                {
                    foreach ( T child in this )
                    {
                        // The first match wins when several items share a number.
                        if ( child.No == No )
                            return child;
                    }

                    return default(T);
                }

            #endregion GetByNo

            #region GetMaxNumber, GetNewNumber
                
                /// <summary>
                /// Starts at 0, so an empty list or one with only non-positive numbers gives 0 and
                /// GetNewNumber gives 1.
                /// </summary>
                public int GetMaxNumber()
                {
	                int MaxNumber = 0;
	
	                // Iterating this list triggers loading, so the maximum covers the loaded
	                // items; for example, numbers 3, 7 and -2 give 7.
	                foreach ( INumberedObject NumberedObject in this )
	                {
                        if (NumberedObject.No > MaxNumber)
                            MaxNumber = NumberedObject.No;
	                }
                	
	                return MaxNumber;
                }

                public int GetNewNumber()
                {
	                // With numbers 3 and 7 this gives 8; gaps such as 4 to 6 are not reused.
	                return GetMaxNumber() + 1;
                }

            #endregion GetMaxNumber, GetNewNumber

            public string GetTypeNamePrefix()
            {
                // Passes the list itself to the shared helper, so the prefix is computed from this
                // instance.
                return CProjectInfoHelper.GetTypeNamePrefix(this);
            }

            #region InternalToString, ToString, BaseToString

                public virtual string InternalToString()
                {
                    // Returns an empty string here; subclasses can override it to supply their own
                    // text.
                    return "";
                }

                public override string ToString()
                {
                    // Formatting is left to CProjectInfoHelper, which receives this list.
                    return CProjectInfoHelper.GetObjectToString(this);
                }

                public string BaseToString()
                {
                    // Bypasses the helper and returns the base class ToString result.
                    return base.ToString();
                }
	
            #endregion InternalToString, ToString, BaseToString

        #endregion Methods
    }

    #endregion CNumberedObjectList
}
