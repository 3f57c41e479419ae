/*
 * Joins a shared application header, a caller message and an exception's full text into one
 * string, with a blank line after each non-empty part.
 */
using System;

namespace Framework.Exceptions
{
    public static class CExceptionHelper
    {
        #region Public fields
        /// <summary>
        /// Empty by default, so no header appears until it is set.
        /// </summary>
        public static string ApplicationInfo = "";
        #endregion

        #region Public methods

        /// <summary>
        /// Retorna el mensaje de la Excepcion y informacion ampliada de InnerException
        /// </summary>
        public static string GetExceptionMessage(string Message, System.Exception Exc)
        {
            string Result = ApplicationInfo;
            if (!string.IsNullOrEmpty(ApplicationInfo))
                Result += System.Environment.NewLine + System.Environment.NewLine;
            Result += Message;
            if (!string.IsNullOrEmpty(Message))
                Result += System.Environment.NewLine + System.Environment.NewLine;
            // ToString adds the type, message, stack trace and inner exceptions; a null Exc throws
            // here.
            Result += Exc.ToString();

            return Result;
        }
        #endregion
    }
}
