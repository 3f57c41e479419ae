/*
 * Abstract base for an item inside a condition, holding links to its owning condition and its
 * parent group. Both links carry XmlIgnore, so XML serialization skips them. Subclasses implement
 * Copy, which takes the new condition and parent so a clone gets both links set.
 */
using Framework.Serialization;
using System.Xml.Serialization;
using Framework.Globalization;
using Framework.Utils;
using System.Security;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace Framework.Project.Info
{
	public abstract class CBaseConditionItemInfo : CNamedObject
	{
		protected CConditionInfo FConditionInfo = null;
		[XmlIgnore]
		public CConditionInfo ConditionInfo
		{
			get { return FConditionInfo; }
			set { FConditionInfo = value; }
		}

		protected CConditionGroupInfo FParent = null;
		[XmlIgnore]
		public CConditionGroupInfo Parent
		{
			get { return FParent; }
			set { FParent = value; }
		}

		protected CBaseConditionItemInfo() : base() {}

		public abstract CBaseConditionItemInfo Copy(CConditionInfo ConditionInfo, CConditionGroupInfo Parent);
	}
}
