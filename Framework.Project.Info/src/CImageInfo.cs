/*
 * Pairs an image with the project it belongs to, on top of the shared explanation data; both
 * references are stored and exposed as they are, and the project can be given through the
 * constructor.
 */
namespace Framework.Project.Info
{
    public class CImageInfo : CExplanationedObject, IProjectContainer
    {
        protected CProjectInfo FProjectInfo = null;
        protected System.Drawing.Image FImage = null;

        public CImageInfo() : base() { }

        public CImageInfo(CProjectInfo ProjectInfo) : this() { this.ProjectInfo = ProjectInfo; }

        public CProjectInfo ProjectInfo
        {
            get { return FProjectInfo; }
            set { FProjectInfo = value; }
        }

        public System.Drawing.Image Image
        {
            get { return FImage; }
            set { FImage = value; }
        }
    }
}
