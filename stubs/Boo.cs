// Stand-in for Boo's runtime (Boo.Lang.Runtime), which scripts converted from UnityScript call.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static int UnboxInt32 (object o)
		{
			return Convert.ToInt32(o);
		}

		/// <summary>Numbers compare by value, whatever their types; other values by Equals.</summary>
		public static bool EqualityOperator (object lhs, object rhs)
		{
			if (lhs is IConvertible && rhs is IConvertible && !(lhs is string) && !(rhs is string))
				return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
			return Equals(lhs, rhs);
		}
	}
}
