
/*
 * Holds one SQL command: its text, how it runs (NonQuery by default) and a parameter container it
 * owns and keeps tied to itself and its project.
 */
namespace Framework.Project.Info
{
    public class CSqlCommandInfo : CExplanationedObject, ICommandObject, INamedObject, IProjectContainer, IParameterContainer, ILoadableObject
    {
        public CSqlCommandInfo()
        {
            // Created once and never replaced, so Parameters is non-null for the object's life,
            // which the ProjectInfo setter relies on.
            FParameters = new CParameterContainer();
            Parameters.ObjectInfo = this;
            Parameters.CaptionPrefix = "Sql Komutu";
        }

        public CSqlCommandInfo(CProjectInfo ProjectInfo) : this()
        {
            this.ProjectInfo = ProjectInfo;
        }



        protected CProjectInfo FProjectInfo = null;


        public CProjectInfo ProjectInfo
        {
            get { return FProjectInfo; }
            // Also passed to Parameters, keeping the container on the same project as the command.
            set 
            {
                FProjectInfo = value;
                Parameters.ProjectInfo = value;
            }
        }



        protected CCommandExecuteType FExecuteType = CCommandExecuteType.NonQuery;
        public CCommandExecuteType ExecuteType
        {
            get { return FExecuteType; }
            set { FExecuteType = value; }
        }

        protected string FCommand = "";
        public string Command
        {
            get { return FCommand; }
            set { FCommand = value; }
        }

        protected CParameterContainer FParameters = null;
        public CParameterContainer Parameters
        {
            get { return FParameters; }
        }



        public void Load()
        {
            Parameters.Load();
        }

        /// <summary>
        /// Only the parameters are cleared; Command and ExecuteType keep their values.
        /// </summary>
        public void Clear()
        {
            Parameters.ClearParameters();
        }
    }
}
