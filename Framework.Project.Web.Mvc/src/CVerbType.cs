/*
 * Flags enum of HTTP verbs; GET_PUT_POST is the bitwise OR of all three values.
 */
using System;

namespace Framework.Project.Web.Mvc
{
    [Flags]
    public enum CVerbType
    {
        GET = 0,
        PUT = 1,
        POST = 2,
        GET_PUT_POST = GET | PUT | POST
    }//public enum CVerbType
}
