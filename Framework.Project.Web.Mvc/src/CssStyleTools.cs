/*
 * Builds CssStyleCollection instances, whose constructors are not public, by finding those
 * constructors through reflection and invoking them. Each lookup runs on first use and is kept in
 * a static field, so later calls reuse it.
 */
using System.Web.UI;
using System.Reflection;

namespace Framework.Project.Web.Mvc
{
    public static class CssStyleTools
    {
        /// <summary>
        /// Looked up once among non-public instance constructors, then cached.
        /// </summary>
        static ConstructorInfo _constructor = null;
        public static ConstructorInfo Constructor
        {
            get
            {
                if (_constructor == null)
                    _constructor = typeof(CssStyleCollection).GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(StateBag) }, null);
                return _constructor;
            }
        }
        /// <summary>
        /// Cache for the parameterless constructor, filled by the first call to Create() rather
        /// than through a property.
        /// </summary>
        static ConstructorInfo _emptyConstructor = null;
        public static CssStyleCollection Create()
        {
            // If no such constructor is found, GetConstructor returns null and the Invoke below
            // throws.
            if (_emptyConstructor == null)
                _emptyConstructor = typeof(CssStyleCollection).GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null, System.Type.EmptyTypes, null);
            return (CssStyleCollection)_emptyConstructor.Invoke(null);
        }
        /// <summary>
        /// The state is passed as the constructor's only argument.
        /// </summary>
        public static CssStyleCollection Create(StateBag state)
        {
            return (CssStyleCollection)Constructor.Invoke(new object[] { state });
        }
    }
}
