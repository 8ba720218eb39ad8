// Small working replacement for the UnityScript runtime parts the scripts call: the dynamic
// Array and parseInt.
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		private readonly List<object> items = new List<object>();

		public Array()
		{
		}

		public Array(IEnumerable items)
		{
			foreach (object item in items)
			{
				this.items.Add(item);
			}
		}

		public int Count { get { return items.Count; } }

		/// <summary>
		/// Get only in this stub; a UnityScript Array also lets an element be assigned by index.
		/// </summary>
		public object this[int index]
		{
			get { return items[index]; }
		}

		public void Push(params object[] values)
		{
			items.AddRange(values);
		}

		public void push(object value)
		{
			items.Add(value);
		}

		public void Clear()
		{
			items.Clear();
		}

		public void RemoveAt(int index)
		{
			items.RemoveAt(index);
		}

		public void Sort()
		{
			items.Sort(Comparer.Default.Compare);
		}

		public void reverse()
		{
			items.Reverse();
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}

	public static class UnityBuiltins
	{
		public static int parseInt(float value)
		{
			return (int) value;
		}
	}
}
