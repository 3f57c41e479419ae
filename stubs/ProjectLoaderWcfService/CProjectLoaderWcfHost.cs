// Stand-in for the host of the project loader WCF service (not part of this code): opens the two
// stand-in services with Mono's WCF at the given addresses (127.0.0.1), on the binding the 016 clients
// build (010 CWcfHelper: WSHttpBinding made into a compressed custom binding).
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Framework.Net.Wcf;
using Framework.Project.Info;
using Framework.Project.Info.Loader.Native;

namespace ProjectLoaderWcfService
{
	public class CProjectLoaderWcfHost : IDisposable
	{
		protected ServiceHost FHost;
		protected ServiceHost FDynamicHost;

		public CProjectLoaderWcfHost(string Address, CNativeProjectLoaderConfiguration Configuration,
			string DynamicAddress, CNativeDynamicProjectLoaderConfiguration DynamicConfiguration)
		{
			FHost = Open(new CProjectLoaderWcfService(Configuration), typeof(IProjectLoaderWcf), Address);
			FDynamicHost = Open(new CDynamicProjectLoaderWcfService(DynamicConfiguration), typeof(IDynamicProjectLoaderWcf), DynamicAddress);
		}

		protected static ServiceHost Open(object Service, Type Contract, string Address)
		{
			CustomBinding Binding = new CustomBinding(CWcfHelper.CreateMaxWSHttpBinding());
			CWcfHelper.SetCompression(Binding);
			ServiceHost Host = new ServiceHost(Service);
			Host.AddServiceEndpoint(Contract, Binding, Address);
			Host.Open();
			return Host;
		}

		public void Dispose()
		{
			FHost.Close();
			FDynamicHost.Close();
		}
	}
}
