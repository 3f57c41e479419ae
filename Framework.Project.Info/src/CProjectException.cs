/*
 * Exception type for project-handling errors, derived from ApplicationException and marked
 * serializable, whose four constructors pass their arguments straight to the base.
 */
using System;
using System.Runtime.Serialization;

namespace Framework.Project.Info
{
    /// <summary>
    /// <para>Proje Yönetimi Alanı Kullanıcı Hatası</para>
    /// </summary>
    [Serializable]
    public class CProjectException : ApplicationException
    {
        public CProjectException()
            : base()
        {
        }
        public CProjectException(string message)
            : base(message)
        {
        }
        /// <summary>
        /// Protected constructor used when a serialized instance is restored.
        /// </summary>
        protected CProjectException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        public CProjectException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
