/*
 * Objects that hold a read-only FilterPartInfo of type CPartInfo.
 */
namespace Framework.Project.Info {
    public interface IFilterPartInfoContainer {
        CPartInfo FilterPartInfo { get; }
    }
}
