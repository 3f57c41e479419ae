/*
 * String forms for an object: a type name prefix plus internal, ordinary and base ToString
 * variants.
 */
namespace Framework.Project.Info {
    public interface IObjectBase  {
        string GetTypeNamePrefix();
        string InternalToString();
        string ToString();
        string BaseToString();
    }
}
