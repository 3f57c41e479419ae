/*
 * Record update checks, numbered from NoControl 0 to MustCreateIfNotExist 3.
 */
namespace Framework.Project.Info {
    public enum CRecordUpdateControlType {
        NoControl = 0, 
        MustExist = 1, 
        IfFilledMustExist = 2, 
        MustCreateIfNotExist = 3
    }
}
