/*
 * Keeps child info objects, each wrapping a CDataObjectInfo, and finds one by a linear scan on
 * that object's reference, name or number, returning null when none matches. Clearing clears each
 * item before the base list empties, and loading loads the base list before each item.
 */
using System;

using Framework.Utils;

namespace Framework.Project.Info
{
	// CChildObjectInfoList
 
	public class CChildObjectInfoList<T>: CNumberedObjectList<T> where T: CChildObjectInfo
	{
		// public

		public CChildObjectInfoList()
			: base()
		{
		}

		public CChildObjectInfoList(EventHandler OnLoadItems)
			: base(OnLoadItems)
		{
		}

		public CChildObjectInfoList(CNoParamDelegate OwnerCallOnLoadItems)
			: base(OwnerCallOnLoadItems)
		{
		}

		// functions

		public T GetByObjectInfo(CDataObjectInfo ObjectInfo)
		{
			foreach (T CommonChildObjectInfo in this)
				if (CommonChildObjectInfo.ObjectInfo == ObjectInfo)
					return CommonChildObjectInfo;
			return default(T);
		}

		public T GetByObjectName(string Name)
		{
			// Names are matched with CUtils.InvariantCompare and items are checked in list order,
			// so with duplicate names the first one wins.
			foreach (T CommonChildObjectInfo in this)
				if (CUtils.InvariantCompare(CommonChildObjectInfo.ObjectInfo.Name, Name))
					return CommonChildObjectInfo;
			return default(T);
		}

		public T GetByObjectNo(int No)
		{
			foreach (T CommonChildObjectInfo in this)
				if (CommonChildObjectInfo.ObjectInfo.No == No)
					return CommonChildObjectInfo;
			return default(T);
		}

		// cleaners

		protected override void OnClear()
		{
			foreach (T ChildObjectInfo in List)
				ChildObjectInfo.Clear();
			base.OnClear();
		}

		// ILoadableObject

		public override void Load()
		{
			base.Load();
			foreach (T ChildObjectInfo in this)
				ChildObjectInfo.Load();
		}
	}
}
