// Stand-in for the Xceed Compression library (Xceed.Compression namespace): only what CCompression
// calls, written from that caller. Not the vendor's code; DotNetZip's zlib does the work.
using System.IO;

namespace Xceed.Compression
{
	public enum CompressionMethod
	{
		Deflated
	}

	public enum CompressionLevel
	{
		Highest
	}

	/// <summary>
	/// Compresses byte arrays in memory to raw deflate data.
	/// </summary>
	public static class QuickCompression
	{
		public static byte[] Compress(byte[] Data, int OffSet, int Count, CompressionMethod Method, CompressionLevel Level)
		{
			using (MemoryStream Output = new MemoryStream())
			{
				using (Ionic.Zlib.DeflateStream Stream = new Ionic.Zlib.DeflateStream(Output, Ionic.Zlib.CompressionMode.Compress, Ionic.Zlib.CompressionLevel.BestCompression, true))
					Stream.Write(Data, OffSet, Count);
				return Output.ToArray();
			}
		}

		public static byte[] Compress(byte[] Data, CompressionMethod Method, CompressionLevel Level)
		{
			return Compress(Data, 0, Data.Length, Method, Level);
		}

		public static byte[] Compress(byte[] Data)
		{
			return Compress(Data, CompressionMethod.Deflated, CompressionLevel.Highest);
		}

		public static byte[] Decompress(byte[] Data, int OffSet, int Count, CompressionMethod Method)
		{
			using (MemoryStream Output = new MemoryStream())
			{
				using (Ionic.Zlib.DeflateStream Stream = new Ionic.Zlib.DeflateStream(new MemoryStream(Data, OffSet, Count), Ionic.Zlib.CompressionMode.Decompress))
					Stream.CopyTo(Output);
				return Output.ToArray();
			}
		}

		public static byte[] Decompress(byte[] Data, CompressionMethod Method)
		{
			return Decompress(Data, 0, Data.Length, Method);
		}

		public static byte[] Decompress(byte[] Data)
		{
			return Decompress(Data, CompressionMethod.Deflated);
		}
	}
}
