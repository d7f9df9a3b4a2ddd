using System;
using System.Collections.Generic;
using System.Linq;

namespace AisLog
{
    /// <summary>
    /// Коллекция записей журнала
    /// </summary>
    public class aisClientLogger : List<aisClientLoggerItem>, IaisLogger
    {

        /// <summary>
        /// Создание новго журнала чеерз уже имеющийся список
        /// </summary>
        /// <param name="list"></param>
        public aisClientLogger(List<aisClientLoggerItem> list)
        {
            // The entries themselves are shared with the passed list, not copied; a null list
            // throws here.
            this.AddRange(list);
        }

        /// <summary>
        /// Создание нового журнала
        /// </summary>
        public aisClientLogger() : base() {
        }

        /// <summary>
        /// Добавление записи с указанием типа
        /// </summary>
        /// <param name="message">текст сообщения</param>
        /// <param name="itemType">тип сообщения</param>
        public void Write(string message, aisLogItemType itemType)
        {
            // All three Write overloads funnel through add so that every new entry raises OnWrite.
            add(new aisClientLoggerItem(itemType, message));
        }
        /// <summary>
        /// Добавление записи о типе Info
        /// </summary>
        /// <param name="message"></param>
        public void Write(string message)
        {
            add(new aisClientLoggerItem(message));
        }
        /// <summary>
        /// Добавление записи с типом Exception
        /// </summary>
        /// <param name="ex"></param>
        public void Write(Exception ex)
        {
            add(new aisClientLoggerItem(ex));
        }

        /// <summary>
        /// Добавлени записи в журнал
        /// </summary>
        /// <param name="item"></param>
        private void add(aisClientLoggerItem item)
        {
            // The entry is stored before the event fires, so a handler already sees it in the
            // list.
            this.Add(item);
            // With no subscribers the entry is only stored.
            if (this.OnWrite != null)
                this.OnWrite(this, item);
        }
        /// <summary>
        /// Вывод сообщения в консоль
        /// </summary>
        /// <param name="text">текст сообщения</param>
        /// <param name="color">цвет текста</param>
        private static void ConsoleWrite(string text, ConsoleColor color)
        {
            // The colour is reset to Gray afterwards rather than to the colour that was active
            // before.
            Console.ForegroundColor = color;
            Console.WriteLine(text);
            Console.ForegroundColor = ConsoleColor.Gray;
        }
        /// <summary>
        /// Вывод журнала в консоль
        /// </summary>
        public void ShowInConsole()
        {
            // Success and Unknown entries fall through the switch with an empty header and Gray
            // text.
            foreach (var item in this)
            {
                string header = "";
                ConsoleColor color = ConsoleColor.Gray;

                switch (item.itemType)
                {
                    case aisLogItemType.Error:
                        header = "[e]";
                        color = ConsoleColor.Red;
                        break;
                    case aisLogItemType.Info:
                        header = "[i]";
                        break;
                    case aisLogItemType.Warning:
                        header = "[w]";
                        color = ConsoleColor.Yellow;
                        break;
                }

                string text = string.Format("{0} {1} {2} {3}",
                item.itemTime.ToShortDateString(), item.itemTime.ToLongTimeString(), header, item.message);

                ConsoleWrite(text, color);
            }
        }

        /// <summary>
        /// Raised once per entry added through Write; entries added directly via List methods such
        /// as Add or AddRange do not raise it.
        /// </summary>
        public event LogEventHandler OnWrite;
        /// <summary>
        /// Признак наличия записей об ошибках
        /// </summary>
        public bool HasError
        {
            get
            {
                // Scans the whole list on every read, so the cost grows with the entry count.
                return this.Any(item => item.itemType == aisLogItemType.Error);
            }
        }
        /// <summary>
        /// Признак наличия записей типа "предупреждение"
        /// </summary>
        public bool HasWarning
        {
            get
            {
                return this.Any(item => item.itemType == aisLogItemType.Warning);
            }
        }
    }

    public delegate void LogEventHandler(object sender, aisClientLoggerItem logItem);
}
