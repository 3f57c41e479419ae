using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Editor properties whose edit instance is a CRatingControl; ItemCount is the number of stars.
    /// </summary>
    public class CRatingControlProperties : EditProperties
    {
        protected int FItemCount = 5;

        public CRatingControlProperties() : base() { }
        public CRatingControlProperties(IPropertiesOwner owner) : base(owner) { }

        public int ItemCount
        {
            get { return FItemCount; }
            set { FItemCount = value; }
        }

        protected override ASPxEditBase CreateEditInstance()
        {
            return new CRatingControl();
        }
    }
}
