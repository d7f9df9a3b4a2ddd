using System.Collections.Generic;
using System.Linq;

namespace AisModuleCore {
  /// <summary>
  /// Module parameters, one value for each key.
  /// </summary>
  public class aisModuleParams : Dictionary<aisModuleParamKey, object> {
    public void AddRange(aisModuleParams mParams) {
      foreach (var p in mParams)
        Add(p.Key, p.Value);
    }

    /// <summary>
    /// Sets or replaces the value of each key that mParams holds; the other keys keep their values.
    /// </summary>
    public void Update(aisModuleParams mParams) {
      foreach (var p in mParams)
        this[p.Key] = p.Value;
    }

    /// <summary>
    /// Equal when both hold the same keys with equal values.
    /// </summary>
    public override bool Equals(object obj) => obj is aisModuleParams mParams && mParams.Count == Count
      && mParams.All(p => TryGetValue(p.Key, out var value) && object.Equals(value, p.Value));
    /// <summary>
    /// Hash stays reference based, as in aisModule.
    /// </summary>
    public override int GetHashCode() => base.GetHashCode();
  }
}
