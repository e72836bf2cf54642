using System;


namespace TorneVo
{
    static class classSet
    {
        /// <summary>
        /// Settings snapshot passed by value. Each field mirrors the property of the same meaning
        /// below.
        /// </summary>
        public struct structSet
        {
            public int baud;
            public int logViewProg;
            public int logToFile;
            public int timeView;
            public int timeToFile;
            public int restart;
            public int dg_dbglog;
            public int unprint;
            public string pathlog;
            public int log_ports;
            public int binfile;
            public int crLf;
        }

        public static string portName;  // имя выбранного com порта
        public static int BaudOfPort { get; set; }      // скорость com порта
        public static int IndexOfDevice; // номер выбранного в комбобоксе девайса в порядке запися в память выбора
        public static int LogView { get; set; } // показ данных в окне Log
        public static int LogViewProg { get; set; } // показ данных в окне Log
        public static int LogToFile { get; set; } // запись данных в лог файл
        public static int TimeView { get; set; } // показывать време при записи заголовка пакета в окно Log
        public static int TimeToFile { get; set; } // показывать време при записи заголовка пакета в файл
        public static int Restart { get; set; } // выполнить рестарт или нет
        public static int DGDbgLog { get; set; } // уровень вывода логгера скрытых функций
        public static int RestoreBaud { get; set; } // регистр восстановления прежнего баса
        public static int UnPrint {get; set; } // непечатаемые символы в лог
        public static string PathLog; // путь к папке лога
        public static int LogPorts { get; set; } // запись вход. байтов в файл
        public static int BinFile { get; set; }
        public static int CrLf { get; set; }
        public static structSet s1;
        /// <summary>
        /// Restart, CrLf and RestoreBaud are not set here and keep their current values.
        /// </summary>
        public static void InitDefault()
        {
            portName = "COM1";        
            BaudOfPort = 57600;       
            IndexOfDevice = 0;
            LogView = 0;       
            LogViewProg = 0;
            // Log files go to the user's documents folder unless a saved path replaces it.
            PathLog = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            LogPorts = 0;
            BinFile = 0;
            DGDbgLog = 256;
            LogToFile = 1;
            TimeView = 1;
            TimeToFile = 1;
            UnPrint = 0;

        }
        
        /// <summary>
        /// Applies a snapshot. LogView, portName, IndexOfDevice and RestoreBaud are left unchanged.
        /// </summary>
        public static void SetSave(structSet s1)
        {
            BaudOfPort = s1.baud;       
            LogViewProg = s1.logViewProg;
            LogToFile = s1.logToFile;
            TimeView = s1.timeView;
            TimeToFile = s1.timeToFile;
            Restart = s1.restart;
            UnPrint = s1.unprint;
            DGDbgLog = s1.dg_dbglog;
            PathLog = s1.pathlog;
            LogPorts = s1.log_ports;
            BinFile = s1.binfile;
            CrLf = s1.crLf;
            // RecDataLog.LogFileDenied is cleared on every save.
            RecDataLog.LogFileDenied = false;
        }

        /// <summary>
        /// Returns a copy of the static s1. restart is always 0, so a loaded snapshot never carries
        /// a pending restart.
        /// </summary>
        public static structSet SetLoad()
        {
            s1.baud = BaudOfPort;
            s1.logViewProg = LogViewProg;
            s1.logToFile = LogToFile;
            s1.timeView = TimeView;
            s1.timeToFile = TimeToFile;
            s1.restart = 0;
            s1.dg_dbglog = DGDbgLog;
            s1.unprint = UnPrint;
            s1.pathlog = PathLog;
            s1.log_ports = LogPorts;
            s1.binfile = BinFile;
            s1.crLf = CrLf;
            return (s1);
        }

        /// <summary>
        /// Takes only the logger level from the snapshot.
        /// </summary>
        public static void SetSave2(structSet s2)
        {
            DGDbgLog = s2.dg_dbglog;
        }

        /// <summary>
        /// A nonzero RestoreBaud is applied to BaudOfPort once and then cleared. Zero means nothing
        /// is pending, and the method returns false.
        /// </summary>
        public static Boolean CheckRestoreBaud()
        {
            if(RestoreBaud!=0)
            {
                BaudOfPort = RestoreBaud;
                RestoreBaud = 0;
                return(true);
            }
            return(false);
        }


    }
}
