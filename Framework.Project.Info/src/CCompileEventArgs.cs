/*
 * Carries a compiled object together with the bytes of its assembly. It does not derive from
 * EventArgs. The constructor sets both values, and after that only subclasses can change them
 * through the protected setters.
 */
using System;
using Framework.Serialization;
using System.Xml.Serialization;
using Framework.Globalization;
using Framework.Utils;
using System.Security;
using System.Reflection;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

#pragma warning disable 1591

namespace Framework.Project.Info
{
	public class CCompileEventArgs
	{
		private ICompileableObject FObject = null;
		public ICompileableObject Object
		{
			get { return FObject; }
			protected set { FObject = value; }
		}

		private byte[] FAssembly = null;
		public byte[] Assembly
		{
			get { return FAssembly; }
			protected set { FAssembly = value; }
		}

		public CCompileEventArgs(ICompileableObject Object, byte[] Assembly)
		{
			this.Object = Object;
			this.Assembly = Assembly;
		}
	}
}
