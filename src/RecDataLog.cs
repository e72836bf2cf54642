/*
 * Writes two kinds of output files into classSet.PathLog, named by the current time: a text log
 * fed character by character and binary image files fed in chunks. Each stream is closed once it
 * passes 200000 bytes; the log reopens a new file on the next write, while an image stream stays
 * closed until the next chunk that starts a new image. Open failures are reported in a message
 * box.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace TorneVo
{
    static class RecDataLog
    {
        // log
        public static bool LogFileOpened = false;
        /// <summary>
        /// Set when opening the log fails; LogToFile then stops retrying, while CheckOpenLogFile
        /// still tries again and clears it on success.
        /// </summary>
        public static bool LogFileDenied = false;
        public static FileStream fs_log;

        // image
        public static FileStream fs_img;
        public static bool ImageFileOpened = false;
        public static string ImageFileName;

        //----------------------------------------------------------------------
        public static bool OpenLogFile()
        {
            bool fl = false;
            // Names carry seconds only, so a reopen within the same second reuses the name and
            // FileMode.Create truncates that file.
            string fileName = classSet.PathLog + "\\" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log";

            try
            {
                fs_log = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.Read);
                fl = true;
            }
            catch (Exception)
            {
                MessageBox.Show("Запись лога невозможна, нет доступа к диску");
            }
            if (fl)
                LogFileDenied = false;
            else
                LogFileDenied = true;
            return fl;
        }

        public static void CheckOpenLogFile()
        {
            if ((classSet.LogToFile != 0) && (LogFileOpened == false))
            {
                LogFileOpened = OpenLogFile();
            }
        }

        public static void CloseLogFile()
        {
            // fs_log is used without a null check, so a log stream must have been opened before
            // this call.
            fs_log.Close();
            LogFileOpened = false;
        }

        public static void LogToFile(char[] cc, int len)
        {
            if ((classSet.LogToFile != 0) && (!LogFileDenied))
            {
                if (LogFileOpened == false)
                    LogFileOpened = OpenLogFile();
                if (LogFileOpened)
                {
                    // Only the low byte of each char is written, so characters above 0xFF lose
                    // their high bits.
                    for (int i = 0; i < len; i++)
                        fs_log.WriteByte((byte)cc[i]);
                    if (fs_log.Position >= 200000)
                    {
                        fs_log.Close();
                        LogFileOpened = false;
                    }
                }
            }
        }

        //------------ запись файла изображения -------------------------------------
        public static bool OpenImageFile()
        {
            bool fl = false;

            // Hundredths of a second in the name keep images started within the same second apart.
            string fileName = classSet.PathLog + "\\" + DateTime.Now.ToString("yyyyMMdd_HHmmssff") + ".jpg";

            try
            {
                fs_img = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.Read);
                fl = true;
            }
            catch (Exception pa)
            {
                MessageBox.Show("error: " + pa.Message);
            }
            if (fl)
            {
                ImageFileOpened = true;
                ImageFileName = fileName;
            }
            else
                ImageFileOpened = false;

            return fl;
        }

        public static void CheckOpenImageFile()
        {
            if (ImageFileOpened == false)
            {
                ImageFileOpened = OpenImageFile();
            }
        }

        public static void CloseImageFile()
        {
            if (ImageFileOpened) fs_img.Close();
            ImageFileOpened = false;
        }

        //------------ запись компрессированного файла сигнала -----------------------
        public static void ImageToFile(byte[] cc, int len, int start)
        {
            // start 1 closes any open image and begins a new file, start 2 closes the file after
            // this chunk is written, and other values append; chunks arriving after the
            // 200000-byte cut are dropped until the next start 1.
            if (start == 1)
            {
                if (ImageFileOpened) fs_img.Close();
                ImageFileOpened = OpenImageFile();
            }
            if (ImageFileOpened)
            {
                for (int i = 0; i < len; i++)
                    fs_img.WriteByte(cc[i]);
                if (fs_img.Position >= 200000)
                {
                    fs_img.Close();
                    ImageFileOpened = false;
                }
            }
            if (start == 2)
            {
                if (ImageFileOpened) fs_img.Close();
                ImageFileOpened = false;
            }
        }
    } // class RecDataLog
} // namespace TorneVo
