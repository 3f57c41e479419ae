/*
 * Configures a TORDAZATextBox from view code. The Telerik base builder keeps the component passed
 * to the constructor as Component, and each method assigns one property on it. Settings therefore
 * apply in call order, and a repeated call overwrites the earlier value.
 */
using System;
using Telerik.Web.Mvc;
using Telerik.Web.Mvc.Infrastructure;
using Telerik.Web.Mvc.UI;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Fluent builder for TORDAZATextBox. Each method sets one property and returns this for
    /// chaining.
    /// </summary>
    public class TORDAZATextBoxBuilder : ViewComponentBuilderBase<TORDAZATextBox, TORDAZATextBoxBuilder>, IHideObjectMembers
    {
        public TORDAZATextBoxBuilder(TORDAZATextBox component)
            : base(component)
        {
        }

        public TORDAZATextBoxBuilder showTextDeleteButton(bool value)
        {
            Guard.IsNotNull(value, "showTextDeleteButton");
            Component.showTextDeleteButton = value;
            return this;
        }

        public TORDAZATextBoxBuilder height(int value)
        {
            Guard.IsNotNull(value, "height");
            Component.height = value;
            return this;
        }

        public TORDAZATextBoxBuilder width(int value)
        {
            Guard.IsNotNull(value, "width");
            Component.width = value;
            return this;
        }

        /// <summary>
        /// The parameter is named _value because the method itself is named value. A null is stored
        /// as given, with no guard.
        /// </summary>
        public TORDAZATextBoxBuilder value(string _value)
        {
            Component.value = _value;
            return this;
        }

        public TORDAZATextBoxBuilder enable(Boolean value)
        {
            Guard.IsNotNull(value, "enable");
            Component.enable = value;
            return this;
        }

        /// <summary>
        /// Stores the chosen TORDAZATextBoxType. The name passed to the guard is TextBoxType rather
        /// than the parameter name.
        /// </summary>
        public TORDAZATextBoxBuilder type(TORDAZATextBoxType value)
        {
            Guard.IsNotNull(value, "TextBoxType");
            Component.type = value;
            return this;
        }

    }


}
