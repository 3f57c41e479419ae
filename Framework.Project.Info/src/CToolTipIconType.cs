/*
 * Tooltip icon kinds, numbered from Application 0 to None 9; None comes last here, not first.
 */
namespace Framework.Project.Info {
    public enum CToolTipIconType {
        Application,
        Asterics,
        Error,
        Exclamation,
        Hand,
        Information,
        Question,
        Warning,
        WindLogo,
        None,
    }
}
