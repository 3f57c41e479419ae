/*
 * Project-specific subtype of SecurityException; every constructor only forwards to the matching
 * base constructor, including the protected one used for serialization.
 */
using System;

namespace Framework.Project.Info
{
public class CProjectSecurityException : System.Security.SecurityException
{
	public CProjectSecurityException() : base() { }
	public CProjectSecurityException(string message) : base(message) { }
	protected CProjectSecurityException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
	public CProjectSecurityException(string message, Exception innerException) : base(message, innerException) { }
}

}
