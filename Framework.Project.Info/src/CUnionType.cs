/*
 * Union kinds, named like SQL UNION and UNION ALL: Union 0, UnionAll 1.
 */
namespace Framework.Project.Info {
    public enum CUnionType {
        Union, 
        UnionAll
    }
}
