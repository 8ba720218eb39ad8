// Small working replacement for the Boo runtime services the scripts call: unboxing and
// type coercion.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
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
