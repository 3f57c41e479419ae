/*
 * Named list of parameter groups that can be copied for a parameter, each entry replaced by the
 * result of its own Copy call.
 */
using Framework.Utils;
using Framework.Globalization;

namespace Framework.Project.Info
{
	public class CParameterGroupInfoList : CNamedObjectList<CParameterGroupInfo>
	{
		#region Copy
		public CParameterGroupInfoList Copy(CParameterInfo ParameterInfo)
		{
			return CopyTo(ParameterInfo, new CParameterGroupInfoList());
		}

		/// <summary>
		/// Clears the target first, so its old entries are dropped, and returns that same target
		/// instance.
		/// </summary>
		public CParameterGroupInfoList CopyTo(CParameterInfo ParameterInfo, CParameterGroupInfoList Value)
		{
			Value.Clear();

			foreach (CParameterGroupInfo vItem in this)
				Value.Add(vItem.Copy(ParameterInfo));

			return Value;
		}
		#endregion
	}
}
