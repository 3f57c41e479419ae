// Stand-in for the DevExpress Utils library (DevExpress.Utils namespaces): only the enums and helpers
// that the callers in this tree use, written from those callers. Not the vendor's code.
using System;
using System.ComponentModel;
using System.Globalization;

namespace DevExpress.Utils
{
	/// <summary>Three-state flag: the Default value leaves the choice to the owner.</summary>
	public enum DefaultBoolean { True, False, Default }

	/// <summary>Values in step with Framework.Project.Info.CHorzAlignment (converted by a numeric cast).</summary>
	public enum HorzAlignment { Default, Near, Center, Far }

	/// <summary>Values in step with Framework.Project.Info.CVertAlignment (converted by a numeric cast).</summary>
	public enum VertAlignment { Default, Top, Center, Bottom }

	/// <summary>Values in step with Framework.Project.Info.CWordWrap (converted by a numeric cast).</summary>
	public enum WordWrap { Default, NoWrap, Wrap }
}

namespace DevExpress.Utils.Serializing.Helpers
{
	/// <summary>Turns serialized text back into a value of the given type.</summary>
	public class ObjectConverter
	{
		public static readonly ObjectConverter Instance = new ObjectConverter();

		public object StringToObject(string value, Type type)
		{
			if (type == null) throw new ArgumentNullException("type");
			if (type == typeof(string)) return value;
			if (value == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type.IsEnum) return Enum.Parse(type, value.Replace('|', ','), true);
			TypeConverter converter = TypeDescriptor.GetConverter(type);
			if (converter != null && converter.CanConvertFrom(typeof(string)))
				return converter.ConvertFromInvariantString(value);
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}
	}
}
