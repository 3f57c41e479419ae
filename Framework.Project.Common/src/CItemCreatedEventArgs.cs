/*
 * Event arguments that hand handlers the newly created item, typed as object.
 */
using System;

namespace Framework.Project.Common
{
    public class CItemCreatedEventArgs: EventArgs
    {
        private object FItem = null;

        public CItemCreatedEventArgs(
            object Item)
        {
            FItem = Item;
        }

        public object Item { get { return FItem; } }
    }
}
