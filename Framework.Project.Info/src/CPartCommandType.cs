/*
 * Part command kinds, with the same names and numbers as CPartChildObjectType.
 */
namespace Framework.Project.Info {
    public enum CPartCommandType {
        Part = 0, 
        RecordList = 1, 
        PartAndRecordList = 2
    }
}
