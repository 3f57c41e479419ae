/*
 * Declares CLoadObjectEventHandler, which returns a DataTable for a given project number and
 * object number.
 */
using System.Data;
namespace Framework.Project.Info {
    public delegate DataTable CLoadObjectEventHandler(int ProjectNo, int ObjectNo);
}
