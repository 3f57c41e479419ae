/*
 * Enumerates nine password-change outcomes; reordering members shifts their underlying integer
 * values.
 */
namespace Framework.Project.Info.Security
{
	public enum CChangePasswordResult
	{
		Successfull,
		UnSuccessfull,
		EmptyPassword,
		SamePassword,
		WrongPassword,
		CanNotChangePassword,
		WrongPasswordLength,
		WeakPassword,
		RepeatedPassword,
	}
}
