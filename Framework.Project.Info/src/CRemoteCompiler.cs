/*
 * Compiles VB.NET, C# or JScript source into an in-memory library and finds methods in script
 * assemblies loaded into the current AppDomain. As a MarshalByRefObject it can be used through a
 * proxy from another AppDomain. Compile results come back without the assembly object, and
 * GetMethod searches loaded assemblies for a type named __Script__.
 */
using System;
using System.CodeDom.Compiler;
using Microsoft.JScript;
using Microsoft.CSharp;
using Microsoft.VisualBasic;
using System.Reflection;
using System.IO;

namespace Framework.Project.Info
{
    public class CRemoteCompiler : MarshalByRefObject
    {
        protected CScriptLanguage FLanguage = CScriptLanguage.VBNet;
        public CScriptLanguage Language
        {
            get { return FLanguage; }
            set { FLanguage = value; }
        }

        protected CompilerParameters FParameters = null;
        /// <summary>
        /// Built on first access and then reused, so OutputAssembly and every compile share one
        /// parameter set.
        /// </summary>
        protected CompilerParameters Parameters
        {
            get
            {
                if (FParameters == null)
                {
                    FParameters = new CompilerParameters();
                    FParameters.CompilerOptions = "/t:library";
                    FParameters.GenerateInMemory = true;
                    
                    FParameters.ReferencedAssemblies.Add("mscorlib.dll");
                    FParameters.ReferencedAssemblies.Add("System.dll");
                    // Only the file name of the running assembly, cut from the end of its CodeBase
                    // URI, is passed, so the compiler must resolve it by that name.
                    FParameters.ReferencedAssemblies.Add(Path.GetFileName(Assembly.GetExecutingAssembly().CodeBase));
                }

                return FParameters;
            }
        }

        protected CodeDomProvider FCompiler = null;
        protected CodeDomProvider Compiler
        {
            get
            {
                // The provider is chosen from Language on first access and then kept, so a later
                // Language change has no effect; a value outside the three cases leaves it null
                // and the next access tries again.
                if (FCompiler == null)
                    switch (Language)
                    {
                        case CScriptLanguage.VBNet:
                            FCompiler = new VBCodeProvider();
                            break;
                        case CScriptLanguage.CSharp:
                            FCompiler = new CSharpCodeProvider();
                            break;
                        case CScriptLanguage.JScript:
                            FCompiler = new JScriptCodeProvider();
                            break;
                    }
                
                return FCompiler;
            }
        }



        public string OutputAssembly
        {
            get { return Parameters.OutputAssembly; }
            set { Parameters.OutputAssembly = value; }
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
            CompilerResults Result = Compiler.CompileAssemblyFromFile(Parameters, FileName);
            // The caller gets errors and output settings but no Assembly reference.
            Result.CompiledAssembly = null;
            return Result;
        }

        public CompilerResults CompileAssemblyFromSource(string Source)
        {
            CompilerResults Result = Compiler.CompileAssemblyFromSource(Parameters, Source);
            Result.CompiledAssembly = null;
            return Result;
        }

        public void LoadAssembly(byte[] Buffer)
        {
            Assembly.Load(Buffer);
        }

        /// <summary>
        /// Takes the first assembly in the current AppDomain whose simple name equals AssemblyName
        /// and returns the public __Script__ method with that name, or null; a missing assembly or
        /// type throws CProjectException.
        /// </summary>
        public MethodInfo GetMethod(string AssemblyName, string MethodName)
        {
            foreach (Assembly Assembly in AppDomain.CurrentDomain.GetAssemblies())
                if (Assembly.GetName().Name == AssemblyName)
                {
                    Type Type = Assembly.GetType("__Script__");
                    if (Type == null)
                        throw new CProjectException("Tip assembly içinde buluanamdı !" + Environment.NewLine + "AssemblyName = " + AssemblyName + Environment.NewLine + "TypeName = __Script__"); 

                    return Type.GetMethod(MethodName);
                }

            throw new CProjectException("Assembly buluanamdı !" + Environment.NewLine + "AssemblyName = " + AssemblyName);
        }

        /// <summary>
        /// False only when __Script__ lacks the method; a missing assembly or type still throws.
        /// </summary>
        public bool IsMethodExists(string AssemblyName, string MethodName)
        {
            return GetMethod(AssemblyName, MethodName) != null;
        }
    }
}
