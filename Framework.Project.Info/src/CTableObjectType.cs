/*
 * Table child object kinds: Field 0, Index 1, ForeignKey 2, Trigger 3.
 */
using System;
namespace Framework.Project.Info {
    public enum CTableObjectType {
        Field, Index, ForeignKey, Trigger
    }
}
