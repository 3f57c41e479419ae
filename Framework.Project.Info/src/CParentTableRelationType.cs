/*
 * Parent table relation kinds: OneToMany 0, OneToOne 1, ManyToOne 2.
 */
namespace Framework.Project.Info {
    public enum CParentTableRelationType {
        OneToMany, OneToOne, ManyToOne
    }
}
