namespace Framework.Project.Info.Security
{
	/// <summary>
	/// Informacje o prawach do raportów powiązanych z obiektem danych
	/// </summary>
	public class CDataObjectRelationedReportRightInfo : CAccessibleObjectRightInfo
	{
		#region Constructors
		public CDataObjectRelationedReportRightInfo()
			: base()
		{ }
		#endregion Constructors

		#region Properties
		public CDataObjectRelationedReportInfo ReportInfo
		{
			get
			{
				// Null until assigned.
				return FReportInfo;
			}
			set
			{
				FReportInfo = value;
			}
		}
		protected CDataObjectRelationedReportInfo FReportInfo = null;
		#endregion
	}
}
