/*
 * Builds and configures WCF bindings and service hosts from shared default timeouts: a
 * username-secured WSHttpBinding with maximal sizes and quotas, a custom binding rearranged for
 * GZip compression, custom username validation with a machine-store certificate, console logging
 * of host state, and a keep-alive timer. The parameterless overloads read the static timeouts.
 * CreateNotifyTimer reads the timeouts a binding ends up with, so a binding passed through
 * SetCompression off Mono yields a timer due within its session inactivity timeout.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.IdentityModel.Selectors;
using System.ServiceModel.Security;
using System.ServiceModel.Description;
using System.Security.Cryptography.X509Certificates;
using Framework.Net.Wcf.GZipEncoder;
using Framework.Utils;
using System.Threading;

namespace Framework.Net.Wcf
{
	public static class CWcfHelper
	{
		public const string ComputerNameHeaderName = "ComputerName";
		public const string ComputerUserNameHeaderName = "ComputerUserName";
		public const string LocalIPAddressHeaderName = "LocalIPAddress";
		public const string MACAddressHeaderName = "MACAddress";
		public const string CultureHeaderName = "Culture";
		public const string UICultureHeaderName = "UICulture";

		public static TimeSpan SendTimeout = new TimeSpan(0, 20, 0);

		/// <summary>
		/// Static initializers run in textual order, so this copies the 20-minute SendTimeout; as a
		/// TimeSpan value it does not follow later assignments to SendTimeout.
		/// </summary>
		public static TimeSpan ReceiveTimeout = SendTimeout;

		public static TimeSpan InactivityTimeout = SendTimeout;

		public static WSHttpBinding CreateMaxWSHttpBinding(TimeSpan SendTimeout, TimeSpan ReceiveTimeout)
		{
			WSHttpBinding Result = new WSHttpBinding
				{
					MaxReceivedMessageSize = 2147483647L, // i.e. 2Gb
					MaxBufferPoolSize = 2147483647L, // 2Gb
					SendTimeout = SendTimeout,
					ReceiveTimeout = ReceiveTimeout
				};

			Result.Security.Message.ClientCredentialType = MessageCredentialType.UserName;

			System.Xml.XmlDictionaryReaderQuotas.Max.CopyTo(Result.ReaderQuotas);

			return Result;
		}

		public static WSHttpBinding CreateMaxWSHttpBinding()
		{
			return CreateMaxWSHttpBinding(SendTimeout, ReceiveTimeout);
		}

		public static void SetCompression(CustomBinding Binding, TimeSpan InactivityTimeout)
		{
			// Remove returns the text encoder it took out, which the GZip element wraps as its
			// inner encoder.
			Binding.Elements.Add(new GZipMessageEncodingBindingElement(Binding.Elements.Remove<TextMessageEncodingBindingElement>()));
			Binding.Elements.Remove<SecurityBindingElement>();
			// Mono's WCF has no reliable sessions (its element throws NotImplementedException), and its
			// transaction flow element leaves an ambient transaction on the calling thread although this
			// binding flows none: on Mono the binding goes without both.
			if (Type.GetType("Mono.Runtime") == null)
				Binding.Elements.Add(new ReliableSessionBindingElement(true) { InactivityTimeout = InactivityTimeout });
			else
				Binding.Elements.Remove<TransactionFlowBindingElement>();
			// The transport is moved to the end because WCF requires it to be the last element of
			// a custom binding, after the encoder and session elements added above.
			Binding.Elements.Add(Binding.Elements.Remove<TransportBindingElement>());
		}

		public static void SetCompression(CustomBinding Binding)
		{
			SetCompression(Binding, InactivityTimeout);
		}

		public static void SetCustomSecurity(ServiceHost Host, UserNamePasswordValidator CustomValidator, string CertificateName)
		{
			ServiceCredentials CustomCredentials = new ServiceCredentials();
			CustomCredentials.UserNameAuthentication.UserNamePasswordValidationMode = UserNamePasswordValidationMode.Custom;
			CustomCredentials.UserNameAuthentication.CustomUserNamePasswordValidator = CustomValidator;
			CustomCredentials.ServiceCertificate.SetCertificate(StoreLocation.LocalMachine, StoreName.My, X509FindType.FindBySubjectName, CertificateName);
			// Behaviors are keyed by type, so an existing ServiceCredentials must be removed first
			// or Add would throw.
			Host.Description.Behaviors.Remove<ServiceCredentials>();
			Host.Description.Behaviors.Add(CustomCredentials);
		}

		private static void HostStateChangedHandler(object sender, EventArgs e)
		{
			ServiceHost SenderHost = sender as ServiceHost;
			ConsoleColor PrevFColor = Console.ForegroundColor;
			Console.ForegroundColor = ConsoleColor.Cyan;
			Console.WriteLine("{" + SenderHost.Description.Endpoints[0].Address + "}." + SenderHost.State);
			Console.ForegroundColor = PrevFColor;
		}

		public static void NotifyStateChangesToConsole(ServiceHost Host)
		{
			Host.Opening += HostStateChangedHandler;
			Host.Opened += HostStateChangedHandler;
			Host.Closing += HostStateChangedHandler;
			Host.Closed += HostStateChangedHandler;
			Host.Faulted += HostStateChangedHandler;
		}

		public static Timer CreateNotifyTimer(Binding Binding, TimeSpan Interval, CNoParamBoolDelegate Method)
		{
			int TimerDue = (int)Binding.ReceiveTimeout.TotalMilliseconds;

			if (Binding is CustomBinding && (Binding as CustomBinding).Elements.Find<ReliableSessionBindingElement>() != null)
				TimerDue = (int)((Binding as CustomBinding).Elements.Find<ReliableSessionBindingElement>().InactivityTimeout.TotalMilliseconds);

			// Example: a 1,200,000 ms timeout gives 1,080,000 ms; an Interval of 300,000 ms is
			// smaller and wins.
			TimerDue = (int)(TimerDue * 0.9);

			if (Interval.TotalMilliseconds < TimerDue)
				TimerDue = (int)Interval.TotalMilliseconds;

			return CUtils.CreateTimer(TimerDue, Method);
		}

		public static string GetWholeAddress(string Address, int Port, string Extension)
		{
			return "http://" + Address + (Port != 80 ? ":" + Port : "") + "/" + Extension + "/";
		}
	}
}
