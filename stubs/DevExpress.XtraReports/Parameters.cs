// Stand-in for the report parameters of DevExpress XtraReports (DevExpress.XtraReports.Parameters), which are not
// served. Only the members the callers use.
using System;
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraReports.Parameters
{
	public class Parameter
	{
		public string Name { get; set; } = "";
		public string Description { get; set; } = "";
		public Type Type { get; set; } = typeof(string);
		public object Value { get; set; }
		public bool Visible { get; set; } = true;
	}

	public class ParameterCollection : IEnumerable
	{
		private readonly List<Parameter> FItems = new List<Parameter>();

		/// <summary>The parameter of that name, or null.</summary>
		public Parameter this[string Name] { get { return FItems.Find(Item => Item.Name == Name); } }

		public void Add(Parameter Parameter) { FItems.Add(Parameter); }

		public IEnumerator GetEnumerator() { return FItems.GetEnumerator(); }
	}
}
