/*
 * Objects that expose a read-only Caption string.
 */
using System;
namespace Framework.Project.Info {
    public interface ICaptionedObject {
        String Caption { get; }
    }
}
