/*
 * Checks that aisModule's Start replaces and UpdateParams merges parameters, and that module
 * equality needs the same type and equal parameters. Client module tests bind two plugins to
 * ReportClient by attribute, one stored and one not, and check caching, exact-type lookup,
 * enumeration, disposal on Terminate and default plugin answers.
 */
using System;
using System.Linq;
using AisModuleCore;
using Xunit;

namespace AisTests {
  public class AisModuleTests {
    private class ReportModule : aisModule { }
    private class FotoModule : aisModule { }

    /// <summary>
    /// Reads alternating key and value arguments; an odd count throws at i + 1, and a repeated key
    /// throws in Dictionary.Add.
    /// </summary>
    private static aisModuleParams moduleParams(params object[] keysAndValues) {
      var res = new aisModuleParams();
      for (int i = 0; i < keysAndValues.Length; i += 2)
        res.Add((aisModuleParamKey)keysAndValues[i], keysAndValues[i + 1]);
      return res;
    }

    [Fact]
    public void StartReplacesAllParameters() {
      var module = new ReportModule();
      module.Start(moduleParams(aisModuleParamKey.ModuleID, 7, aisModuleParamKey.CIsso, 100L));

      // The second Start drops ModuleID and CIsso, so only Report remains.
      Assert.True(module.Start(moduleParams(aisModuleParamKey.Report, "summary")));

      Assert.True(module.Equals(moduleParams(aisModuleParamKey.Report, "summary")));
    }

    [Fact]
    public void UpdateParamsMergesIntoCurrentParameters() {
      var module = new ReportModule();
      module.Start(moduleParams(aisModuleParamKey.ModuleID, 7, aisModuleParamKey.CIsso, 100L));

      // CIsso goes from 100 to 200, Silent is added and ModuleID kept; without Silent the counts
      // differ and equality fails.
      module.UpdateParams(moduleParams(aisModuleParamKey.CIsso, 200L, aisModuleParamKey.Silent, true));

      Assert.True(module.Equals(moduleParams(aisModuleParamKey.ModuleID, 7, aisModuleParamKey.CIsso, 200L, aisModuleParamKey.Silent, true)));
      Assert.False(module.Equals(moduleParams(aisModuleParamKey.ModuleID, 7, aisModuleParamKey.CIsso, 200L)));
    }

    [Fact]
    public void ModulesAreEqualWithSameTypeAndEqualParameters() {
      var module = new ReportModule();
      module.Start(moduleParams(aisModuleParamKey.CIsso, 100L));
      var same = new ReportModule();
      same.Start(moduleParams(aisModuleParamKey.CIsso, 100L));
      var otherParams = new ReportModule();
      otherParams.Start(moduleParams(aisModuleParamKey.CIsso, 101L));
      var otherType = new FotoModule();
      otherType.Start(moduleParams(aisModuleParamKey.CIsso, 100L));

      // The object casts pick Equals(object): equal for same type and parameters, unequal on 101L
      // or on FotoModule with the same parameters.
      Assert.True(module.Equals((object)same));
      Assert.False(module.Equals((object)otherParams));
      Assert.False(module.Equals((object)otherType));
    }
  }

  public class ReportClient : aisClientModule { }
  public class DerivedReportClient : ReportClient { }

  public interface IReportExport { }
  public interface IReportView { }

  [aisModulePlugin(typeof(ReportClient))]
  public class StoredReportPlugin : aisModulePlugin, IReportExport, IDisposable {
    /// <summary>
    /// Records the Dispose call that Terminate is expected to make on a stored plugin.
    /// </summary>
    public bool Disposed { get; private set; }
    public override bool StoreInCollection => true;
    public void Dispose() => Disposed = true;
  }

  /// <summary>
  /// Not overriding StoreInCollection, it is expected to be made anew on each GetPlugin.
  /// </summary>
  [aisModulePlugin(typeof(ReportClient))]
  public class FreshReportPlugin : aisModulePlugin, IReportView { }

  public class AisClientModuleTests {
    [Fact]
    public void GetPluginKeepsStoredPluginAndMakesOthersAnew() {
      var client = new ReportClient();

      Assert.Same(client.GetPlugin<IReportExport>(), client.GetPlugin<IReportExport>());
      Assert.NotSame(client.GetPlugin<IReportView>(), client.GetPlugin<IReportView>());
      Assert.Equal(aisStartOrder.ClientModule, client.StartOrder());
    }

    [Fact]
    public void PluginsBoundToBaseModuleAreNotFoundFromDerivedModule() {
      // The attribute binds to ReportClient only, so lookups from a subclass find nothing.
      Assert.True(new ReportClient().IsPluginLoaded<IReportExport>());
      Assert.False(new DerivedReportClient().IsPluginLoaded<IReportExport>());
      Assert.Null(new DerivedReportClient().GetPlugin<IReportExport>());
    }

    [Fact]
    public void GetPluginsGivesEachMatchingPluginOnce() {
      var client = new ReportClient();
      var stored = client.GetPlugin<IReportExport>();

      var plugins = client.GetPlugins<aisModulePlugin>().ToList();

      // Sorting by name makes order irrelevant; the cached stored instance is listed, with no
      // second copy.
      Assert.Equal(new[] { typeof(FreshReportPlugin), typeof(StoredReportPlugin) }, plugins.Select(p => p.GetType()).OrderBy(t => t.Name));
      Assert.Contains((aisModulePlugin)stored, plugins);
    }

    [Fact]
    public void TerminateDisposesStoredPluginsAndClearsTheCache() {
      var client = new ReportClient();
      var stored = (StoredReportPlugin)client.GetPlugin<IReportExport>();

      client.Terminate();

      Assert.True(stored.Disposed);
      // After Terminate the cache is empty, so a new stored instance is made.
      Assert.NotSame(stored, client.GetPlugin<IReportExport>());
    }

    [Fact]
    public void BaseModuleClassNameAndDefaultAccess() {
      // BaseModuleClassName gives the attribute's module type as Type.ToString, or an empty string
      // for a type without the attribute; a plugin's default access is Deny.
      Assert.Equal(typeof(ReportClient).ToString(), aisModulePlugin.BaseModuleClassName(typeof(StoredReportPlugin)));
      Assert.Equal("", aisModulePlugin.BaseModuleClassName(typeof(ReportClient)));
      Assert.Equal(aisAccess.Deny, new FreshReportPlugin().GetAccess(null, 0));
    }
  }

  public class AisModuleEnumTests {
    [Fact]
    public void ApplicationTypeNoneIsNoOtherType() {
      // None differs from ServerABDM and prints by its member name.
      Assert.NotEqual(aisApplicationType.ServerABDM, aisApplicationType.None);
      Assert.Equal("None", aisApplicationType.None.ToString());
    }
  }
}
