/*
 * Foreign key rules, named like the SQL referential actions: NoAction 0, Cascade 1, SetNull 2,
 * SetDefault 3.
 */
namespace Framework.Project.Info {
    public enum CForeignKeyRule {
        NoAction,
        Cascade,
        SetNull,
        SetDefault
    }
}
