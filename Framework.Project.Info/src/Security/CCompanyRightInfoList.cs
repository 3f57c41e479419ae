using System;
using Framework.Utils;

namespace Framework.Project.Info.Security
{
	/// <summary>
	/// Lista praw użytkowników do firm w systemie
	/// </summary>
	public class CCompanyRightInfoList : CAutoLoadList<CCompanyRightInfo>
	{
		#region Constructors
		public CCompanyRightInfoList()
			: base()
		{ }
		public CCompanyRightInfoList(EventHandler OnLoadItems)
			: base(OnLoadItems)
		{ }
		public CCompanyRightInfoList(CNoParamDelegate OwnerCallOnLoadItems)
			: base(OwnerCallOnLoadItems)
		{ }
		#endregion Constructors

		#region Public Methods
		/// <summary>
		/// Zwraca członka listy odwołując się do numeru firmy
		/// </summary>
		public CCompanyRightInfo GetByCompanyNo(int CompanyNo)
		{
			// Linear search; returns the first match, so a duplicate company number is never
			// reached. Each entry's CompanyInfo must not be null.
			foreach (CCompanyRightInfo Company in List)
				if (Company.CompanyInfo.No == CompanyNo)
					return Company;
			return null;
		}
		/// <summary>
		/// Wywołuje odczytanie całej listy firm
		/// </summary>
		public override void Load()
		{
			// Company rights must be loaded first, because each loaded entry then loads its own
			// period rights.
			base.Load();
			// Wywołanie odczytu list okresów
			foreach (CCompanyRightInfo Company in this)
				Company.PeriodRights.Load();
		}
		#endregion Public Methods
	}
}
