/*
 * Contract for loggers: record a typed message, a plain message, or an exception.
 */
namespace AisLog
{
    public interface IaisLogger
    {
        void Write(string message, aisLogItemType itemType);
        void Write(string message);
        void Write(System.Exception ex);
    }
}
