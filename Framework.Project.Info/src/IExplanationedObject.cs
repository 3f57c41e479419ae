/*
 * Objects that expose a read-only Explanation string.
 */
using System;
namespace Framework.Project.Info {
    public interface IExplanationedObject {
        String Explanation { get; }
    }
}
