/*
 * Contract for starting a wait or progress display, each call returning a disposable handle.
 */
using System;

namespace AisModuleCore {
  public interface IaisShowProgressModule {
    IDisposable StartWait(string fText = null);
    IDisposable Start(string caption, string text, bool canCancel, int maxValue = -1, int delay = 0);
  }
}
