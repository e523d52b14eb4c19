// Stand-in for Java.Interop.TypeManager: the table from Java class names to .NET types that binding assemblies add
// their packages to (each package with the lookup that finds a type in it).
using System;
using System.Collections.Generic;

namespace Java.Interop
{
    public static class TypeManager
    {
        private static readonly Dictionary<string, Converter<string, Type>> Packages = new Dictionary<string, Converter<string, Type>>();

        public static void RegisterPackages(string[] packages, Converter<string, Type>[] lookups)
        {
            lock (Packages)
                for (var i = 0; i < packages.Length && i < lookups.Length; i++)
                    Packages[packages[i]] = lookups[i];
        }

        /// <summary>The .NET type of a Java class, from the package it is in.</summary>
        public static Type GetJavaToManagedType(string javaType)
        {
            var package = javaType == null ? null : javaType.Substring(0, Math.Max(0, javaType.LastIndexOf('/')));
            Converter<string, Type> lookup;
            lock (Packages)
                if (package == null || !Packages.TryGetValue(package, out lookup)) return null;
            return lookup(javaType);
        }

        /// <summary>The .NET type name for a Java class in "java/name:.NET name" mappings (sorted by Java name).</summary>
        public static string LookupTypeMapping(string[] mappings, string javaType)
        {
            var index = Array.BinarySearch(mappings, javaType, new MappingComparer());
            if (index < 0) return null;
            var mapping = mappings[index];
            return mapping.Substring(mapping.IndexOf(':') + 1);
        }

        private sealed class MappingComparer : IComparer<string>
        {
            public int Compare(string mapping, string javaType)
            {
                var colon = mapping.IndexOf(':');
                var name = colon < 0 ? mapping : mapping.Substring(0, colon);
                return string.CompareOrdinal(name, javaType);
            }
        }
    }
}
