/*
 * Describes a status by id, title and kind, with a flag for applying to all departments and a
 * department name.
 */
namespace ZalraDor.Common.Library {
    public class CZalraDorStatus {
        public int Id;
        public string Title;
        public bool ForAllDepartment;
        public string DepartmentName;
        public CZalraDorStatusType StatusType;
    }
}
