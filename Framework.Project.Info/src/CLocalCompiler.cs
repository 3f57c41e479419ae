/*
 * Wraps a CRemoteCompiler created in a given application domain from the executing assembly. It
 * forwards compiling, identifier checks, assembly loading and method lookups to that instance. The
 * script language is set right after creation, before any compile call can run.
 */
using System;
using System.Reflection;
using System.CodeDom.Compiler;

namespace Framework.Project.Info
{
	public class CLocalCompiler
	{
		protected CRemoteCompiler FCompiler = null;

		public CLocalCompiler(AppDomain Domain, CScriptLanguage Language)
		{
			// CreateInstanceAndUnwrap builds the object inside Domain; the cast throws
			// InvalidCastException if the result is not a CRemoteCompiler.
			FCompiler = (CRemoteCompiler)Domain.CreateInstanceAndUnwrap
				(
					Assembly.GetExecutingAssembly().FullName, typeof(CRemoteCompiler).FullName
				);
			FCompiler.Language = Language;
		}

		protected CRemoteCompiler Compiler
		{
			get { return FCompiler; }
		}

		public string OutputAssembly
		{
			get { return Compiler.OutputAssembly; }
			set { Compiler.OutputAssembly = value; }
		}

		public string FileExtension
		{
			get { return Compiler.FileExtension; }
		}

		public bool IsValidIdentifier(string Value)
		{
			return Compiler.IsValidIdentifier(Value);
		}

		public CompilerResults CompileAssemblyFromFile(string FileName)
		{
			return Compiler.CompileAssemblyFromFile(FileName);
		}

		public CompilerResults CompileAssemblyFromSource(string Source)
		{
			return Compiler.CompileAssemblyFromSource(Source);
		}

		public void LoadAssembly(byte[] Buffer)
		{
			Compiler.LoadAssembly(Buffer);
		}

		public bool IsMethodExists(string AssemblyName, string MethodName)
		{
			return Compiler.IsMethodExists(AssemblyName, MethodName);
		}
	}
}
