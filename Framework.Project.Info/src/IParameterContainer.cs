/*
 * Objects that expose their parameters as a read-only CParameterContainer.
 */
namespace Framework.Project.Info {
    public interface IParameterContainer {
        CParameterContainer Parameters { get; }
    }
}
