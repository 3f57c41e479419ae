/*
 * Has the same Active and Passive flag values as LanguageIsActive.
 */
using System;

namespace Framework.Project.Web.Mvc
{
    [Flags]
    public enum LanguageIsUsable
    {
        Active = 1,
        Passive = 2
    }//public enum LanguageIsUsable
}
