/*
 * Gzips WCF messages around another encoder. Buffered calls work on whole byte arrays taken from
 * and returned to the BufferManager, and streamed calls chain a GZipStream over the transport
 * stream. The inner encoder always gets its own content type, while the transport sees the gzip
 * type.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.ServiceModel.Channels;

namespace Framework.Net.Wcf.GZipEncoder
{
	/// <summary>
	/// Lets the inner encoder write a message, then gzips the bytes; reading unzips them and lets
	/// the inner encoder read the message.
	/// </summary>
	public class GZipMessageEncoder : MessageEncoder
	{
		public const string GZipContentType = "application/x-gzip";

		private readonly MessageEncoder FInnerEncoder;

		public GZipMessageEncoder(MessageEncoder InnerEncoder)
		{
			FInnerEncoder = InnerEncoder;
		}

		public override string ContentType
		{
			get { return GZipContentType; }
		}

		public override string MediaType
		{
			get { return GZipContentType; }
		}

		public override MessageVersion MessageVersion
		{
			get { return FInnerEncoder.MessageVersion; }
		}

		public override bool IsContentTypeSupported(string contentType)
		{
			// The match is on a prefix and ignores case, so a content type with parameters after
			// the gzip type is still accepted.
			return contentType != null && contentType.StartsWith(GZipContentType, StringComparison.OrdinalIgnoreCase);
		}

		public override Message ReadMessage(ArraySegment<byte> buffer, BufferManager bufferManager, string contentType)
		{
			byte[] Data;
			using (MemoryStream Input = new MemoryStream(buffer.Array, buffer.Offset, buffer.Count))
			using (GZipStream Zip = new GZipStream(Input, CompressionMode.Decompress))
			using (MemoryStream Output = new MemoryStream())
			{
				Zip.CopyTo(Output);
				Data = Output.ToArray();
			}
			// The incoming buffer goes back to the pool once it is unzipped. The inner encoder
			// then reads a pooled buffer, which may be longer than Data, so the segment is given
			// Data.Length explicitly.
			bufferManager.ReturnBuffer(buffer.Array);

			byte[] Buffer = bufferManager.TakeBuffer(Data.Length);
			Array.Copy(Data, Buffer, Data.Length);
			return FInnerEncoder.ReadMessage(new ArraySegment<byte>(Buffer, 0, Data.Length), bufferManager, FInnerEncoder.ContentType);
		}

		public override Message ReadMessage(Stream stream, int maxSizeOfHeaders, string contentType)
		{
			return FInnerEncoder.ReadMessage(new GZipStream(stream, CompressionMode.Decompress, true), maxSizeOfHeaders, FInnerEncoder.ContentType);
		}

		public override ArraySegment<byte> WriteMessage(Message message, int maxMessageSize, BufferManager bufferManager, int messageOffset)
		{
			// The inner message is written at offset 0, and messageOffset applies only to the
			// compressed copy. For example, an offset of 10 with 200 zipped bytes takes a buffer
			// of at least 210 and returns the segment 10..209.
			ArraySegment<byte> Plain = FInnerEncoder.WriteMessage(message, maxMessageSize, bufferManager, 0);
			byte[] Data;
			using (MemoryStream Output = new MemoryStream())
			{
				// The zip stream must be closed before ToArray, because GZipStream writes its last
				// block and footer on close. The true argument keeps Output open for that read.
				using (GZipStream Zip = new GZipStream(Output, CompressionMode.Compress, true))
					Zip.Write(Plain.Array, Plain.Offset, Plain.Count);
				Data = Output.ToArray();
			}
			bufferManager.ReturnBuffer(Plain.Array);

			byte[] Buffer = bufferManager.TakeBuffer(messageOffset + Data.Length);
			Array.Copy(Data, 0, Buffer, messageOffset, Data.Length);
			return new ArraySegment<byte>(Buffer, messageOffset, Data.Length);
		}

		public override void WriteMessage(Message message, Stream stream)
		{
			using (GZipStream Zip = new GZipStream(stream, CompressionMode.Compress, true))
				FInnerEncoder.WriteMessage(message, Zip);
		}
	}
}
