/*
 * Defines the delegate and event arguments for search events; the arguments carry a condition set
 * once at construction and then only read.
 */
namespace Framework.Project.Data {
	using System;
	using Framework.Project.Info;
	
	/// <summary>
	/// Arama eylemi için oluşturulmuş EventHandler delegeti
	/// </summary>
	public delegate void CSearchEventHandler(object sender, CSearchEventArgs e);

	public class CSearchEventArgs : System.EventArgs {
		protected CConditionInfo FConditionInfo = null;
		
		public CSearchEventArgs(CConditionInfo ConditionInfo) {
			FConditionInfo = ConditionInfo;
		}
		public CConditionInfo ConditionInfo {
			get {
				return FConditionInfo;
			}
		}
	}
}
