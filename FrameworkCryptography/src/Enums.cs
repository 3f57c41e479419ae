namespace Framework.Cryptography
{
	/// <summary>
	/// Symmetric algorithms that CCryptor encrypts with.
	/// </summary>
	public enum CSymmetricAlgorithmType
	{
		Rijndael = 0,
		DES = 1
	}

	/// <summary>
	/// Hash algorithms that CHasher computes.
	/// </summary>
	public enum CHashAlgorithmType
	{
		MD5 = 0
	}
}
