/*
 * Module entry that adds nothing to CExplanationedObject beyond a parameterless constructor.
 */
using Framework.Utils;
using Framework.Globalization;

namespace Framework.Project.Info
{
	public class CModuleInfo : CExplanationedObject
	{
		#region Конструкторы
		public CModuleInfo()
			: base()
		{
		}
		#endregion Конструкторы
	}
}
