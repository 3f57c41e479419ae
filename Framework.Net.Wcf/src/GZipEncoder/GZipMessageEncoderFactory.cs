using System.ServiceModel.Channels;

namespace Framework.Net.Wcf.GZipEncoder
{
	/// <summary>
	/// Hands out a GZipMessageEncoder around the encoder of the inner factory.
	/// </summary>
	public class GZipMessageEncoderFactory : MessageEncoderFactory
	{
		private readonly MessageEncoder FEncoder;

		public GZipMessageEncoderFactory(MessageEncoderFactory InnerFactory)
		{
			FEncoder = new GZipMessageEncoder(InnerFactory.Encoder);
		}

		public override MessageEncoder Encoder
		{
			get { return FEncoder; }
		}

		public override MessageVersion MessageVersion
		{
			get { return FEncoder.MessageVersion; }
		}
	}
}
