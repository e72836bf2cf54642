/*
 * Keeps the program's settings in a subkey of the current user's registry hive, named by
 * const_app.strRegKey, and copies them to and from the shared static fields of classSet. LoadReg
 * either reads the stored values or, when the subkey is missing, fills classSet with defaults and
 * writes them out. SaveReg writes the current classSet values back, but only into a subkey that
 * already exists, so LoadReg must run first.
 */
using System;
using Microsoft.Win32;

namespace TorneVo
{
    /// <summary>
    /// Подфункции работы с настройками в реестре
    /// </summary>
    internal static class FormReg
    {
        /// <summary>
        /// Загрузка настроек
        /// </summary>
        public static void LoadReg()
        {
            // The user's Personal folder is the default log directory. It is written when the key
            // is first created and is the fallback when an existing key lacks "pathLog".
            string path_log = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            RegistryKey key;

            // Opened read-only, because this branch only reads.
            key = Registry.CurrentUser.OpenSubKey(const_app.strRegKey);
            if (key == null)            // Ключа нет, установим настройки по умолчанию
            {
                // Defaults must be set before the writes below, which copy them from classSet.
                classSet.InitDefault();

                // CreateSubKey returns a writable key, which the SetValue calls need.
                key = Registry.CurrentUser.CreateSubKey(const_app.strRegKey);
                if (key != null)
                {
                    key.SetValue("port", classSet.portName, RegistryValueKind.String);
                    key.SetValue("speed", classSet.BaudOfPort, RegistryValueKind.DWord);
                    key.SetValue("logViewProg", classSet.LogViewProg, RegistryValueKind.DWord);
                    key.SetValue("logToFile", classSet.LogToFile, RegistryValueKind.DWord);
                    key.SetValue("timeView", classSet.TimeView, RegistryValueKind.DWord);
                    key.SetValue("timeToFile", classSet.TimeToFile, RegistryValueKind.DWord);
                    key.SetValue("indlastDevice", classSet.IndexOfDevice, RegistryValueKind.DWord);
                    key.SetValue("dgdiag", classSet.DGDbgLog, RegistryValueKind.DWord);
                    key.SetValue("unprint", classSet.UnPrint, RegistryValueKind.DWord);
                    key.SetValue("pathLog", path_log, RegistryValueKind.String);
                    key.SetValue("portlog", classSet.LogPorts, RegistryValueKind.DWord);
                    key.SetValue("binfile", classSet.BinFile, RegistryValueKind.DWord);
                    key.SetValue("crlf", classSet.CrLf, RegistryValueKind.DWord);
                    
                }
            }
            else                        // Загрузим настройки
            {
                // Each fallback value is used only for a value missing from an existing key. For
                // example, if "speed" is absent, BaudOfPort becomes 57600. DWORD values come back
                // as Int32, so the int casts match what this class writes.
                classSet.portName = (string)key.GetValue("port", "COM1");
                classSet.BaudOfPort = (int)key.GetValue("speed", 57600);
                classSet.LogViewProg = (int)key.GetValue("logViewProg", 0);
                classSet.LogToFile = (int)key.GetValue("logToFile", 0);
                classSet.TimeView = (int)key.GetValue("timeView", 0);
                classSet.TimeToFile = (int)key.GetValue("timeToFile", 0);
                classSet.IndexOfDevice = (int)key.GetValue("indlastDevice", 0);
                classSet.DGDbgLog = (int)key.GetValue("dgdiag", 0x100);
                classSet.UnPrint = (int)key.GetValue("unprint", 0x0);
                classSet.PathLog = (string)key.GetValue("pathLog", path_log);
                classSet.LogPorts = (int)key.GetValue("portlog", 0x0);
                classSet.BinFile = (int)key.GetValue("binfile", 0x0);
                classSet.CrLf = (int)key.GetValue("crlf", 0x0);
            }
            // The empty catch swallows any failure of Close, including the null key left when
            // CreateSubKey returns null.
            try
            {
                key.Close();
            }
            catch { }
        }
        
        /// <summary>
        /// Сохранение настроек (запись в реестр windows)
        /// </summary>
        public static void SaveReg()
        {
            RegistryKey key;

            // The true argument opens the key writable; without it SetValue would fail.
            key = Registry.CurrentUser.OpenSubKey(const_app.strRegKey, true);

            // If the subkey does not exist, nothing is saved and no key is created here.
            if (key != null)
            {
                key.SetValue("port", classSet.portName, RegistryValueKind.String);
                key.SetValue("speed", classSet.BaudOfPort, RegistryValueKind.DWord);
                key.SetValue("logViewProg", classSet.LogViewProg, RegistryValueKind.DWord);
                key.SetValue("logToFile", classSet.LogToFile, RegistryValueKind.DWord);
                key.SetValue("timeView", classSet.TimeView, RegistryValueKind.DWord);
                key.SetValue("timeToFile", classSet.TimeToFile, RegistryValueKind.DWord);
                key.SetValue("indlastDevice", classSet.IndexOfDevice, RegistryValueKind.DWord);
                key.SetValue("dgdiag", classSet.DGDbgLog, RegistryValueKind.DWord);
                key.SetValue("unprint", classSet.UnPrint, RegistryValueKind.DWord);
                key.SetValue("pathLog", classSet.PathLog, RegistryValueKind.String);
                key.SetValue("portlog", classSet.LogPorts, RegistryValueKind.DWord);
                key.SetValue("binfile", classSet.BinFile, RegistryValueKind.DWord);
                key.SetValue("crlf", classSet.CrLf, RegistryValueKind.DWord);
            }
            // If the key was not found, key is null here and the resulting exception is swallowed.
            try
            {
                key.Close();
            }
            catch { }
        }
    }

}
