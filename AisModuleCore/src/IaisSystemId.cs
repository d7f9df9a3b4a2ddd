/*
 * Contract for something that supplies both a string id and a numeric key.
 */
namespace AisModuleCore {
  public interface IaisSystemId {
    string GetId();
    long GetKey();
  }
}
