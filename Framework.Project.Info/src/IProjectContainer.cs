/*
 * Objects that expose a read-only CProjectInfo.
 */
namespace Framework.Project.Info {
    public interface IProjectContainer {
        CProjectInfo ProjectInfo { get; }
    }
}
