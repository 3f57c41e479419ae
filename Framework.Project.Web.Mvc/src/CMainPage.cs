/*
 * Sets up the main page as a fixed part-record list: instead of reading the request URL, ParseUrl
 * takes the project number from the application's adapter configuration and selects part number 10
 * of that project, so this page always shows that one part's record list.
 */
namespace Framework.Project.Web.Mvc
{
using Framework.IO;
using Framework.Web;
using Framework.Web.UI;
using Framework.Project.Info;
using Framework.Project.Adapter.Native;
using System.Web.UI;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;

public class CMainPage : CPartRecordListPage
{
    #region Constructor
    public CMainPage() : base()
    {
    }

    #endregion Constructor

    public override void Dispose()
    {
        base.Dispose();
    }
	/// <summary>
	/// Describle parse url.
	/// </summary>
	protected override void ParseUrl()
	{
		_objectType = CProjectObjectType.Part;
		_newRecord = false;
		// The project number comes from the adapter configuration, so the same project is used
		// whatever the request contains.
		_projectNo = CPageBase.Application.ProjectAdapter.Configuration.ProjectNo;
		_projectInfo = CPageBase.ProjectAdapter.Projects.GetByNo(CPageBase.Application.ProjectAdapter.Configuration.ProjectNo);
		_objectNo = 10;
		// The part can only be looked up after _projectInfo is set, because it is resolved from
		// that project's Parts collection.
		_objectInfo = _projectInfo.Parts.GetByNo(_objectNo);
	}

	/// <summary>
	/// Describle build data object.
	/// </summary>
	protected override void BuildDataObject()
	{
		base.BuildDataObject();
	}
}
}
