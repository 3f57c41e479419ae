/*
 * Declares two delegates: a parameterless DbTransaction getter and a callback taking any number of
 * objects.
 */
using System.Data.Common;

namespace Framework.Data
{
    public delegate DbTransaction CGetTransactionEventHandler();
    public delegate void CMoveRowEventHandler(params object[] Params);
}
