/*
 * Project info states: Default 0, Testing 1, Compiling 2, Designing 3.
 */
namespace Framework.Project.Info {
    public enum CProjectInfoState {
        Default, 
        Testing, 
        Compiling, 
        Designing
    }
}
