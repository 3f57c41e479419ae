/*
 * Describes one aggregate over a field: the aggregate function, the field's number and optional
 * field metadata, and whether that function needs a field at all.
 */
namespace Framework.Project.Info
{
    public class CFieldAggregateInfo
    {
        public CFieldAggregateInfo()
        {
        }

        public CFieldAggregateInfo(CAggregateFunction Function, int FieldNo, CFieldInfo FieldInfo)
        {
            this.Function = Function;
            this.FieldNo = FieldNo;
            this.FieldInfo = FieldInfo;
        }

        public CFieldAggregateInfo(CAggregateFunction Function, int FieldNo) : this(Function, FieldNo, null) { }

        /// <summary>
        /// Chains down with FieldNo 0 and FieldInfo null, the same values the field initializers
        /// give, so every constructor leaves the object in a complete state.
        /// </summary>
        public CFieldAggregateInfo(CAggregateFunction Function) : this(Function, 0) { }



        protected CAggregateFunction FFunction = CAggregateFunction.None;
        public CAggregateFunction Function
        {
            get { return FFunction; }
            set { FFunction = value; }
        }

        protected int FFieldNo = 0;
        public int FieldNo
        {
            get { return FFieldNo; }
            set { FFieldNo = value; }
        }

        protected CFieldInfo FFieldInfo = null;
        public CFieldInfo FieldInfo
        {
            get { return FFieldInfo; }
            set { FFieldInfo = value; }
        }



        public bool FieldRequired
        {
            // False only for CountRow, CountBigRow, CheckSumRow and BinaryCheckSumRow; every other
            // function, None included, reports true.
            get { return (Function != CAggregateFunction.CountRow) && (Function != CAggregateFunction.CountBigRow) && (Function != CAggregateFunction.CheckSumRow) && (Function != CAggregateFunction.BinaryCheckSumRow); }
        }
    }
}
