/*
 * Objects tied to a settable CDatabaseInfo.
 */
namespace Framework.Project.Info {
    public interface IDatabaseObject {
        CDatabaseInfo DatabaseInfo { get; set; }
    }
}
