/*
 * Extends the module contract with a way to report a WCF service interface type.
 */
using System;
using System.ServiceModel;

namespace AisModuleCore {
  public interface IaisServerModule : IaisModule {
    Type getWCFInterface();
  }
}
