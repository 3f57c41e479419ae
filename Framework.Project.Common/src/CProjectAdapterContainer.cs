/*
 * Base for objects that belong to a project adapter. Each instance owns its own EventHandlerList,
 * in which subclasses store event delegates by key, along with a reference to the adapter and a
 * free Tag object for caller data.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using Framework.Utils;
using Framework.Project.Info;

namespace Framework.Project.Common
{
    public abstract class CProjectAdapterContainer : IProjectAdapterContainer
    {
        #region Private variables

            //Event containers
            protected EventHandlerList FEvents = new EventHandlerList();

            protected CProjectAdapterBase FProjectAdapter = null;
            protected object FTag = null;
        #endregion

        #region Constructs

            protected CProjectAdapterContainer()
            {
            }
        #endregion

        #region Proprties

            public EventHandlerList Events
            {
                get { return FEvents; }
            }

            public CProjectAdapterBase ProjectAdapter
            {
                get { return FProjectAdapter; }
                set { FProjectAdapter = value; }
            }

            /// <summary>
            /// DefaultValue(null) tells designers a null Tag need not be serialized, and
            /// Bindable(true) offers the property for data binding.
            /// </summary>
            [DefaultValue(null), Bindable(true)]
            public virtual object Tag
            {
                get { return FTag; }
                set { FTag = value; }
            }
        #endregion
    }
}
