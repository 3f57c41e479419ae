/*
 * Join kinds with explicit numbers: Inner 0, FullOuter 1, LeftOuter 2, RightOuter 3.
 */
namespace Framework.Project.Info {
    public enum CRelationType {
        Inner = 0, 
        FullOuter = 1, 
        LeftOuter = 2, 
        RightOuter = 3
    }
}
