/*
 * Ties plugin classes to the module type they extend through an attribute and supplies defaults
 * for plugins: access denied, GetButton throwing until overridden, and no caching by the owning
 * module.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Security.Principal;

namespace AisModuleCore {
  public class aisModulePluginAttribute : Attribute {
    public Type BaseModuleType { get; set; }

    public aisModulePluginAttribute(Type baseModuleType) => BaseModuleType = baseModuleType;
  }

  public abstract class aisModulePlugin {
    public static string BaseModuleClassName(Type pluginType) {
      // Only the first aisModulePluginAttribute is read; a type without one yields an empty
      // string.
      var attr = Attribute.GetCustomAttributes(pluginType, typeof(aisModulePluginAttribute))?.FirstOrDefault() as aisModulePluginAttribute;
      return attr != null ? attr.BaseModuleType.ToString() : "";
    }

    public virtual aisAccess GetAccess(WindowsIdentity userIdentity, int dbSet) => aisAccess.Deny;

    public virtual object GetButton(int buttonId) => throw new NotImplementedException();

    public virtual bool StoreInCollection => false;
  }
}
