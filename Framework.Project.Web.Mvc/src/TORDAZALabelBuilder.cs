/*
 * Configures a TORDAZALabel from view code. The constructor hands the component to the Telerik
 * base builder, which exposes it as Component, and each setter writes straight to it. Caption
 * accepts null without a check, and InputAttributes replaces the component's whole attribute set.
 */
using System;
using System.Collections.Generic;
using Telerik.Web.Mvc;
using Telerik.Web.Mvc.Extensions;
using Telerik.Web.Mvc.Infrastructure;
using Telerik.Web.Mvc.UI;
using System.Web.UI;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Fluent builder for TORDAZALabel. Each method writes one component property and returns this,
    /// so calls can be chained.
    /// </summary>
    public class TORDAZALabelBuilder : ViewComponentBuilderBase<TORDAZALabel, TORDAZALabelBuilder>, IHideObjectMembers
    {
        public TORDAZALabelBuilder(TORDAZALabel component)
            : base(component)
        {
        }

        public TORDAZALabelBuilder width(int value)
        {
            Guard.IsNotNull(value, "width");
            Component.width = value;
            return this;
        }

        public TORDAZALabelBuilder caption(string value)
        {
            Component.caption = value;
            return this;
        }

        public TORDAZALabelBuilder enable(Boolean value)
        {
            Guard.IsNotNull(value, "enable");
            Component.enable = value;
            return this;
        }

        public TORDAZALabelBuilder requiredField(Boolean value)
        {
            Guard.IsNotNull(value, "requiredField");
            Component.requiredField = value;
            return this;
        }

        public TORDAZALabelBuilder warningField(Boolean value)
        {
            Guard.IsNotNull(value, "warningField");
            Component.warningField = value;
            return this;
        }

        /// <summary>
        /// Clears before merging, so the result holds only the given entries. Calling this twice
        /// keeps just the second set rather than combining both.
        /// </summary>
        public TORDAZALabelBuilder InputAttributes(IDictionary<string, object> attributes)
        {
            // Rejects a null dictionary before the component's current attributes are cleared, so
            // a failed call leaves those attributes intact.
            Guard.IsNotNull(attributes, "attributes");

            Component.InputAttributes.Clear();
            Component.InputAttributes.Merge(attributes);
            return this;
        }

    }


}
