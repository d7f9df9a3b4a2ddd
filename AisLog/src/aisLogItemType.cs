using System.ComponentModel;

namespace AisLog
{
    /// <summary>
    /// Типы записей в журнале
    /// </summary>
    public enum aisLogItemType
    {
        /// <summary>
        /// Info is 0, so a default or uninitialised value reads as Info.
        /// </summary>
        [Description("Информационная запись")] Info = 0,
        [Description("Предупреждение")] Warning,
        [Description("Ошибка")] Error,
        [Description("Успех")] Success,
        [Description("[нет данных]")] Unknown
    }
    /// <summary>
    /// Степень детализации записи в журнале
    /// </summary>
    public enum aisLogVerbosity { Minimal = 0, Normal = 1, Verbose = 2 }


}
