/*
 * Objects that have a parameterless Load method.
 */
namespace Framework.Project.Info {
    public interface ILoadableObject {
        void Load();
    }
}
