/*
 * Puts the gzip encoder into a WCF binding by wrapping another encoding binding element, and the
 * factory it creates wraps the inner element's factory. Message version and XML reader quotas come
 * from the inner element, so setting the version here changes the wrapped element.
 */
using System;
using System.ServiceModel.Channels;
using System.Xml;

namespace Framework.Net.Wcf.GZipEncoder
{
	/// <summary>
	/// Encoding binding element that gzips the messages written by an inner encoding binding
	/// element (usually the text encoding it replaces in a binding).
	/// </summary>
	public class GZipMessageEncodingBindingElement : MessageEncodingBindingElement
	{
		public MessageEncodingBindingElement InnerMessageEncodingBindingElement;

		public GZipMessageEncodingBindingElement(MessageEncodingBindingElement InnerMessageEncodingBindingElement)
		{
			this.InnerMessageEncodingBindingElement = InnerMessageEncodingBindingElement;
		}

		public override MessageEncoderFactory CreateMessageEncoderFactory()
		{
			return new GZipMessageEncoderFactory(InnerMessageEncodingBindingElement.CreateMessageEncoderFactory());
		}

		public override MessageVersion MessageVersion
		{
			get { return InnerMessageEncodingBindingElement.MessageVersion; }
			set { InnerMessageEncodingBindingElement.MessageVersion = value; }
		}

		public override BindingElement Clone()
		{
			// Clone also clones the inner element, so the copy does not share the original's inner
			// settings.
			return new GZipMessageEncodingBindingElement((MessageEncodingBindingElement)InnerMessageEncodingBindingElement.Clone());
		}

		public override T GetProperty<T>(BindingContext context)
		{
			if (typeof(T) == typeof(XmlDictionaryReaderQuotas))
				return InnerMessageEncodingBindingElement.GetProperty<T>(context);
			return base.GetProperty<T>(context);
		}

		public override IChannelFactory<TChannel> BuildChannelFactory<TChannel>(BindingContext context)
		{
			// Adding this element to the binding parameters lets the transport element further
			// down find it as the message encoding. The channel itself is built by the next
			// element.
			context.BindingParameters.Add(this);
			return context.BuildInnerChannelFactory<TChannel>();
		}

		public override IChannelListener<TChannel> BuildChannelListener<TChannel>(BindingContext context)
		{
			context.BindingParameters.Add(this);
			return context.BuildInnerChannelListener<TChannel>();
		}

		public override bool CanBuildChannelListener<TChannel>(BindingContext context)
		{
			context.BindingParameters.Add(this);
			return context.CanBuildInnerChannelListener<TChannel>();
		}
	}
}
