/*
 * Client-side module that finds plugin types tied to its own runtime type and creates them on
 * request, matching a requested type by base class or implemented interface. Instances go into
 * pluginsStore only when a plugin's StoreInCollection is true, and Terminate disposes and clears
 * that cache before the base shutdown.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AisModuleCore {
  public class aisClientModule : aisModule {
    protected List<object> pluginsStore = new List<object>();

    /// <summary>
    /// Rebuilt on every access; the exact-type comparison means a derived module does not pick up
    /// plugins declared for its base module.
    /// </summary>
    public virtual Type[] PluginTypes => IAis7Connect.ais7Assembly.GetTypes<aisModulePlugin, aisModulePluginAttribute>(a => a.FirstOrDefault()?.BaseModuleType == this.GetType(), null, null);

    public Type GetPluginType<T>() => PluginTypes.FirstOrDefault(i => i.IsSubclassOf(typeof(T)) || i.GetInterfaces().Contains(typeof(T)));
    public IEnumerable<Type> GetPluginTypes<T>() => PluginTypes.Where(i => i.IsSubclassOf(typeof(T)) || i.GetInterfaces().Contains(typeof(T)));

    public T GetPlugin<T>() {
      var plType = GetPluginType<T>();
      if (plType == null)
        return default;
      // A cached instance of the exact type wins; otherwise a new one is made, and a plugin that
      // does not ask to be stored is created afresh on each call.
      object res = pluginsStore.FirstOrDefault(i => i.GetType() == plType);
      if (res != null)
        return (T)res;
      res = Activator.CreateInstance(plType);
      if ((res as aisModulePlugin).StoreInCollection)
        pluginsStore.Add(res);
      return (T)res;
    }

    public IEnumerable<T> GetPlugins<T>() {
      var plugins = this.GetPluginTypes<T>();
      if (plugins == null || plugins.Count() == 0)
        return new List<T>();
      var res = pluginsStore.OfType<T>().ToList();
      foreach (var plType in plugins) {
        // Each matching type is instantiated, but the new object is dropped if an instance of the
        // same type is already in the result.
        var pl = (T)Activator.CreateInstance(plType);
        if (!res.Any(i => i.GetType().Equals(pl.GetType()))) {
          res.Add(pl);
          if ((pl as aisModulePlugin).StoreInCollection)
            pluginsStore.Add(pl);
        }
      }
      return res;
    }
    public bool IsPluginLoaded<T>() => GetPluginType<T>() != null;

    public override void Terminate() {
      foreach (var pl in pluginsStore)
        if (pl is IDisposable)
          (pl as IDisposable).Dispose();
      pluginsStore.Clear();
      base.Terminate();
    }

    public override aisStartOrder StartOrder() => aisStartOrder.ClientModule;
  }
}
