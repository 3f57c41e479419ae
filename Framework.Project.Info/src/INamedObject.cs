/*
 * Named objects: a settable Name plus GetUniqueName, which returns a string.
 */
using System;
namespace Framework.Project.Info {
    public interface INamedObject {
        String Name { get; set; }
        String GetUniqueName();
    }
}
