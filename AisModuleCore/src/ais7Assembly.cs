using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace IAis7Connect {
  /// <summary>
  /// Finds classes by their base class and attributes in the assemblies loaded in the current AppDomain.
  /// </summary>
  public static class ais7Assembly {
    /// <summary>
    /// Concrete classes deriving from TBase that carry TAttribute and whose TAttribute attributes pass
    /// attributesFilter; typeFilter and assemblies narrow the search, and null for them means no narrowing.
    /// </summary>
    public static Type[] GetTypes<TBase, TAttribute>(Func<TAttribute[], bool> attributesFilter, Func<Type, bool> typeFilter, IEnumerable<Assembly> assemblies) where TAttribute : Attribute =>
      (assemblies ?? AppDomain.CurrentDomain.GetAssemblies())
        .SelectMany(loadedTypes)
        .Where(t => t.IsClass && !t.IsAbstract && t.IsSubclassOf(typeof(TBase)) && (typeFilter == null || typeFilter(t)))
        .Where(t => {
          var attributes = Attribute.GetCustomAttributes(t, typeof(TAttribute)).Cast<TAttribute>().ToArray();
          return attributes.Length > 0 && attributesFilter(attributes);
        })
        .ToArray();

    /// <summary>
    /// An assembly whose types can't all be loaded still gives the types that did load.
    /// </summary>
    private static IEnumerable<Type> loadedTypes(Assembly assembly) {
      try {
        return assembly.GetTypes();
      } catch (ReflectionTypeLoadException ex) {
        return ex.Types.Where(t => t != null);
      }
    }
  }
}
