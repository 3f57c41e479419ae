/*
 * Relation checks; the three names and numbers match the first three members of
 * CRecordUpdateControlType.
 */
namespace Framework.Project.Info {
    public enum CRelationControlType {
        NoControl = 0, 
        MustExist = 1, 
        IfFilledMustExist = 2
    }
}
