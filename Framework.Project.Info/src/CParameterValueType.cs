/*
 * Parameter value shapes: Single 0, Range 1, List 2.
 */
using System;
namespace Framework.Project.Info {
    public enum CParameterValueType {
        Single = 0, 
        Range = 1, 
        List = 2
    }
}
