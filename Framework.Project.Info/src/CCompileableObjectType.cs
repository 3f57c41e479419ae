/*
 * Kinds of compileable object: project, table, part and part manager.
 */
namespace Framework.Project.Info
{
    public enum CCompileableObjectType
    {
        Project = 0,
        Table = 1,
        Part = 2,
        PartManager = 3
    }
}
