/*
 * Flags enum in which Active and Passive combine; both together equal 3.
 */
using System;

namespace Framework.Project.Web.Mvc
{
    [Flags]
    public enum LanguageIsActive
    {
        Active = 1,
        Passive = 2
    }//public enum LanguageIsActive
}
