/*
 * Objects that supply their fields as a CFieldInfoList through GetFields.
 */
namespace Framework.Project.Info {
    public interface IFieldRelatedObject {
        CFieldInfoList GetFields();
    }
}
