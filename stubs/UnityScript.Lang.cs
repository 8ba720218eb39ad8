// Small working replacement for the UnityScript runtime parts the scripts call: the dynamic
// Array, parseInt and the enumeration helpers of compiled for-in loops.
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

		public object this[int index]
		{
			get { return items[index]; }
			set { items[index] = value; }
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
			return new Enumerator(this);
		}

		/// <summary>
		/// Walks the array by index, so the loop variable can be written back.
		/// </summary>
		internal class Enumerator : IEnumerator
		{
			private readonly Array array;

			private int index = -1;

			internal Enumerator(Array array)
			{
				this.array = array;
			}

			public object Current
			{
				get { return array[index]; }
				set { array[index] = value; }
			}

			public bool MoveNext()
			{
				return ++index < array.Count;
			}

			public void Reset()
			{
				index = -1;
			}
		}
	}

	public static class UnityBuiltins
	{
		public static int parseInt(float value)
		{
			return (int) value;
		}
	}

	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object obj)
		{
			return ((IEnumerable) obj).GetEnumerator();
		}

		/// <summary>
		/// Writes the loop variable back into the array being walked.
		/// </summary>
		public static void Update(IEnumerator e, object newValue)
		{
			Array.Enumerator arrayEnumerator = e as Array.Enumerator;
			if (arrayEnumerator != null)
			{
				arrayEnumerator.Current = newValue;
			}
		}
	}
}
