/*
 * Holds a stored procedure or command: its text, its procedure type, its execute type, which
 * defaults to non-query, and the database it belongs to. The constructor builds a parameter
 * container linked back to this object and copies the caption prefix into it. The ProjectInfo
 * setter passes the project on to that container. Load and Clear first run the base steps, then
 * load or clear the parameters. Initialize sets the caption prefix and the report and filter
 * object types to the procedure kind.
 */
#region Usings


using Framework.Utils;

#endregion Usings

namespace Framework.Project.Info
{
    #region CProcedureInfo

    public class CProcedureInfo : CDataObjectInfo, IDatabaseObject, ICommandObject, INamedObject, IParameterContainer
    {
        #region Constructors, Destructors, Initializers

            public CProcedureInfo()
                : base()
            {
                // The container exists from construction on, so the ProjectInfo setter and Load
                // can use it without a null check.
                FParameters = new CParameterContainer();
                FParameters.ObjectInfo = this;

                // This copies the prefix as it is at construction time. Later changes to
                // CaptionPrefix reach the parameters only if this method is called again.
                SetParametersPrefixes();
            }

            public CProcedureInfo(CProjectInfo ProjectInfo)
                : this()
            {
                // This runs after the parameterless constructor, so FParameters already exists
                // when the setter passes the project on.
                this.ProjectInfo = ProjectInfo;          
            }

        #endregion Constructors, Destructors, Initializers

        #region Properties

            #region Project

                /// <summary>
                /// The keyword new hides the base property rather than overriding it. Assigning
                /// through a base-typed reference skips this setter, so the parameters do not
                /// receive the project.
                /// </summary>
                new public CProjectInfo ProjectInfo
                {
                    get
                    {
                        return base.ProjectInfo;
                    }
                    set
                    {
                        base.ProjectInfo = value;
                        FParameters.ProjectInfo = value;
                    }
                }

            #endregion Project

            #region FDatabaseInfo

                protected CDatabaseInfo FDatabaseInfo = null;
                public CDatabaseInfo DatabaseInfo
                {
                    get
                    {
                        return FDatabaseInfo;
                    }
                    set
                    {
                        FDatabaseInfo = value;
                    }
                }

            #endregion FDatabaseInfo
 
            #region FCommand

                protected string FCommand = "";
                public string Command
                {
                    get
                    {
                        return FCommand;
                    }
                    set
                    {
                        FCommand = value;
                    }
                }

            #endregion FCommand

            #region FProcedureType

                protected CProcedureType FProcedureType = CProcedureType.Procedure;
                public CProcedureType ProcedureType
                {
                    get
                    {
                        return FProcedureType;
                    }
                    set
                    {
                        FProcedureType = value;
                    }
                }

            #endregion FProcedureType
 
            #region FExecuteType

                protected CCommandExecuteType FExecuteType = CCommandExecuteType.NonQuery;
                public CCommandExecuteType ExecuteType
                {
                    get
                    {
                        return FExecuteType;
                    }
                    set
                    {
                        FExecuteType = value;
                    }
                }

            #endregion FExecuteType

            #region FParameters

                protected CParameterContainer FParameters = null;
                public CParameterContainer Parameters
                {
                    get
                    {
                        return FParameters;
                    }
                }

            #endregion FParameters
       
        #endregion Properties

        #region Methods

            #region Initialize

                public override void Initialize()
                {
                    // These values set the caption prefix shown for procedures and the object type
                    // used for reporting and filtering.
                    CaptionPrefix = "Metod";
                    FReportableObjectType = CReportableObjectType.Procedure;
                    FFilterableObjectType = CFilterableObjectType.Procedure;
                }

            #endregion Initialize

            public void SetParametersPrefixes()
            {
                Parameters.CaptionPrefix = CaptionPrefix;
            }

            #region Load, Clear

                public override void Load()
                {
                    // Base data is loaded before the parameters, and both steps are kept in that
                    // order in Clear.
                    base.Load();

                    Parameters.Load();
                }
                
                public override void Clear()
                {
                    base.Clear();

                    // Empties the parameters through ClearParameters, after the base state has
                    // been cleared.
                    Parameters.ClearParameters();
                }

            #endregion Load, Clear

        #endregion Methods
    }

    #endregion CProcedureInfo
}
