using System;
using System.Reflection;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Reads a named value from T: its public static property or field of that name, as a
    /// string. An unknown name gives an empty string.
    /// </summary>
    public class CResourceProvider<T>
    {
        public string GetResource(string name)
        {
            const BindingFlags flags = BindingFlags.Public | BindingFlags.Static;
            PropertyInfo property = typeof(T).GetProperty(name, flags);
            if (property != null)
                return Convert.ToString(property.GetValue(null, null));
            FieldInfo field = typeof(T).GetField(name, flags);
            return field != null ? Convert.ToString(field.GetValue(null)) : "";
        }
    }
}
