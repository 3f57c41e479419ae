using Framework.Utils;

namespace Framework.Project.Info
{
	//CChildObjectFieldRelationInfo sınıfı.
	public class CChildObjectFieldRelationInfo : CFieldRelationInfo<CFieldRelationInfoList<CChildObjectInfo, CChildObjectFieldRelationInfo>>
	{
		//Yapıcı metot.
		public CChildObjectFieldRelationInfo()
			: base()
		{
		}

		//Yapıcı metot.
		public CChildObjectFieldRelationInfo(CFieldRelationInfoList<CChildObjectInfo, CChildObjectFieldRelationInfo> ObjectInfo)
			: base(ObjectInfo)
		{
		}
	}
}
