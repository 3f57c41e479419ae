/*
 * Event data pairing a grid with the container that holds it, with both types left generic. The
 * derived CPartFormGridEventArgs also carries the CPartFormTableControlInfo describing the grid,
 * and all values are fixed in the constructors and exposed read-only.
 */
using System;

using Framework.Project.Info;

namespace Framework.Project.Common
{
    public class CGridEventArgs<TGrid, TContainer> : EventArgs
    {
        private TGrid FGrid = default(TGrid);
        private TContainer FContainer = default(TContainer);

        public CGridEventArgs(TGrid Grid, TContainer Container)
        {
            FGrid = Grid;
            FContainer = Container;
        }

        public TGrid Grid 
        { 
            get { return FGrid; } 
        }

        public TContainer Container 
        {
            get { return FContainer; } 
        }
    }

    public class CPartFormGridEventArgs<TGrid, TContainer> : CGridEventArgs<TGrid, TContainer>
    {
        private CPartFormTableControlInfo FControlInfo = null;

        /// <summary>
        /// Passes grid and container to the base constructor, then keeps the control info.
        /// </summary>
        public CPartFormGridEventArgs(CPartFormTableControlInfo ControlInfo, TGrid Grid, TContainer Container)
            :base(Grid, Container)
        {
            FControlInfo = ControlInfo;
        }

        public CPartFormTableControlInfo ControlInfo
        {
            get { return FControlInfo; }
        }
    }
}
