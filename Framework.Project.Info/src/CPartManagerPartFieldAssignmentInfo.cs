namespace Framework.Project.Info
{
	//CPartManagerPartFieldAssignmentInfo sınıfı.
	public class CPartManagerPartFieldAssignmentInfo : CFieldAssignmentInfo<CFieldAssignmentInfoList<CPartManagerPartInfo, CPartManagerPartFieldAssignmentInfo>>
	{
		//Yapıcı metot.
		public CPartManagerPartFieldAssignmentInfo()
			: base()
		{
		}

		//Yapıcı metot.
		public CPartManagerPartFieldAssignmentInfo(CFieldAssignmentInfoList<CPartManagerPartInfo, CPartManagerPartFieldAssignmentInfo> ObjectInfo)
			: base(ObjectInfo)
		{
		}
	}
}
