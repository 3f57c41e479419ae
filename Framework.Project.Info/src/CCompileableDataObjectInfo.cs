/*
 * Holds the compiled script of a data object in FScriptObject: first the assembly bytes set
 * through Assembly, then the Type resolved from them by CScriptHelper.GetScriptClass. Subclasses
 * supply the script text and the compile step. ScriptClass returns the type only while the project
 * collection's state is Default.
 */
using System;
using System.Reflection;

namespace Framework.Project.Info
{
    public abstract class CCompileableDataObjectInfo : CDataObjectInfo, ICompileableObject
    {
        #region Nitelikler

        protected Object FScriptObject = null;
        #endregion

        #region Constructors and Destructor

        protected CCompileableDataObjectInfo()
            : base()
        {
        }
        #endregion

        #region Properties

        public virtual String AssemblyName
        {
            get { return CProjectInfoHelper.GetProjectNamePrefix(this) + this.ToString(); }
        }

        public virtual Byte[] Assembly
        {
            get { return FScriptObject as Byte[]; }
            set { FScriptObject = value; }
        }

        public virtual Type ScriptClass
        {
            get
            {
                // Resolving replaces the stored bytes with the type, so afterwards Assembly
                // returns null and later reads return the cached type without resolving again.
                if (Assembly != null)
                    FScriptObject = CScriptHelper.GetScriptClass(this, Assembly);
                if (ProjectInfo.Projects.State == CProjectInfoState.Default)
                    return FScriptObject as Type; else return null;
            }
        }
        #endregion

        #region Methods

        public abstract String GetScript();

        public abstract void Compile();
        #endregion
    }
}
