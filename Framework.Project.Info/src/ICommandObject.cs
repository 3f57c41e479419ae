/*
 * Named objects that also carry a settable Command string.
 */
using System;
namespace Framework.Project.Info { 
    public interface ICommandObject : INamedObject {
        String Command { get; set; }
    }
}
