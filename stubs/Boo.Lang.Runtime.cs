// Small working replacement for the Boo runtime services the scripts call: string joining,
// unboxing and type coercion.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>
		/// Joins the two as text; null reads as "".
		/// </summary>
		public static string op_Addition(string lhs, string rhs)
		{
			return string.Concat(lhs, rhs);
		}

		public static string op_Addition(string lhs, object rhs)
		{
			return string.Concat(lhs, rhs);
		}

		public static string op_Addition(object lhs, string rhs)
		{
			return string.Concat(lhs, rhs);
		}

		public static int UnboxInt32(object value)
		{
			return Convert.ToInt32(value);
		}

		/// <summary>
		/// Returns the value as it is when it already has the type (or is null), else converted.
		/// </summary>
		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value))
			{
				return value;
			}
			return Convert.ChangeType(value, toType);
		}
	}
}
