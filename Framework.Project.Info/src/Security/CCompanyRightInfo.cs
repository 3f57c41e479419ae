/*
 * Holds access rights for one company: the company, a period accessibility setting that starts at
 * Default, a list of per-period rights and a list of special right values. Both lists are created
 * on first read, so those properties never return null.
 */
using Framework;
using Framework.Data;

namespace Framework.Project.Info.Security
{
	public class CCompanyRightInfo : CAccessibleObjectRightInfo
	{
		protected CCompanyInfo FCompanyInfo = null;
		protected CObjectAccessible FPeriodsAccessible = CObjectAccessible.Default;
		protected CAutoLoadList<CPeriodRightInfo> FPeriodRights = null;
		protected CParameterItemValueList FSpecialRights = null;

		public CCompanyRightInfo() { }

		public CCompanyInfo CompanyInfo
		{
			get { return FCompanyInfo; }
			set { FCompanyInfo = value; }
		}

		public CObjectAccessible PeriodsAccessible
		{
			get { return FPeriodsAccessible; }
			set { FPeriodsAccessible = value; }
		}

		public CAutoLoadList<CPeriodRightInfo> PeriodRights
		{
			get
			{
				if (FPeriodRights == null)
					FPeriodRights = new CAutoLoadList<CPeriodRightInfo>();
				return FPeriodRights;
			}
		}

		public CParameterItemValueList SpecialRights
		{
			get
			{
				if (FSpecialRights == null)
					FSpecialRights = new CParameterItemValueList();
				return FSpecialRights;
			}
		}
	}
}
