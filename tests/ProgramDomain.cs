using System;
using Xunit;

// Console output is captured by one test, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AisTests {
  /// <summary>
  /// The test host has no entry assembly, so aisLogger.Write to the default log throws there; such a job
  /// runs in an AppDomain started through this Main, as a program's is.
  /// </summary>
  public static class ProgramDomain {
    public static void Main() { }

    /// <summary>
    /// Runs job in a program's AppDomain and returns what it stored as AppDomain data "result".
    /// </summary>
    public static object Run(CrossAppDomainDelegate job) {
      var domain = AppDomain.CreateDomain("program", null, AppDomain.CurrentDomain.SetupInformation);
      try {
        domain.ExecuteAssembly(typeof(ProgramDomain).Assembly.Location);
        domain.DoCallBack(job);
        return domain.GetData("result");
      } finally {
        AppDomain.Unload(domain);
      }
    }
  }
}
