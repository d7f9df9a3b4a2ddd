/*
 * Declares the module lifecycle contract and a base implementation that keeps its parameters in
 * MParams. Start replaces those parameters wholesale while UpdateParams merges through
 * MParams.Update, and two modules compare equal when their runtime types match and their
 * parameters are equal.
 */
using System.Collections.Generic;

namespace AisModuleCore {
  public interface IaisModule {
    aisModuleInitResult Init();
    void UpdateParams(aisModuleParams mParams);
    bool Start(aisModuleParams mParams);
    void Terminate();
    void SendMessage(int MessageId, object MessageData);
    bool Equals(object obj);
    bool Equals(aisModuleParams mParams);
    bool StoreItInCollection();
    aisStartOrder StartOrder();
  }

  public class aisModule : IaisModule {
    protected aisModuleParams MParams = new aisModuleParams();

    #region IaisModule Members

    /// <summary>
    /// Base modules need no setup and report Success.
    /// </summary>
    public virtual aisModuleInitResult Init() => aisModuleInitResult.Success;

    public virtual void UpdateParams(aisModuleParams mParams) => MParams.Update(mParams);

    public virtual bool Start(aisModuleParams mParams) {
      // Clearing first keeps parameters from an earlier Start from surviving into the new run.
      MParams.Clear();
      MParams.AddRange(mParams);
      return true;
    }

    public virtual void Terminate() {
    }

    public virtual void SendMessage(int MessageId, object MessageData) {
    }

    #endregion IaisModule Members

    #region Object Members

    public override bool Equals(object obj) => obj.GetType() == this.GetType() && (obj as aisModule).MParams.Equals(MParams);
    public virtual bool Equals(aisModuleParams mParams) => MParams.Equals(mParams);
    public override int GetHashCode() => base.GetHashCode();

    #endregion Object Members

    public virtual bool StoreItInCollection() => true;

    public virtual aisStartOrder StartOrder() => aisStartOrder.Normal;
  }
}
