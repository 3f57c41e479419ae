/*
 * Delegate that returns a string for a custom command, given the sender and a
 * CGetCustomCommandValueEventArgs.
 */
namespace Framework.Project.Info {
    public delegate string CGetCustomCommandValueEventHandler(object sender, CGetCustomCommandValueEventArgs e);
}
