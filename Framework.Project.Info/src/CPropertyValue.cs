/*
 * Pairs a property name with a value of any type. The default instance has an empty name and a
 * null value.
 */
using Framework.Data;
using Framework.Serialization;

namespace Framework.Project.Info
{
    public class CPropertyValue
    {
        #region Fields

        public string Name = "";
        public object Value = null;
        
        #endregion

        #region Constructors

        public CPropertyValue()
        {
        }

        public CPropertyValue(string Name, object Value)
        {
            this.Name = Name;
            this.Value = Value;
        }

        #endregion

    }
}
