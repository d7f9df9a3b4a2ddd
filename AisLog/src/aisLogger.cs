using AisLog;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace AisLog
{
    /// <summary>
    /// Static file logger; every Write also echoes the line to the console in colour.
    /// </summary>
    public static class aisLogger
    {
        /// <summary>
        /// ISO-style week numbers: weeks start on Monday and week 1 is the one holding at least
        /// four days of the new year.
        /// </summary>
        private static int weekNum(DateTime forDate) => System.Globalization.CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(forDate, System.Globalization.CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);

        /// <summary>
        /// Префикс файла журнала
        /// </summary>
        private static string logFilePrefix => "AisLog";
        /// <summary>
        /// Расширение файла журнала
        /// </summary>
        private static string logFileExt => "Log";
        /// <summary>
        /// Наименование файла журнала по умолчанию.
        /// </summary>
        public static string DefaultFileName => FileName(DateTime.Today);
        /// <summary>
        /// Наименование файла журнала за указанный день.
        /// </summary>
        /// <param name="forDate">Дата лога</param>
        /// <returns></returns>
        public static string FileName(DateTime forDate) => $@"{logFilePrefix}_{forDate.Year}_{weekNum(forDate).ToString("00")}.{logFileExt}";

        /// <summary>
        /// Deletes only the 12 weekly files that lie 7 to 18 weeks back for the default of 6; files
        /// older than that window are left in place.
        /// </summary>
        public static void ClearLogFiles(int leaveWeeksCount = 6)
        {
            string ldir = logDirectory;
            for (int k = 1; k <= 12; k++)
            {
                // k + leaveWeeksCount weeks back; with k from 1 the current week and the kept
                // weeks are never touched.
                string fileName = FileName(DateTime.Today.AddDays(-(k + leaveWeeksCount) * 7));
                if (System.IO.File.Exists(System.IO.Path.Combine(ldir, fileName))) System.IO.File.Delete(System.IO.Path.Combine(ldir, fileName));
            }
        }


        /// <summary>
        /// Вывод сообщения в консоль
        /// </summary>
        /// <param name="text">текст сообщения</param>
        /// <param name="color">цвет текста</param>
        private static void ConsoleWrite(string text, ConsoleColor color)
        {
            Console.ForegroundColor = color;
            Console.WriteLine(text);
            Console.ForegroundColor = ConsoleColor.Gray;
        }

        public static string GetDataPath()
        {
            Assembly assembly = Assembly.GetEntryAssembly();

            // Falls back to the calling assembly when there is no entry assembly, as under some
            // hosts.
            FileVersionInfo fileVersion = FileVersionInfo.GetVersionInfo((assembly ?? Assembly.GetCallingAssembly()).Location);

            string appCompany = fileVersion.CompanyName;
            string appName = fileVersion.ProductName;
            string appVersion = fileVersion.FileVersion;

            string localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // Any of the three version fields being null makes Path.Combine throw.
            return Path.Combine(localAppData, appCompany, appName, appVersion);
        }

        /// <summary>
        /// Processes running as the Windows system account log beside this library's file instead of in the
        /// per-user data folder.
        /// </summary>
        private static string logDirectory => new OSInfo().IsWindows() && System.Security.Principal.WindowsIdentity.GetCurrent().IsSystem
            ? System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName)
            : aisLogger.GetDataPath();

        /// <summary>
        /// Очистка файла журнала
        /// </summary>
        /// <param name="filename">Имя файла журнала</param>
        public static void Clear(string filename)
        {
            string wlogDirectory = logDirectory;

            if (!Directory.Exists(wlogDirectory)) Directory.CreateDirectory(wlogDirectory);

            // Truncates the file to empty, creating it if absent; the file name is taken as is,
            // relative to the log directory.
            System.IO.File.WriteAllText(wlogDirectory + "/" + filename, string.Empty);
        }

        public static string Write(string file, string message)
        {
            return Write(file, message, aisLogItemType.Info, aisLogVerbosity.Verbose);
        }
        private static string ToString00(this int value)
        {
            string s = value.ToString();
            while (s.Length < 2) s = "0" + s;
            return s;
        }
        /// <summary>
        /// Файл журнала за текущую дату
        /// </summary>
        public static string LogFileName
        {
            get
            {
                // определим путь к файлу журнала
                // если сервис, то сформируем признак in system
                string logPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!new OSInfo().IsWindows() || !System.Security.Principal.WindowsIdentity.GetCurrent().IsSystem)
                {
                    logPath = aisLogger.GetDataPath();
                    if (!Directory.Exists(logPath)) Directory.CreateDirectory(logPath);
                }

                return System.IO.Path.Combine(logPath, aisLogger.DefaultFileName);
            }
        }

        /// <summary>
        /// запись сообщения в журнал по умолчанию с указанием его типа и степени детализации
        /// </summary>
        /// <param name="message">текст сообщения</param>
        /// <param name="type">тип сообщения</param>
        /// <param name="verbosity">степень детализации записи</param>
        /// <returns>пишет сообщение в журнал и возвращает записанный текст</returns>
        public static string Write(string message, aisLogItemType type, aisLogVerbosity verbosity = aisLogVerbosity.Normal)
        {
            // The null file name selects DefaultFileName and the platform-based log directory.
            return Write(null, message, type, verbosity);
        }
        /// <summary>
        /// запись сообщения в журнал с указанием его типа и степени детализации
        /// </summary>
        /// <param name="logFile">файл журнала</param>
        /// <param name="message">текст сообщения</param>
        /// <param name="type">тип сообщения</param>
        /// <param name="verbosity">степень детализации записи</param>
        /// <returns>пишет сообщение в журнал и возвращает записанный текст</returns>
        public static string Write(string logFile, string message, aisLogItemType type, aisLogVerbosity verbosity = aisLogVerbosity.Verbose)
        {
            
            string itemType = ""; ConsoleColor itemColor = ConsoleColor.Gray;
            switch (type)
            {
                case aisLogItemType.Error:      itemType = "[e]"; itemColor = ConsoleColor.Red; break;
                case aisLogItemType.Info:       itemType = "[i]"; break;
                case aisLogItemType.Warning:    itemType = "[w]"; itemColor = ConsoleColor.Yellow; break;
                case aisLogItemType.Success:    itemType = "[s]"; itemColor = ConsoleColor.Green; break;
                case aisLogItemType.Unknown:    itemType = "[u]"; itemColor = ConsoleColor.Gray; break;
            }

            // Built with fixed numeric formats so file lines look the same under every culture,
            // unlike the item ToString.
            DateTime now = DateTime.Now;
            string date = string.Format("{0}.{1}.{2}", now.Day.ToString("00"), now.Month.ToString("00"), now.Year);
            string time = string.Format("{0}:{1}:{2}", now.Hour.ToString("00"), now.Minute.ToString("00"), now.Second.ToString("00"));

            string LogItem = string.Format("{0} {1} {2} {3}", date, time, itemType, message);

            ConsoleWrite(LogItem, itemColor);

            // определим путь к файлу журнала
            OSInfo platform = new OSInfo();

            // A file name that has a directory part is written there; otherwise the directory is
            // chosen below.
            string logPath = !String.IsNullOrEmpty(System.IO.Path.GetDirectoryName(logFile))
                ? System.IO.Path.GetDirectoryName(logFile)
                : System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);

            // Only a bare file name or null reaches the platform checks; OSInfo throws for
            // unsupported platforms before any of them.
            if (String.IsNullOrEmpty(System.IO.Path.GetDirectoryName(logFile)))
            {
                // не указан путь к сообщению, определим платформу, под которой запущено приложение
                if (platform.IsWindows())
                {
                    // если сервис, то сформируем признак in system
                    if (!System.Security.Principal.WindowsIdentity.GetCurrent().IsSystem)
                    {
                        // путь к каталогу лога будем вычислять каждый раз, так как приложение может быть многопользовательским
                        logPath = aisLogger.GetDataPath();
                        if (!Directory.Exists(logPath)) Directory.CreateDirectory(logPath);
                    }
                }
                else
                {
                    // это не винда, определим из версии приложения компанию, имя приложения и его версию

                    FileVersionInfo fileVersion = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location);

                    string appCompany = fileVersion.CompanyName;
                    string appName = fileVersion.ProductName;
                    string appVersion = fileVersion.FileVersion;

                    string localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                    Console.Write(localAppData);
                    logPath = Path.Combine(localAppData, appCompany, appName, appVersion);
                    Console.Write(logPath);
                    if (!Directory.Exists(logPath)) Directory.CreateDirectory(logPath);
                }

                
            }

            else logFile = Path.GetFileName(logFile); 

            // до ста раз попытаемся сделать запись в файл (он может оказаться занятым)
            for (int wn = 0; wn < 100; )
            {
                // A failed open, such as a file held by another process, is retried up to 100
                // times with 10 ms pauses; after that the line is dropped without an error.
                try
                {
                    StreamWriter sw = new StreamWriter(Path.Combine(logPath, logFile == null ? DefaultFileName: logFile), true);
                    sw.WriteLine(LogItem);
                    sw.Close();
                    // Ends the loop on success; any value of 100 or more would do.
                    wn = 1000;
                }
                catch
                {
                    wn++;
                    System.Threading.Thread.Sleep(10);
                }
            }


            // Returns the formatted line even when every file write failed.
            return LogItem;

        }
        /// <summary>
        /// запись обычного сообщения в журнал по умолчанию
        /// </summary>
        /// <param name="message">текст сообщения</param>
        /// <returns>пишет сообщение в журнал и возвращает записанный текст</returns>
        public static string Write(string message)
        {
            return Write(message, aisLogItemType.Info, aisLogVerbosity.Normal);
        }

        /// <summary>
        /// запись данных об ошибке (с информацией о регистре стека) в журнал по умолчанию
        /// </summary>
        /// <param name="ex">ошибка</param>
        /// <returns>пишет сообщение в журнал и возвращает записанный текст</returns>
        public static string Write(Exception ex)
        {
            // Inner exceptions are logged recursively, each as its own Error line with its own
            // stack trace.
            string res = Write(ex.Message + ", stack trace:" + ex.StackTrace, aisLogItemType.Error, aisLogVerbosity.Normal);

            // если есть внутреннее исключение, записываем его тоже в LOG
            if (ex.InnerException != null) res += Write(ex.InnerException);

            // если это исключение LoaderExceptions - запишем в LOG каждое исключение
            if (ex is ReflectionTypeLoadException)
            {
                // This header line is written to the log but not added to the returned text.
                Write("\tLoader exceptions:");
                foreach (Exception exTyped in (ex as ReflectionTypeLoadException).LoaderExceptions)
                    res += Write("\t" + exTyped.Message);
            }

            return res;
        }

        /// <summary>
        /// Журнал за сегодня
        /// </summary>
        /// <returns></returns>
        public static MemoryStream GetFullLog()
        {
            return GetFullLog(null);
        }

        /// <summary>
        /// Журнал из указанного файла
        /// </summary>
        /// <param name="logFile">имя файла журнала</param>
        /// <returns></returns>
        public static MemoryStream GetFullLog(string logFile)
        {
            // определим путь к файлу журнала 
            string logPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            
            // Mirrors the directory choice of Write for a null file name.
            if (!new OSInfo().IsWindows() || !System.Security.Principal.WindowsIdentity.GetCurrent().IsSystem)
            {
                logPath = aisLogger.GetDataPath(); 

                // No log folder yet means nothing was ever written for this user, so the result is
                // null unless logFile is a full path.
                if (!Directory.Exists(logPath) && !Path.IsPathRooted(logFile)) return null;
            }

            try
            {
                // A full path in logFile replaces logPath, because Path.Combine drops the first
                // part when the second is rooted.
                return new MemoryStream(File.ReadAllBytes(Path.Combine(logPath, logFile == null ? DefaultFileName : logFile)));
            }
            catch (Exception ex)
            {
                // Read failures are logged to the default file and reported as null rather than
                // thrown.
                Write(ex);
                return null;
            }

        }
    }
}
