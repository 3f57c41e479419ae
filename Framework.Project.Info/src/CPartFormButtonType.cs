/*
 * Part form button shapes: Button is 0 and Link is 1.
 */
namespace Framework.Project.Info {
    public enum CPartFormButtonType {
        Button, Link
    }
}
