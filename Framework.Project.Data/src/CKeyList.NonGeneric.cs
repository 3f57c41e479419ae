namespace Framework.Project.Data {
	using System;
	using System.Data.Common;
	using Framework.Project.Info;
	
	/// <summary>
	/// Object key lerini tutmaya yarayan sınıf.\
	/// Bu listeye farklı tipte object key ler eklenebilir.
	/// </summary>
	public class CKeyList : CKeyList<CKey<object>, object> {
		/// <summary>
		/// Key list whose entries carry keys of any type, with no restriction on the key type.
		/// </summary>
		public CKeyList() : base() { }
	}
}
