/*
 * Holds static English texts and defaults for CPartPage: messages for missing metadata,
 * confirmation prompts, validation messages, a header height and four ask-first flags. They are
 * public static fields rather than constants, so code can replace them at run time, and the new
 * value then applies to every page.
 */
using Framework.Project.Info;
using System.Web.Security;
using System.Data.SqlTypes;
using Framework.Project.Common;
using Framework.Project.Adapter.Native;
using Framework.Project.Web.Extension;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Framework.Project.Web.Mvc
{
    public partial class CPartPage : CDataEditorPage
    {
        public static string CouldntFindFieldInfoMessage = "Could not find field info ! Please contact support department !";
        public static string CouldntFindActiveRowViewMessage = "Could not find active rowview ! Please contact support department !";
        public static string CouldntFindPartTableInfoMessage = "Could not find part table info ! Please contact support department !";
        public static string CouldntFindPartFormInfoMessage = "Could not find part form info ! Please contact support department !";
        public static string CouldntFindCacheInfoMessage = "Could not find cache info ! Please contact support department !";
        public static string CouldntFindPartInfoMessage = "Could not find part info ! Please contact support department !";
        public static string CouldntFindPartButtonInfoMessage = "Could not find button info ! Please contact support department !";
        public static string CouldntFindObjectRelationInfoMessage = "Could not find object relation info ! Please contact support department !";
        public static string CouldntFindObjectRelationItemInfoMessage = "Could not find object relation item info ! Please contact support department !";

        public static string strWantToCancelChanges = "Do you want to cancel changes ?";
        public static string strAreYouSureDelete = "Are you sure to delete ?";
        public static string strAreYouSureDeleteAll = "Are you sure to delete All ?";
        public static string strAreYouSureRemove = "Are you sure to remove ?";
        public static string strAreYouSureRemoveAll = "Are you sure to remove All ?";
        public static string strProcessCanNotBeDone = "Process Can not be done !";

        /// <summary>
        /// A format string where {0} is filled in; for example, string.Format(UsedByAnotherUser,
        /// "admin") gives "Used By admin".
        /// </summary>
        public static string UsedByAnotherUser = "Used By {0}";
        public static string strChooseItem = "(Please Choose)";
        public static string strRecordIsExist = "You want to define record is exist !";
        public static string strRecordChanged = "Record modified by another user !";
        public static string strOldPasswordAndNewPasswordNotSame = "New Password and Verify Password Not Same !";
        public static string strCannotDeleteLoggedUser = "Cannot Delete Logged User !";
        public static string strCannotDeleteSaUser = "Cannot Delete UserName  \"sysadmin\" !";

        public static int tordazaWnd_HeaderHeight = 16;

        /// <summary>
        /// All four flags start as true.
        /// </summary>
        public static bool DefaultAskDeleteRow = true;
        public static bool DefaultAskDeleteAllRows = true;
        public static bool DefaultAskRemoveRow = true;
        public static bool DefaultAskRemoveAllRows = true;

    }
}
