/*
 * Holds one journal record: its type, its message and a local timestamp taken at construction; all
 * three are set only by the constructors, and ToString renders them as a single line.
 */
using System;

namespace AisLog
{
    public class aisClientLoggerItem
    {
        public aisLogItemType itemType { get; protected set; }
        public string message { get; protected set; }
        public DateTime itemTime { get; protected set; }

        public aisClientLoggerItem( aisLogItemType itemType, string message)
        {
            this.itemTime = DateTime.Now;
            this.itemType = itemType;
            this.message = message;
        }
        public aisClientLoggerItem(string message)
        {
            this.itemTime = DateTime.Now;
            this.itemType = aisLogItemType.Info;
            this.message = message;
        }
        /// <summary>
        /// Keeps only the exception's Message, not its stack trace or inner exceptions, and always
        /// marks the record as Error.
        /// </summary>
        public aisClientLoggerItem(Exception ex)
        {
            this.itemTime = DateTime.Now;
            this.itemType = aisLogItemType.Error;
            this.message = ex.Message;
        }

        /// <summary>
        /// Date and time formats follow the current culture.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} {1} [{2}] {3}", this.itemTime.ToShortDateString(), this.itemTime.ToLongTimeString(), this.getSType(), this.message);
        }

        /// <summary>
        /// Success and Unknown fall to the default case, so such items print as "[ ]".
        /// </summary>
        private string getSType()
        {
            switch (itemType)
            {
                case aisLogItemType.Error: return "e";
                case aisLogItemType.Info: return "i";
                case aisLogItemType.Warning: return "w";
                default: return " ";
            }
        }
    }

    
}
