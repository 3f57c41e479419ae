/*
 * Index kinds from a plain Index at 0 to VirtualUnique at 4, with PrimaryKey at 3.
 */
using System;
namespace Framework.Project.Info {
    public enum CIndexType {
        Index, 
        UniqueIndex, 
        UniqueConstraint, 
        PrimaryKey, 
        VirtualUnique
    }
}
