/*
 * Links an ordered field, which the base constructor builds from a field and an order type, to the
 * index that owns it; the parameterless constructor leaves IndexInfo null until it is set.
 */
using Framework.Utils;
using Framework.Serialization;
using Framework.Data;

namespace Framework.Project.Info
{
	// CIndexFieldInfo

	public class CIndexFieldInfo: COrderedFieldInfo
	{
		// protected

		protected CIndexInfo FIndexInfo = null;

		// public

		public CIndexFieldInfo()
		{
		}

		public CIndexFieldInfo(CIndexInfo IndexInfo, CFieldInfo FieldInfo, COrderType OrderType)
			: base(FieldInfo, OrderType)
		{
			this.IndexInfo = IndexInfo;
		}

		// IndexInfo

		public CIndexInfo IndexInfo
		{
			get
			{
				return FIndexInfo;
			}
			set
			{
				FIndexInfo = value;
			}
		}
	}
}
