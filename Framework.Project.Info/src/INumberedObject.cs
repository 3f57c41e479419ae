/*
 * Objects identified by a settable integer No.
 */
using System.ComponentModel;
namespace Framework.Project.Info { 
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public interface INumberedObject {
        int No { get; set; }
    }
}
