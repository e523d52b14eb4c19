/*
 * Registers no package mappings, since both arrays are empty. Lookup maps a Java type name to a
 * .NET Type, or returns null when there is none.
 */
using System;
using System.Linq;
using Java.Interop;

namespace Java.Interop {
	internal class __TypeRegistrations {
		
		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (new string[] {
			}, new System.Converter <string, Type>[] {
			});
		}
		
		private static Type Lookup (string[] mappings, string javaType)
		{
			string type = TypeManager.LookupTypeMapping (mappings, javaType);
			if (type == null)
				return null;
			return Type.GetType (type);
		}
	}
	
}
