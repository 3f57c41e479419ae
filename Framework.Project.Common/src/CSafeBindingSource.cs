/*
 * A BindingSource whose list operations, count and indexer each run under a lock on SyncRoot, so
 * calls made through these overrides from different threads do not run at the same time. Only the
 * members overridden here take the lock.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Framework.Utils;

namespace Framework.Project.Common
{
    public class CSafeBindingSource : BindingSource
    {
        public override int Add(object value)
        {
            lock (this.SyncRoot)
            {
                return base.Add(value);
            }
        }

        public override void Clear()
        {
            lock (SyncRoot)
            {
                base.Clear();
            }
        }

        public override int IndexOf(object value)
        {
            lock (this.SyncRoot)
            {
                return base.IndexOf(value);
            }
        }

        public override void Insert(int index, object value)
        {
            lock (this.SyncRoot)
            {
                base.Insert(index, value);
            }
        }

        public override void Remove(object value)
        {
            lock (this.SyncRoot)
            {
                base.Remove(value);
            }
        }

        public override void RemoveAt(int index)
        {
            lock (this.SyncRoot)
            {
                base.RemoveAt(index);
            }
        }

        public override int Count
        {
            get
            {
                lock (this.SyncRoot)
                {
                    return base.Count;
                }
            }
        }

        /// <summary>
        /// Both reading and writing take the lock; an out-of-range index still throws, and the lock
        /// is released as the exception leaves the block.
        /// </summary>
        public override object this[int index]
        {
            get
            {
                lock (this.SyncRoot)
                {
                    return base[index];
                }
            }
            set
            {
                lock (this.SyncRoot)
                {
                    base[index] = value;
                }
            }
        }

        /// <summary>
        /// The lock covers only obtaining the enumerator, and the iteration itself runs after the
        /// lock is released. Callers wanting the whole iteration under the lock have to hold
        /// SyncRoot themselves.
        /// </summary>
        public override System.Collections.IEnumerator GetEnumerator()
        {
            lock (this.SyncRoot)
            {
                return base.GetEnumerator();
            }
        }
    }
}
