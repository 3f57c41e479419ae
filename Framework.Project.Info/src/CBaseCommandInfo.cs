/*
 * Abstract base for command descriptions. Its constructor creates one client and one web class
 * description, which are exposed read-only. Derived types decide how the owning project is stored
 * through the abstract ProjectInfo property.
 */
using Framework.Utils;

namespace Framework.Project.Info
{
	public abstract class CBaseCommandInfo : CExplanationedObject, IProjectContainer
	{

		#region Private Variable

		protected CClassInfo FClientClassInfo = null;
		protected CClassInfo FWebClassInfo = null;

		#endregion

		#region Constructor & Destructor

		public CBaseCommandInfo()
			: base()
		{
			FClientClassInfo = new CClassInfo();
			FWebClassInfo = new CClassInfo();
		}

		#endregion

		#region Property

		public CClassInfo ClientClassInfo
		{
			get
			{
				return FClientClassInfo;
			}
		}

		public CClassInfo WebClassInfo
		{
			get
			{
				return FWebClassInfo;
			}
		}

		#endregion

		#region Public Method

		public abstract CProjectInfo ProjectInfo { get; set; }

		#endregion

	}
}
