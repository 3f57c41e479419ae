/*
 * Base for commands that return a result of type T. A caller first binds the command to a project
 * adapter and a command description through Prepare, then runs it through Execute, whose work each
 * subclass supplies.
 */
using Framework.Project.Info;

namespace Framework.Project.Common
{
    public abstract class CCommandBase<T>
    {
        public abstract T Execute(object Sender, params object[] Parameters);

        private CProjectAdapterBase FProjectAdapter = null;
        public CProjectAdapterBase ProjectAdapter
        {
            get
            {
                return FProjectAdapter;
            }
            protected set
            {
                FProjectAdapter = value;
            }
        }

        private CCommandInfo FCommandInfo = null;
        public CCommandInfo CommandInfo
        {
            get
            {
                return FCommandInfo;
            }
            protected set
            {
                FCommandInfo = value;
            }
        }

        public virtual void Prepare(CProjectAdapterBase ProjectAdapter, CCommandInfo CommandInfo)
        {
            this.ProjectAdapter = ProjectAdapter;
            this.CommandInfo = CommandInfo;
        }

        /// <summary>
        /// Passes the command itself as Sender, so the subclass always sees this instance as the
        /// origin of the call.
        /// </summary>
        public T Execute(params object[] Parameters)
        {
            return Execute(this, Parameters);
        }
    }
}
