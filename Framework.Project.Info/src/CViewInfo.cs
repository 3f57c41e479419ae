/*
 * Describes a database view: the database it belongs to and its command text, on top of the shared
 * view behaviour of CBaseViewInfo.
 */
namespace Framework.Project.Info
{
    public class CViewInfo : CBaseViewInfo, IDatabaseObject, ICommandObject, INamedObject
    {
        protected CDatabaseInfo FDatabaseInfo = null;
        protected string FCommand = "";

        public CViewInfo()
        {
        }
        
        public CViewInfo(CProjectInfo ProjectInfo) : base(ProjectInfo)
        {
        }

        public CDatabaseInfo DatabaseInfo
        {
            get { return FDatabaseInfo; }
            set { FDatabaseInfo = value; }
        }

        public string Command
        {
            get { return FCommand; }
            set { FCommand = value; }
        }

        /// <summary>
        /// Sets a fixed caption prefix and marks the object as a View for both the reportable and
        /// the filterable object types.
        /// </summary>
        public override void Initialize()
        {
            CaptionPrefix = "Görünüm";
            FReportableObjectType = CReportableObjectType.View;
            FFilterableObjectType = CFilterableObjectType.View;
        }
    }
}
