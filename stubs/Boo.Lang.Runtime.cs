// Small working replacement for the Boo runtime services the scripts call: unboxing.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static int UnboxInt32(object value)
		{
			return Convert.ToInt32(value);
		}
	}
}
