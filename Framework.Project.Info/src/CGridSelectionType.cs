/*
 * Grid selection modes with explicit numbers: None 0, Single 1, Multiple 2.
 */
using System;
namespace Framework.Project.Info {
    public enum CGridSelectionType {
        None = 0, 
        Single = 1, 
        Multiple = 2
    }
}
