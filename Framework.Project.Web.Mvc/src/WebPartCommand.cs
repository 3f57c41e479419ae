/*
 * Command classes for web parts. CWebPartCommandBase makes the inherited two-argument Execute
 * throw, so callers must use CWebPartCommand's abstract Execute, which also takes an object id.
 * Create instantiates the concrete command named by the command info's WebClassInfo and prepares
 * it with the data object and form info. Static members expose the current CHttpApplication and
 * its session, request, response and authentication state.
 */
namespace Framework.Project.Web.Mvc
{
using System.Web;
using System.Web.SessionState;
using Framework.Utils;
using Framework.Data;
using Framework.Data.Sql;
using Framework.Project.Info;
using Framework.Project.Common;
using Framework.Project.Adapter.Native;


public class CWebPartCommandBase : CPartCommandBase<CServerDataObject, string>
{
	#region Constructor
    public CWebPartCommandBase()
        : base()
    {
    }
	#endregion Constructor

	//
	// Public Override Methods
	//
    public override string Execute(object Sender, params object[] Parameters)
    {
        // Every call through this overload throws CProjectException, including the hidden
        // forwarding overload in CWebPartCommand.
        throw new CProjectException("Can not call this method !");
    }
}

/// <summary>
/// Web Project Part Command.
/// </summary>
public abstract class CWebPartCommand : CWebPartCommandBase
{
	//
	// Public Methods
	//
    public abstract string Execute(object Sender, string ObjectID, params object[] Parameters);

	public static CWebPartCommand Create
	(
		CPartCommandInfo CommandInfo
		, CPartFormInfo FormInfo
		, CServerDataObject DataObject
	)
	{
		// The class is resolved from WebClassInfo. If the created object is not a CWebPartCommand,
		// 'as' yields null and the Prepare call below throws.
		CWebPartCommand result = CLibraryHelper.CreateObject(CommandInfo.WebClassInfo, typeof(CWebPartCommand)) as CWebPartCommand;
		result.Prepare(DataObject, CommandInfo, FormInfo);
		return result;
	}

	public static CWebPartCommand Create
	(
		CPartCommandInfo CommandInfo
		, CServerDataObject DataObject
	)
	{
		// Commands created without a form are prepared with null form info.
		return Create(CommandInfo, null, DataObject);
	}

	public static CProjectWebHelper Helper
	{
		get {return CProjectWebHelper.Default;}
	}

	/// <summary>
	/// Return recent HttpApplication.
	/// </summary>
	public static CHttpApplication Application
	{
		get {return CHttpApplication.Current;}
	}

    /// <summary>
    /// Return recent HttpSession.
    /// </summary>
    public static HttpSessionState Session
    {
        // The session, request and response come from CHttpApplication.Current, so they reflect
        // whichever application instance is current when read.
        get { return Application.Session; }
    }

    /// <summary>
    /// Return recent HttpRequest.
    /// </summary>
    public static HttpRequest Request
    {
        get { return Application.Request; }
    }

    /// <summary>
    /// Return recent HttpResponse.
    /// </summary>
    public static HttpResponse Response
    {
        get { return Application.Response; }
    }

	/// <summary>
	/// Return is user authenticated.
	/// </summary>
	public static bool IsAuthenticated
	{
        get { return Application.IsAuthenticated; }
	}

	/// <summary>
	/// Return project adapter.
	/// </summary>
	public new CNativeProjectAdapter ProjectAdapter
	{
		get {return base.ProjectAdapter as CNativeProjectAdapter;}
	}

	public CServerPart Part
	{
		// Returns null unless the data object is a CServerPartTable.
		get {return (DataObject is CServerPartTable) ? (DataObject as CServerPartTable).Part : null;}
	}

	#region Hide Base Methods
	/// <summary>
	/// Kept off IntelliSense. Because the base override throws, calling this always raises
	/// CProjectException.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public new string Execute(object Sender, params object[] Parameters)
	{
		return base.Execute(Sender, Parameters);
	}
	#endregion Hide Base Methods

	//
	// Constructor
	//
	protected CWebPartCommand() : base() {}
}

}
