/*
 * Holds a DataSet for a project adapter container and routes user messages and exceptions. They go
 * to handlers subscribed on this object or, when none are subscribed and the holder is not a
 * proxy, to the static handlers of CProjectAdapterBase. The constructor stores the holder in the
 * DataSet's extended properties, so code that only has the DataSet can find its owner. Prepare
 * attaches the adapter and optional handlers, and subclasses fill the data by overriding
 * LoadRecords, which Refresh calls.
 */
using System.Data;

using Framework.Project.Info;

namespace Framework.Project.Common
{
    public abstract class CDataHolder : CProjectAdapterContainer
    {
        #region Fiels

            protected DataSet FData = null;
            /// <summary>
            /// When true and no local handler is subscribed, messages and exceptions are dropped
            /// instead of being forwarded to CProjectAdapterBase.
            /// </summary>
            protected bool FIsProxy = false;
            /// <summary>
            /// True only while ClearData runs, so code reacting to row or table changes can tell a
            /// bulk clear from ordinary edits.
            /// </summary>
            protected bool FClearingData = false;
        #endregion

        #region Construction

            public CDataHolder()
            {
                FData = new DataSet();

                // Registers the holder under DataHolderPropertyName in the DataSet's extended
                // properties; changing that static name later affects only holders built
                // afterward.
                ExtendedProperties[DataHolderPropertyName] = this;
            }
        #endregion

        #region Properties

            public DataSet Data
            {
                get { return FData; }
            }

            public virtual bool IsProxy
            {
                get { return FIsProxy; }
                set { FIsProxy = value; }
            }

            public bool ClearingData
            {
                get { return FClearingData; }
            }

            public PropertyCollection ExtendedProperties
            {
                get { return Data != null ? Data.ExtendedProperties : null; }
            }
        #endregion

        #region Events

            protected static readonly object ShowMessageEventKey = new object();
            public static string DataHolderPropertyName = "DataHolder";

            #region OnShowMessage

                /// <summary>
                /// Handlers are stored in the inherited EventHandlerList under ShowMessageEventKey,
                /// so all subscribers combine into one delegate.
                /// </summary>
                public virtual event CShowMessageEventHandler OnShowMessage
                {
                    add { Events.AddHandler(ShowMessageEventKey, value); }
                    remove { Events.RemoveHandler(ShowMessageEventKey, value); }
                }

                public CShowMessageEventHandler OnShowMessageEvent
                {
                    get { return Events[ShowMessageEventKey] as CShowMessageEventHandler; }
                }

                protected virtual void CallOnShowMessageEvent(object sender, CShowMessageEventArgs e)
                {
                    // Local subscribers take priority; the static CProjectAdapterBase path is only
                    // a fallback for non-proxy holders.
                    if (OnShowMessageEvent != null)
                        OnShowMessageEvent(sender, e);
                    else if (!IsProxy)
                        CProjectAdapterBase.CallOnShowMessage(sender, e);
                }
            #endregion

            protected static readonly object ExceptionEventKey = new object();

            #region OnException

                public virtual event Framework.Utils.CExceptionEventHandler OnException
                {
                    add { Events.AddHandler(ExceptionEventKey, value); }
                    remove { Events.RemoveHandler(ExceptionEventKey, value); }
                }

                public Framework.Utils.CExceptionEventHandler OnExceptionEvent
                {
                    get { return Events[ExceptionEventKey] as Framework.Utils.CExceptionEventHandler; }
                }

                protected virtual void CallOnExceptionEvent(object sender, Framework.Utils.CExceptionEventArgs e)
                {
                    if (OnExceptionEvent != null)
                    {
                        OnExceptionEvent(sender, e);
                        // Marks the exception handled after local handlers run, whether or not
                        // they set Handled themselves.
                        e.Handled = true;
                    }
                    else if (!IsProxy)
                        CProjectAdapterBase.CallOnException(sender, e);
                }
            #endregion
        #endregion

        #region Methods

            /// <summary>
            /// Empty by default; subclasses load their records into Data here.
            /// </summary>
            public virtual void LoadRecords()
            {
            }

            public virtual void Refresh()
            {
                LoadRecords();
            }
            
            public virtual void ClearData()
            {
                // The flag is reset in finally, so it cannot stay true if Clear throws.
                FClearingData = true;
                try
                {
                    Data.Clear();
                }
                finally 
                {
                    FClearingData = false;
                }
            }

            /// <summary>
            /// Null handlers are skipped; calling Prepare again with the same handler subscribes it
            /// a second time, since EventHandlerList combines delegates.
            /// </summary>
            public void Prepare(CProjectAdapterBase ProjectAdapter, CShowMessageEventHandler OnShowMessage, Framework.Utils.CExceptionEventHandler OnException)
            {
                this.ProjectAdapter = ProjectAdapter;
                if (OnShowMessage != null)
                    this.OnShowMessage += OnShowMessage;

                if (OnException != null)
                    this.OnException += OnException;
            }
        #endregion
    }
}
