/*
 * Holds a department's name and numeric id.
 */
namespace ZalraDor.Common.Library {
    public class CZalraDorDepartment 
    {
        public string Name;
        public int Id;
    }
}
