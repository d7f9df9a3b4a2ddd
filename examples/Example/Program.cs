/*
 * Runs a greeting client module through start, a parameter merge, plugin lookup and termination,
 * then writes to an in-memory client log and to the shared log file and prints the file back.
 */
using System;
using System.IO;
using AisLog;
using AisModuleCore;

namespace Example {
  public interface IGreetingPlugin {
    string Greet(string name);
  }

  public class GreetingModule : aisClientModule { }

  [aisModulePlugin(typeof(GreetingModule))]
  public class GreetingPlugin : aisModulePlugin, IGreetingPlugin, IDisposable {
    public override bool StoreInCollection => true;
    public string Greet(string name) => "Hello, " + name;
    public void Dispose() => Console.WriteLine("GreetingPlugin disposed");
  }

  public static class Program {
    public static void Main() {
      var module = new GreetingModule();
      // CIsso goes in as a long, and the expected set below uses 100L too, because object.Equals
      // on a boxed int 100 and a boxed long 100 is false.
      module.Start(new aisModuleParams { { aisModuleParamKey.ModuleID, 1 }, { aisModuleParamKey.CIsso, 100L } });
      module.UpdateParams(new aisModuleParams { { aisModuleParamKey.Silent, true } });
      Console.WriteLine("Module parameters merged: " + module.Equals(new aisModuleParams { { aisModuleParamKey.ModuleID, 1 }, { aisModuleParamKey.CIsso, 100L }, { aisModuleParamKey.Silent, true } }));

      // GreetingPlugin is found through its aisModulePlugin attribute naming GreetingModule; it is
      // stored, so the next call is expected to give the same instance.
      var plugin = module.GetPlugin<IGreetingPlugin>();
      Console.WriteLine("Plugin found: " + plugin.GetType().Name + " says " + plugin.Greet("caller"));
      Console.WriteLine("Same instance on second GetPlugin: " + ReferenceEquals(plugin, module.GetPlugin<IGreetingPlugin>()));
      // Terminate is expected to dispose stored plugins, so the plugin's Dispose message prints
      // here.
      module.Terminate();

      var clientLog = new aisClientLogger();
      clientLog.OnWrite += (sender, item) => Console.WriteLine("OnWrite: " + item);
      clientLog.Write("module started");
      clientLog.Write("slow answer", aisLogItemType.Warning);
      clientLog.ShowInConsole();

      aisLogger.Write(aisLogger.LogFileName, "example run started", aisLogItemType.Info);
      aisLogger.Write(aisLogger.LogFileName, "example run finished", aisLogItemType.Success);
      Console.WriteLine("Read back from " + aisLogger.LogFileName + ":");
      Console.Write(new StreamReader(aisLogger.GetFullLog()).ReadToEnd());
    }
  }
}
