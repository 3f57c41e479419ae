/*
 * Builds a numbered list of dynamic project wrappers, one for each entry of the assigned Projects
 * list, through the LoadProjects handler that the constructor registers with the base load. Load
 * then loads each created item, and clearing clears each item before the list itself.
 */
namespace Framework.Project.Info
{
    public class CDynamicProjectInfoList : CNumberedObjectList<CDynamicProjectInfo>
    {
        protected CProjectInfoList FProjects = null;

        public CDynamicProjectInfoList()
        {
            OnLoadItems = LoadProjects;
        }

        public CDynamicProjectInfoList(CProjectInfoList Projects) : this()
        {
            this.Projects = Projects;
        }

        public CProjectInfoList Projects
        {
            get { return FProjects; }
            set { FProjects = value; }
        }

        public override void Load()
        {
            base.Load();
            foreach (CDynamicProjectInfo Item in this) Item.Load();
        }

        protected void LoadProjects(object Sender, System.EventArgs e)
        {
            // Without a source list nothing is added and the list stays empty.
            if (Projects == null) return;
            try
            {
                foreach (CProjectInfo ProjectInfo in Projects) Add(new CDynamicProjectInfo(this, ProjectInfo));
            }
            catch (System.Exception Ex)
            {
                // On any failure the items added so far are cleared before the exception is
                // rethrown, so a half-built list is not kept.
                Clear();
                throw Ex;
            }
        }

        protected override void OnClear()
        {
            foreach (CDynamicProjectInfo Item in List) Item.Clear();
            base.OnClear();
        }
    }
}
