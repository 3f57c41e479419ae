/*
 * Compileable objects: combine ProjectInfo, No and Name with AssemblyName, ScriptClass, GetScript
 * and Compile.
 */
using System;
namespace Framework.Project.Info { 
    public interface ICompileableObject : IProjectContainer, INumberedObject, INamedObject {
        String AssemblyName { get; }
        Type ScriptClass { get; }
        String GetScript();
        void Compile();
    }
}
