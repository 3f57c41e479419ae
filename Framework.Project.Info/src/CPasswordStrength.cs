/*
 * Password strength ranks, rising with each member from None 0 to VeryStrong 5.
 */
namespace Framework.Project.Info {
    public enum CPasswordStrength {
        None,
        VeryWeak,
        Weak,
        Medium,
        Strong,
        VeryStrong
    }
}
