/*
 * Enumerates ten authentication outcomes; member order fixes their underlying values, starting at
 * zero.
 */
namespace Framework.Project.Info.Security
{
	public enum CAuthenticationResult
	{
		Successfull,
		UnSuccessfull,
		AccountDisabled,
		AccountExpired,
		PasswordExpired,
		MustChangePassword,
		AuthenticatedBefore,
		ServerNotFound,
		Error,
		WrongPassword,
	}
}
