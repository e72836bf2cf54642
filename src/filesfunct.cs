/*
 * Keeps the chosen file's path and name in static fields shared by both dialogs and any caller.
 * FileOpen stores the full path, the name after the last backslash and the text after the last
 * dot, and sets FileChoised to 1. FileSave shows its dialog only for save-as or when no path is
 * stored yet; otherwise it returns the remembered path unchanged. A cancelled dialog leaves every
 * field as it was.
 */
using System;
using System.Windows.Forms;

namespace TorneVo
{
    /// <summary>
    /// Подфункции работы с файлами
    /// </summary>
    internal static class FilesFunct
    {
        public static string shortNameFile;
        public static string extendNameFile;
        public static string strDevHhx;
        public static string strDevBin;

        /// <summary>
        /// An empty string means no file has been chosen yet, which makes FileSave ask for a name.
        /// </summary>
        public static string strNameFile = "";

        /// <summary>
        /// Set to 1 after a successful open; nothing in this class resets it.
        /// </summary>
        public static int FileChoised { get; set; }

        /// <summary>
        /// Выбор файла для открытия
		/// </summary>
        /// <param name="openFileDialog1"></param>
        public static void FileOpen(OpenFileDialog openFileDialog1)
        {
            openFileDialog1.Filter = const_app.strFileFilter;
            openFileDialog1.FilterIndex = 1;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    strNameFile = openFileDialog1.FileName;
                    
                    // LastIndexOf gives -1 when there is no backslash, so +1 becomes 0 and the
                    // whole string is kept; for example "C:\d\a.hex" gives "a.hex".
                    shortNameFile = strNameFile.Substring(strNameFile.LastIndexOf('\\') + 1);
                    // For example "C:\d\a.hex" gives "hex", and a path with no dot gives "".
                    extendNameFile = strNameFile.LastIndexOf('.') < 0 ? "" : strNameFile.Substring(strNameFile.LastIndexOf('.') + 1);
                    
                    FileChoised = 1;           // признак того что выбран свой файл
                }
                catch (Exception err)
                {
                    MessageBox.Show("Error: Could not read file from disk. Original error: " + err.Message);
                }

            }
        }

        /// <summary>
        /// Сохранение файла с выбором имени. saveAs - принудительный выбор имени
        /// Если имя файла пустое, имя также запрашивается
        /// </summary>
        /// <param name="saveFileDialog1"></param>
        /// <returns>Возвращает имя файла</returns>
        public static string FileSave(SaveFileDialog saveFileDialog1, bool saveAs)
        {
            saveFileDialog1.Filter = const_app.strFileFilter;
            saveFileDialog1.FilterIndex = 1;

            if (saveAs || strNameFile == "")
            {
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        strNameFile = saveFileDialog1.FileName;
                        // Only the path and short name are updated here; extendNameFile keeps the
                        // value from the last open.
                        shortNameFile = strNameFile.Substring(strNameFile.LastIndexOf('\\') + 1);
                    }
                    catch (Exception err)
                    {
                        MessageBox.Show("Error: Could not save file to disk. Original error: " + err.Message);
                    }
                }
            }
            // After a cancelled dialog this is the earlier path, which can still be "".
            return strNameFile;
        }
        
    }
}
