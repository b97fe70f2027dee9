// Stand-in for UnityScript's dynamic Array (UnityScript.Lang.Array), written for this project from
// its callers in src/: only the members the game's scripts use.
using System;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items;

		// n empty slots, each null.
		public Array(int n) { items = new List<object>(new object[n]); }
		public Array(System.Array values) { items = new List<object>(); foreach (object v in values) items.Add(v); }

		// A cast from a built-in array is a copy of its own.
		public static explicit operator Array(int[] values) { return new Array(values); }

		public object this[int index] { get { return items[index]; } set { items[index] = value; } }
		public int length { get { return items.Count; } }

		public void Sort() { items.Sort(Comparer<object>.Default); }

		// A typed copy; a null becomes the type's default value.
		public System.Array ToBuiltin(Type type)
		{
			System.Array result = System.Array.CreateInstance(type, items.Count);
			for (int i = 0; i < items.Count; i++)
				if (items[i] != null) result.SetValue(Convert.ChangeType(items[i], type), i);
			return result;
		}
	}
}
