/*
 * Flags enum in which DxCompress_Enabled is zero and DxCompress_Disabled is one.
 */
using System;

namespace Framework.Project.Web.Mvc
{
    [Flags]
    public enum CdxCompressStatusType
    {
        DxCompress_Enabled=0,
        DxCompress_Disabled=1
    }//public enum CdxCompressStatusType
}
