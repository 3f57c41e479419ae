/*
 * Ties an access right, through the accessible right base class, to one part manager command.
 */
using Framework;
using Framework.Data;

namespace Framework.Project.Info.Security
{
	public class CPartManagerCommandRightInfo : CAccessibleObjectRightInfo
	{
		protected CPartManagerCommandInfo FCommandInfo = null;

		public CPartManagerCommandRightInfo() { }

		public CPartManagerCommandInfo CommandInfo
		{
			get { return FCommandInfo; }
			set { FCommandInfo = value; }
		}
	}
}
