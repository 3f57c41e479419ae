/*
 * Holds keyed entries in a list and finds them by up to four key objects, scanning in list order
 * and returning the first match. Shorter key overloads pad the missing keys with null. GetOrCreate
 * adds a new entry with those keys when nothing matches, and GetValue goes through GetOrCreate, so
 * reading a value can grow the list.
 */
namespace Framework.Project.Data
{
using System;
using Framework;
using Framework.Utils;
	
	public class CKeyList<TKey, TValue> : CList<TKey> where TKey : CKey<TValue>, new()
	{
		
		public CKeyList()
		{
		}
		
		public TKey Get(object Key1, object Key2, object Key3, object Key4)
		{
			foreach (TKey Key in this)
			{
				// A key slot matches when Object.Equals holds or both are the same reference.
				// Because padded slots are null, Get("a") finds an entry keyed ("a", null, null,
				// null) but not one keyed ("a", "b").
				if ((((((Object.Equals(Key.Key1, Key1) || Key.Key1 == Key1)
							&& (Object.Equals(Key.Key2, Key2) || Key.Key2 == Key2))
							&& (Object.Equals(Key.Key3, Key3) || Key.Key3 == Key3))
							&& (Object.Equals(Key.Key4, Key4) || Key.Key4 == Key4))))
				{
					return Key;
				}
			}
			return default(TKey);
		}
		
		public TKey Get(object Key1, object Key2, object Key3)
		{
			return this.Get(Key1, Key2, Key3, null);
		}
		
		public TKey Get(object Key1, object Key2)
		{
			return this.Get(Key1, Key2, null);
		}
		
		public TKey Get(object Key)
		{
			return this.Get(Key, null);
		}
		
		public virtual TKey GetOrCreate(object Key1, object Key2, object Key3, object Key4, out bool IsNew)
		{
			TKey ReturnValue = this.Get(Key1, Key2, Key3, Key4);
			if ((ReturnValue == null))
			{
				IsNew = true;
				// The new entry receives all four keys, null padding included, so a later lookup
				// with the same arguments finds it instead of adding another.
				ReturnValue = new TKey();
				ReturnValue.Key1 = Key1;
				ReturnValue.Key2 = Key2;
				ReturnValue.Key3 = Key3;
				ReturnValue.Key4 = Key4;
				this.Add(ReturnValue);
			}
			else
				IsNew = false;
			return ReturnValue;
		}
		
		public TKey GetOrCreate(object Key1, object Key2, object Key3, object Key4)
		{
			bool IsNew = false;
			return this.GetOrCreate(Key1, Key2, Key3, Key4, out IsNew);
		}
		
		public TKey GetOrCreate(object Key1, object Key2, object Key3)
		{
			return this.GetOrCreate(Key1, Key2, Key3, null);
		}
		
		public TKey GetOrCreate(object Key1, object Key2)
		{
			return this.GetOrCreate(Key1, Key2, null);
		}
		
		public TKey GetOrCreate(object Key)
		{
			return this.GetOrCreate(Key, null);
		}
		
		public TValue GetValue(object Key1, object Key2, object Key3, object Key4)
		{
			return this.GetOrCreate(Key1, Key2, Key3, Key4).Value;
		}
		
		public TValue GetValue(object Key1, object Key2, object Key3)
		{
			return this.GetOrCreate(Key1, Key2, Key3).Value;
		}
		
		public TValue GetValue(object Key1, object Key2)
		{
			return this.GetOrCreate(Key1, Key2).Value;
		}
		
		public TValue GetValue(object Key)
		{
			return this.GetOrCreate(Key).Value;
		}
		
		public TKey GetByValue(TValue Value)
		{
			foreach (TKey Key in this)
			{
				// The first test uses the entry's own Equals; Object.Equals also lets a null Value
				// match a null argument.
				if ((((Key.Value != null)
							&& Key.Value.Equals(Value))
							|| Object.Equals(Key.Value, Value)))
				{
					return Key;
				}
			}
			return default(TKey);
		}
	}
}
