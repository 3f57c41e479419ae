/*
 * Holds a named value together with a description, an explanation and an optional image. Copy and
 * CopyTo duplicate it field by field. GetByValue picks the first entry of an array whose value
 * matches. GetValueByType hands the name and value to the project helper for conversion.
 */
using System;
using System.Drawing;

namespace Framework.Project.Info
{
	public class CDescribedValue : CObjectBase, INamedObject, IImagedObject
	{
		protected string FName = "";
		/// <summary>
		/// Value starts as a boxed int zero rather than null.
		/// </summary>
		protected object FValue = 0;
		protected string FDescription = "";
		protected string FExplanation = "";
		protected CImageInfo FImageInfo = null;

		public CDescribedValue() { }

		public CDescribedValue(string Name, object Value, string Description, string Explanation, CImageInfo ImageInfo)
			: this()
		{
			this.Name = Name;
			this.Value = Value;
			this.Description = Description;
			this.Explanation = Explanation;
			this.ImageInfo = ImageInfo;
		}

		public CDescribedValue(string Name, object Value, string Description, string Explanation)
			: this(Name, Value, Description, Explanation, null) { }

		public CDescribedValue(string Name, object Value, string Description)
			: this(Name, Value, Description, "") { }

		public string Name
		{
			get { return FName; }
			set { FName = value; }
		}

		public object Value
		{
			get { return FValue; }
			set { FValue = value; }
		}

		public string Description
		{
			get { return FDescription; }
			set { FDescription = value; }
		}

		public string Explanation
		{
			get { return FExplanation; }
			set { FExplanation = value; }
		}

		public CImageInfo ImageInfo
		{
			get { return FImageInfo; }
			set { FImageInfo = value; }
		}

		public Image Image
		{
			// Null when no image info is set, so callers need not check ImageInfo first.
			get { return (ImageInfo != null) ? ImageInfo.Image : null; }
		}

		public override string InternalToString()
		{
			return Name;
		}

		public string GetUniqueName()
		{
			// The hash code is appended so that entries sharing a name get different strings, as
			// far as their hash codes differ.
			return Name + "_" + GetHashCode();
		}

		public object GetValueByType(Type Type)
		{
			return CProjectInfoHelper.GetValueByType(Type, Name, Value);
		}

		public CDescribedValue Copy()
		{
			return CopyTo(new CDescribedValue());
		}

		public CDescribedValue CopyTo(CDescribedValue Value)
		{
			Value.Name = Name;
			Value.Value = this.Value;
			Value.Description = Description;
			Value.Explanation = Explanation;
			// Value and ImageInfo are assigned, not cloned, so the copy shares those objects with
			// the source.
			Value.ImageInfo = ImageInfo;
			return Value;
		}

		public static CDescribedValue GetByValue(CDescribedValue[] Values, object Value)
		{
			foreach (CDescribedValue DescribedValue in Values)
			{
				// Object.Equals also compares the boxed type, so an entry holding (byte)1 does not
				// match a lookup for the int 1.
				if (Object.Equals(DescribedValue.Value, Value))
					return DescribedValue;
			}
			return null;
		}
	}
}
