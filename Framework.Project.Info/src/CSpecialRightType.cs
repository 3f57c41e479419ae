/*
 * Special right kinds: User 0, Group 1, Company 2, Period 3, Part 4.
 */
namespace Framework.Project.Info {
    public enum CSpecialRightType {
        User, Group, Company, Period, Part
    }
}
