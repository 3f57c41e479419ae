/*
 * Part child object kinds: Part 0, RecordList 1, PartAndRecordList 2.
 */
namespace Framework.Project.Info {
    public enum CPartChildObjectType {
        Part = 0, 
        RecordList = 1, 
        PartAndRecordList = 2
    }
}
