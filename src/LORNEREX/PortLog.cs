/*
 * Writes three capture files into classSet.PathLog: port.log for text, dump.bin for 128-byte
 * blocks, and read.bin for raw bytes. port.log and read.bin stay open across calls: opening with
 * start 1 truncates, any other open appends, and a call with end nonzero closes the stream and
 * clears the open flag. dump.bin is reopened and closed on every call. A failed open is swallowed
 * and that call writes nothing.
 */
using System;
using System.Linq;
using System.IO;

namespace TorneVo
{
    static class PortLog
    {
        public static int LogOpen;
        public static int ReadOpen;
        public static FileStream fs_log;
        public static FileStream fs_dump;
        public static FileStream fs_read;
        /// <summary>
        /// Set while PrgLog runs; a call arriving meanwhile returns at once and its text is
        /// dropped.
        /// </summary>
        public static int busy;

        public static void SetReadOpen(int val)
        {
            ReadOpen = val;
        }

        /// <summary>
        /// Also clears busy, so resetting the open flag unblocks PrgLog.
        /// </summary>
        public static void SetLogOpen(int val)
        {
            LogOpen = val;
            busy = 0;
        }

        public static void PrgLog(string s, int start, int end)
        {
            byte[] buf = new byte[512];
            int buf_cnt;
            int cnt;
            if(busy!=0)
            {
                return;
            }
            // Port logging stays off unless LogPorts is nonzero.
            if (classSet.LogPorts == 0)
            {
                return;
            }
            busy = 1;
            /* открытие файла */
            if (LogOpen == 0)
            {
                try
                {
                    if (start == 1)
                    {
                        fs_log = new FileStream(classSet.PathLog + "\\port.log", FileMode.Create, FileAccess.Write);
                    }
                    else
                    {
                        fs_log = new FileStream(classSet.PathLog + "\\port.log", FileMode.Append, FileAccess.Write);
                    }
                    LogOpen = 1;
                }
                catch (Exception)
                {
                }
            }
            // Reached when opening failed; busy is cleared so a later call can try again.
            if (LogOpen == 0)
            {
                busy = 0;
                return;
            }
            /* открытие файла END */
            /* запись в файл */
            buf_cnt = str.StrToByte(ref buf, s);
            for (cnt = 0; cnt < buf_cnt; cnt++)
                fs_log.WriteByte(buf[cnt]);
            /* запись в файл END */
            if (end != 0)
            { /* закрываем */
                fs_log.Close();
                LogOpen = 0;
            }
            busy = 0;
        }
        public static void SaveDump(byte[] b, int len, int ind)
        {
            int i;
            int open = 0;
            try
            {
                if (ind == 0)
                    fs_dump = new FileStream(classSet.PathLog + "\\dump.bin", FileMode.Create, FileAccess.Write);
                else
                    fs_dump = new FileStream(classSet.PathLog + "\\dump.bin", FileMode.Append, FileAccess.Write);
                open = 1;
            }
            catch  (Exception)
            {
            }
            if (open == 0)
                return;
            // Block ind lands at offset ind*128; for example, ind 3 starts at byte 384.
            fs_dump.Position = ind * 128;
            for (i = 0; i < len; i++)
                fs_dump.WriteByte(b[i]);
            fs_dump.Close();
        }
        public static void SaveRead(byte[] b, int len, int start, int end)
        {
            int i;
            /* открытие файла */
            if (ReadOpen == 0)
            {
                try
                {
                    if (start == 1)
                    {
                        fs_read = new FileStream(classSet.PathLog + "\\read.bin", FileMode.Create, FileAccess.Write);
                    }
                    else
                    {
                        fs_read = new FileStream(classSet.PathLog + "\\read.bin", FileMode.Append, FileAccess.Write);
                    }
                    ReadOpen = 1;
                }
                catch (Exception)
                {
                }
            }
            // Unlike PrgLog, this path has no busy guard and no LogPorts check.
            if (ReadOpen == 0)
            {
                return;
            }
            /* открытие файла END */
            for (i = 0; i < len; i++)
                fs_read.WriteByte(b[i]);
            if (end != 0)
            { /* закрываем */
                fs_read.Close();
                ReadOpen = 0;
            }
        }
    }
}
