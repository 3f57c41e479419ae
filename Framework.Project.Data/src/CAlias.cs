namespace Framework.Project.Data {
	/// <summary>
	/// Alias bir tablo ismini temsil eden sınıfır.\
	/// Aynı anda birden fazla tablo alias i tutularak bunlar arasındaki karışıklığı önlemek
	/// için kullanılır.
	/// </summary>
	public class CAlias : CKey<string> {
		/// <summary>
		/// Holds one table alias together with up to four keys that identify which table use it
		/// stands for.
		/// </summary>
		public CAlias() : base() { }
		public CAlias(string Value) : base(Value) { }
		public CAlias(string Value, object Key) : base(Value, Key) { }
		public CAlias(string Value, object Key1, object Key2) : base(Value, Key1, Key2) { }
		public CAlias(string Value, object Key1, object Key2, object Key3) : base(Value, Key1, Key2, Key3) { }
		public CAlias(string Value, object Key1, object Key2, object Key3, object Key4) : base(Value, Key1, Key2, Key3, Key4) { }
	}
}
