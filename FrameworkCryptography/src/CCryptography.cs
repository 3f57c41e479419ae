namespace Framework.Cryptography
{
	public static class CCryptography
	{
		/// <summary>
		/// The hash that turns a password into the key of a symmetric algorithm.
		/// </summary>
		public static CHashAlgorithmType DefaultHashAlgorithmType = CHashAlgorithmType.MD5;
	}
}
