/*
 * Marks a character as unclassified, acceptable, or not acceptable.
 */
namespace Framework.Project.Info
{
    public enum CCharacterType
    {
        None = 0,
        Acceptable = 1,
        UnAcceptable = 2
    }
}
