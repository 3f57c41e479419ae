/*
 * Fluent builder for TORDAZAGroupBox: each method writes one setting onto the wrapped component
 * and returns the same builder, so calls can be chained in a view.
 */
using System;
using System.Web.Mvc;
using Telerik.Web.Mvc;
using Telerik.Web.Mvc.UI;
using Telerik.Web.Mvc.Infrastructure;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Cтроитель для группы
    /// </summary>
    public class TORDAZAGroupBoxBuilder : ViewComponentBuilderBase<TORDAZAGroupBox, TORDAZAGroupBoxBuilder>, IHideObjectMembers
    {
        public TORDAZAGroupBoxBuilder(TORDAZAGroupBox component) : base(component) { }

        /// <summary>
        /// Width and height are plain Int32 values stored unchanged; no range is enforced here.
        /// </summary>
        public TORDAZAGroupBoxBuilder width(Int32 value)
        {
            Guard.IsNotNull(value, "width");
            Component.width = value;
            return this;
        }

        public TORDAZAGroupBoxBuilder height(Int32 value)
        {
            Guard.IsNotNull(value, "height");
            Component.height = value;
            return this;
        }

        /// <summary>
        /// Caption has no guard, so a null caption is stored as is.
        /// </summary>
        public TORDAZAGroupBoxBuilder caption(String value)
        {
            Component.caption = value;
            return this;
        }

        public TORDAZAGroupBoxBuilder enable(Boolean value)
        {
            Guard.IsNotNull(value, "enable");
            Component.enable = value;
            return this;
        }
    }
}
