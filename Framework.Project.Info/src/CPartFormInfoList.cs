/*
 * Keeps part forms in a named list. Load runs the base list load and then calls Load on every form
 * the list holds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Framework;
using Framework.Data;
using Framework.Utils;

namespace Framework.Project.Info
{
	public class CPartFormInfoList : CNamedObjectList<CPartFormInfo>
	{
		public CPartFormInfoList() { }
		public CPartFormInfoList(IEnumerable<CPartFormInfo> collection)
			: base(collection)
		{
		}

		public CPartFormInfoList(EventHandler OnLoadItems)
			: base(OnLoadItems)
		{
		}

		public CPartFormInfoList(CNoParamDelegate OwnerCallOnLoadItems)
			: base(OwnerCallOnLoadItems)
		{
		}

		public override void Load()
		{
			// Forms are loaded one by one only after the base load has filled the list.
			base.Load();
			foreach (CPartFormInfo FormInfo in this)
				FormInfo.Load();
		}
	}
}
