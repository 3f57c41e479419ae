/*
 * Records where a field's value comes from: a source kind, which defaults to Expression, and an
 * untyped source object whose meaning depends on that kind.
 */
namespace Framework.Project.Info
{
    public class CFieldSourceInfo
    {
        protected CFieldInfo FFieldInfo = null;
        protected CFieldSourceType FSourceType = CFieldSourceType.Expression;
        protected object FSourceObject = null;

        public CFieldSourceInfo()
        {
        }

        public CFieldSourceInfo(CFieldInfo FieldInfo, CFieldSourceType SourceType, object SourceObject): this()
        {
            this.FieldInfo = FieldInfo;
            this.SourceType = SourceType;
            this.SourceObject = SourceObject;
        }

        public CFieldInfo FieldInfo
        {
            get { return FFieldInfo; }
            set { FFieldInfo = value; }
        }

        public CFieldSourceType SourceType
        {
            get { return FSourceType; }
            set { FSourceType = value; }
        }

        public object SourceObject
        {
            get { return FSourceObject; }
            set { FSourceObject = value; }
        }

        /// <summary>
        /// Joins the enum name and the source object's text, for example "Expression - " followed
        /// by the object. A null SourceObject leaves just "Expression - ".
        /// </summary>
        public override string ToString()
        {
            return SourceType + " - " + SourceObject;
        }
    }
}
