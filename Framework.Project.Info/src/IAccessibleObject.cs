/*
 * Objects that expose a settable boolean Accessible flag.
 */
using System;
namespace Framework.Project.Info {
    public interface IAccessibleObject {
        Boolean Accessible { get; set; }
    }
}
