/*
 * Adds to CCompanyPeriodRightInfo a typed object reference and an accessibility value, which start
 * as default(T) and CObjectAccessible.Default.
 */
namespace Framework.Project.Info.Security
{
	public abstract class CAccessibleCompanyPeriodRightInfo<T> : CCompanyPeriodRightInfo
	{
		protected T FObjectInfo = default(T);
		protected CObjectAccessible FAccessible = CObjectAccessible.Default;

		public T ObjectInfo
		{
			get { return FObjectInfo; }
			set { FObjectInfo = value; }
		}

		public CObjectAccessible Accessible
		{
			get { return FAccessible; }
			set { FAccessible = value; }
		}
	}
}
