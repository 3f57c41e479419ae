/*
 * Named objects on a part form, ten members numbered from Field 0 to Group 9.
 */
namespace Framework.Project.Info {
    public enum CPartFormNamedObjectType {
        Field, ChildTableField, TableControlField,
        Table, TableControl, ChildForm, Button, StandardButton, TableControlStandardButton,
        Group
    }
}
