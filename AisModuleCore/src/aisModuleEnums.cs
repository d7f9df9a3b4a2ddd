/*
 * Shared enums and attributes for the module system: module identifiers mapped to type-name
 * strings, button styles, parameter keys, init results, start-order levels, application kinds,
 * list-selection scopes and access levels, plus attributes carrying captions, portal addresses and
 * a long-start marker for classes.
 */
using System;
using System.ComponentModel;

namespace AisModuleCore {
  /// <summary>
  /// Each Description holds a dotted namespace-and-class name string, and Foto and Sxema carry the
  /// identical string; Caption is set only on IssoTable and IssoList.
  /// </summary>
  public enum aisModuleEnum {
    [Description("AisClientModuleIssoView.aisClientModuleIssoView")]
    IssoView,
    [Description("Ais7ClientModuleIssoList.ais7ClientModuleTable")]
    [Caption("Рабочий список")]
    IssoTable,
    [Description("Ais7ClientModuleIssoList.ais7ClientModuleIssoList")]
    [Caption("Список ИССО")]
    IssoList,
    [Description("Ais7ClientModuleFoto.ais7ClientModuleFoto")]
    Foto,
    [Description("Ais7Admin.WCF.ais7AdminClient")]
    AdminClient,
    [Description("Ais7Admin.ais7ClientModuleGetVersion")]
    GetVersion,
    [Description("Ais7Admin.ClientModules.ais7Admin")]
    Admin,
    [Description("Ais7Admin.ServerModules.ais7AdminServer")]
    AdminServer,
    [Description("Ais7Sequrity.ais7ConnectedUsersData")]
    ConnectedUsersData,
    [Description("Ais7Statistics.ais7Sniffer")]
    Sniffer,
    [Description("Ais7ClientModuleGbPsCalculate.ais7ClientModuleGbPsCalculate")]
    GbPsCalculate,
    [Description("Ais7ClientModuleVideo.ais7ClientModuleVideo")]
    Video,
    [Description("Ais7ClientModuleIndor.ais7ClientModuleIndor")]
    Indor,
    [Description("Ais7ClientModuleCheckDataProxy.ais7ClientModuleCheckDataProxy")]
    CheckDataProxy,
    [Description("Ais7ClientModuleIssoEditLock.ais7ClientModuleIssoEditLockSYS")]
    EditLockSYS,
    [Description("Ais7ClientModuleIssoEditLock.ais7ClientModuleIssoEditLock")]
    EditLock,
    [Description("Ais7ClientModulePlaning.ais7ClientModulePlaning")]
    Planning,
    [Description("Ais7ClientModulePassCondition.ais7ClientModulePassCondition")]
    PassCondition,
    [Description("Ais7ClientModuleImportExport.ais7ClientModuleImportExport")]
    ImportExport,
    [Description("AisClientModuleIssoView.SubModules.ais7ClientModuleChangesRequest")]
    ChangesRequest,
    [Description("Ais7ClientModuleCatalogEdit.ais7ClientModuleCatalogEdit")]
    CatalogEdit,
    [Description("AisIssoManagementUI.IssoDocs.aisClientModuleDocManager")]
    DocManager,
    [Description("Ais7ClientModuleQuery.ais7ClientModuleQuery")]
    Query,
    [Description("Ais7ClientModuleQuery.aisHiddenModuleQuery")]
    HiddenQuery,
    [Description("AisClientModuleReportCore.ais7ClientModuleReport")]
    ClientReport,
    [Description("AisDatabaseCore.aisDatabase")]
    Database,
    [Description("Ais7IssoManagement.IssoContracts.ais7IssoContractsClientModule")]
    IssoContracts,
    [Description("Ais7PortalIntegration.aisPortalIntegrationAtClient")]
    PortalIntegration,
    [Description("AisDatabaseCore.WCF.aisDatabaseClient")]
    DatabaseClient,
    [Description("AisClientModuleDocuments.aisClientModuleDocuments")]
    IssoDocs,
    [Description("AisClientModuleGeoInternal.aisClientModuleGeoInternal")]
    GeoIntrenal,
    [Description("AisConfig.IaisConfig")]
    Config,
    [Description("Ais7UserConfig.ais7UserSettingsModule")]
    UserSettings,
    [Description("DGTable.dgTable")]
    DGtable,
    [Description("DGCheckIssoList.dgCheckIssoList")]
    DGcheckIssoList,
    [Description("DGCalcClasses.dgCalcClasses")]
    DGCalcClasses,
    [Description("DGExNotes.dgExNotes")]
    DGExNotes,
    [Description("DGCalcStrength.dgCalcStrength")]
    DGCalcStrength,
    [Description("DGGenerateCP.dgGenerateCP")]
    DGGenerateCP,
    [Description("AisClientModuleNotes.aisClientModuleNotes")]
    IssoNotes,
    [Description("Ais7ClientModuleFoto.ais7ClientModuleFoto")]
    Sxema
  }

  /// <summary>
  /// Eight styles: a small and a big variant for the default look and for each of modes 1 to 3.
  /// </summary>
  public enum aisModuleButtonType {
    [Description("Малая кнопка по умолчанию")]
    Small,
    [Description("Большая кнопка по умолчанию")]
    Big,
    [Description("Малая кнопка режим 1")]
    Mode1Small,
    [Description("Большая кнопка режим 1")]
    Mode1Big,
    [Description("Малая кнопка режим 2")]
    Mode2Small,
    [Description("Большая кнопка режим 2")]
    Mode2Big,
    [Description("Малая кнопка режим 3")]
    Mode3Small,
    [Description("Большая кнопка режим 3")]
    Mode3Big
  }

  /// <summary>
  /// Marker with no members; AttributeUsage limits it to classes.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class)]
  public class aisLongStartAttribute : Attribute { }

  /// <summary>
  /// Has no AttributeUsage, so the defaults apply: any target, one per element; aisModuleEnum uses
  /// it on enum members.
  /// </summary>
  public class CaptionAttribute : Attribute {
    public string Caption { get; }

    public CaptionAttribute(string caption) => Caption = caption;
  }

  public class PortalAddressAttribute : Attribute {
    public string PortalAddress { get; }

    public PortalAddressAttribute(string portalAddress) => PortalAddress = portalAddress;
  }

  /// <summary>
  /// Keys run from 0 (ModuleID) to 10 (ForceStandardIssoView) by declaration order, so inserting a
  /// member shifts every later numeric value.
  /// </summary>
  public enum aisModuleParamKey {
    ModuleID,
    CIsso,
    FotoOrSxema,
    Report,
    ModuleParent,
    RemontPlan,
    Silent,
    IssoRequestType,
    PcExtended,
    IssoListStartOption,
    ForceStandardIssoView
  }

  public enum aisModuleInitResult {
    Success,
    Error,
    NotNeeded
  }

  /// <summary>
  /// aisModule.StartOrder returns Normal (1000) and aisClientModule returns ClientModule (8000);
  /// some neighbouring levels, such as Higher and Higher_II, differ by only 1.
  /// </summary>
  public enum aisStartOrder {
    Critical = 5,
    Critical_I = 10,
    Critical_II = 15,
    Critical_III = 20,
    First = 100,
    Higher = 500,
    Higher_II = 501,
    Normal = 1000,
    Lower = 2000,
    Lower_II = 5000,
    ClientModule = 8000,
    ClientInterfaceModule = 10000,
    Last = 100000
  }

  /// <summary>
  /// The first four members have implicit values 0 to 3 (ServerAisIsso 0, AisIsso 1, ABDM 2,
  /// ServerABDM 3); later ones are explicit, with None at -1 despite being listed after
  /// BackupUtility. ServerAisIsso and ServerABDM share the same Description text.
  /// </summary>
  public enum aisApplicationType {
    /// <summary>
    /// PortalAddress is non-empty only on AisIsso and ABDM; BackupUtility, None and DataGen carry
    /// no PortalAddress at all.
    /// </summary>
    [Description("Серверное приложение АИС ИССО-Н")]
    [PortalAddress("")]
    ServerAisIsso,
    [Description("АИС ИССО-Н")]
    [PortalAddress("https://portal.example")]
    AisIsso,
    [Description("АБДМ")]
    [PortalAddress("https://roads-db.example")]
    ABDM,
    [Description("Серверное приложение АИС ИССО-Н")]
    [PortalAddress("")]
    ServerABDM,
    [Description("Мастер-сервер")]
    [PortalAddress("")]
    MasterServer = 10,
    [Description("Сервер синхронизации")]
    [PortalAddress("")]
    SyncServer = 11,
    [Description("Web приложение")]
    [PortalAddress("")]
    WebPortal = 1000,
    [Description("Утилита резервного копирования")]
    BackupUtility = 2000,
    None = -1,
    [Description("Утилита генерации всяких данных для ИССО")]
    DataGen = 3000,
  }

  /// <summary>
  /// All is 0 and so is also the default value of the type.
  /// </summary>
  public enum aisGetIssoListType {
    [Description("Все сооружения списка")]
    All,
    [Description("Выделенные в таблице")]
    Selected,
    [Description("Текущее")]
    Focused
  }

  /// <summary>
  /// Numbering starts at 1, so default(aisAccess), which is 0, matches no named member;
  /// aisModulePlugin.GetAccess returns Deny unless overridden.
  /// </summary>
  public enum aisAccess {
    [Description("Не заданы")]
    Empty = 1,
    [Description("Отсутствуют")]
    Deny = 2,
    [Description("Чтение")]
    Read = 3,
    [Description("Запись")]
    Write = 4
  }
}
