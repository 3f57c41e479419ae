using System;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Framework.Net.Wcf;
using Framework.Net.Wcf.GZipEncoder;
using Xunit;

namespace Framework.Base.Tests
{
	[ServiceContract]
	public interface IEchoService
	{
		[OperationContract]
		string Echo(string Value);
	}

	public class CEchoService : IEchoService
	{
		public string Echo(string Value)
		{
			return Value + "!";
		}
	}

	public class WcfGZipTests
	{
		internal static int GetFreePort()
		{
			TcpListener Listener = new TcpListener(IPAddress.Loopback, 0);
			Listener.Start();
			int Port = ((IPEndPoint)Listener.LocalEndpoint).Port;
			Listener.Stop();
			return Port;
		}

		[Fact]
		public void CallOverLoopbackGoesThroughGZipEncoder()
		{
			// Mono's WCF has no reliable session, so the binding takes only the encoder step of
			// CWcfHelper.SetCompression: the gzip encoder wraps the text encoder it replaces.
			CustomBinding Binding = new CustomBinding(new TextMessageEncodingBindingElement(), new HttpTransportBindingElement());
			Binding.Elements.Add(new GZipMessageEncodingBindingElement(Binding.Elements.Remove<TextMessageEncodingBindingElement>()));
			Binding.Elements.Add(Binding.Elements.Remove<TransportBindingElement>());
			Binding.SendTimeout = Binding.ReceiveTimeout = Binding.OpenTimeout = Binding.CloseTimeout = TimeSpan.FromSeconds(20);
			string Address = CWcfHelper.GetWholeAddress("127.0.0.1", GetFreePort(), "echo");

			ServiceHost Host = new ServiceHost(typeof(CEchoService), new Uri(Address));
			Host.AddServiceEndpoint(typeof(IEchoService), Binding, "");
			Host.Open();
			try
			{
				ChannelFactory<IEchoService> Factory = new ChannelFactory<IEchoService>(Binding, new EndpointAddress(Address));
				IEchoService Client = Factory.CreateChannel();
				Assert.Equal("hello!", Client.Echo("hello"));
				((IClientChannel)Client).Close();
				Factory.Close();

				// The same request as plain, uncompressed SOAP is refused by the endpoint.
				WebClient Plain = new WebClient();
				Plain.Headers[HttpRequestHeader.ContentType] = "application/soap+xml; charset=utf-8";
				WebException E = Assert.Throws<WebException>(() => Plain.UploadString(Address, "<s:Envelope xmlns:s=\"http://www.w3.org/2003/05/soap-envelope\"><s:Body/></s:Envelope>"));
				Assert.Equal(HttpStatusCode.UnsupportedMediaType, ((HttpWebResponse)E.Response).StatusCode);
			}
			finally
			{
				Host.Close();
			}
		}
	}
}
