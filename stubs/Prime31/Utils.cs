// Stand-in for Prime31.Utils: logObject writes a readable dump of an object (lists item by item) to the log.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj) { Debug.Log(describe(obj)); }

		static string describe(object o)
		{
			if (o == null) return "null";
			if (o is string || o.GetType().IsPrimitive) return o.ToString();
			List<string> parts = new List<string>();
			if (o is IEnumerable) {
				foreach (object item in (IEnumerable)o) parts.Add(describe(item));
				return "[" + string.Join(", ", parts) + "]";
			}
			foreach (var p in o.GetType().GetProperties()) parts.Add(p.Name + ": " + describe(p.GetValue(o, null)));
			return o.GetType().Name + " {" + string.Join(", ", parts) + "}";
		}
	}
}
