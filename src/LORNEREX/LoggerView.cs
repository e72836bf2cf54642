/*
 * Turns a block of received port bytes into two outputs: a byte stream for the on-screen log and a
 * char stream for the log file. logger sorts each byte as printable or control and turns CR (and
 * byte 20) into a screen line break with an optional timestamp. It can also show control bytes as
 * hex, then hands the file buffer to RecDataLog.LogToFile and the screen buffer to LogViewEvent.
 * Both buffers are static and reused on every call, so a handler must use the screen bytes before
 * the next call.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace TorneVo
{
    static class LoggerView
    {
        public static byte[] BufTextBox = new byte[16384];
        static char[] BufCharToFile = new char[16384];
        public delegate void LogViewEventHandler(byte[] b, int len);
        /// <summary>
        /// Defaults to ShowLogger; assigning another handler redirects screen output, and setting
        /// it to null turns screen output off.
        /// </summary>
        public static LogViewEventHandler LogViewEvent = ShowLogger;
        static int BytesBox;
        static int cyr_enable;
        public static int logger(byte[] rbuf2, int rcnt2)
        {
            int i;
            int cnt;
            byte b;
            string  date_mks;
            char[] date_c;
            int date_cnt;

            BytesBox = 0;
            int i2 = 0;
            byte lastCntrl;
            cyr_enable = 1;

            if (cyr_enable != 0)
                lastCntrl = 191;
            else
                lastCntrl = 255;

            for (i = 0; i < rcnt2; i++)
            {
                b = rbuf2[i];

                // With lastCntrl 191, bytes 0–31 and 128–191 count as control, while 32–127 and
                // 192–255 are passed through as printable.
                if (b < 32 || ((b > 127) && (b <= lastCntrl)))
                {
                    // Control bytes always reach the file buffer raw; only their screen form
                    // depends on the settings below.
                    BufCharToFile[i2++] = (char)b;
                    if (b == 13 || b == 20)
                    {
                        /* показываем CR как CRLF */
                        BufTextBox[BytesBox++] = 13;
                        BufTextBox[BytesBox++] = 10;
                        /* вывод времени */
                        if (classSet.TimeView != 0 || classSet.TimeToFile != 0)
                        {
                            // время с учетом милисекунд
                            date_mks = System.DateTime.Now.ToString("HH:mm:ss.fff");
                            date_c = date_mks.ToCharArray();
                            // The format yields only ASCII, so the UTF-8 byte count equals the
                            // character count (12 for 12:34:56.789) and the byte casts below lose
                            // nothing.
                            date_cnt = System.Text.Encoding.UTF8.GetByteCount(date_mks);
                            // вывод на экран
                            if (classSet.TimeView != 0)
                            {
                                for (cnt = 0; cnt < date_cnt; cnt++)
                                {
                                    BufTextBox[BytesBox++] = (byte)date_c[cnt];
                                }
                                BufTextBox[BytesBox++] = (byte)'-';
                            }
                            // вывод в буф. файла лога
                            if (classSet.TimeToFile != 0)
                            {
                                for (cnt = 0; cnt < date_cnt; cnt++)
                                {
                                    BufCharToFile[i2++] = date_c[cnt];
                                }
                                BufCharToFile[i2++] = '-';
                            }
                        }
                        /* конец вывода времени */
                    }
                    if (classSet.UnPrint != 0)
                    {
                        BufTextBox[BytesBox++] = (byte)'<';
                        // Each nibble becomes an uppercase hex digit: +48 gives '0'–'9' and +55
                        // gives 'A'–'F', so byte 0x1B shows as <1B>.
                        if ((b >> 4) > 9) BufTextBox[BytesBox++] = (byte)((b >> 4) + 55);
                        else BufTextBox[BytesBox++] = (byte)((b >> 4) + 48);
                        if ((b & 0x0F) > 9) BufTextBox[BytesBox++] = (byte)((b & 0x0F) + 55);
                        else BufTextBox[BytesBox++] = (byte)((b & 0x0F) + 48);
                        BufTextBox[BytesBox++] = (byte)'>';
                    }
                }
                else
                {
                    BufTextBox[BytesBox++] = b;
                    BufCharToFile[i2++] = (char)b;
                }
            }
            RecDataLog.LogToFile(BufCharToFile, i2);
            if (BytesBox != 0)
            {
                if (classSet.LogView != 0 || classSet.LogViewProg != 0)
                {
                    if (LogViewEvent != null)
                    {
                        LogViewEvent(BufTextBox, BytesBox);
                    }
                }
            }
            // Returns the screen byte count, which includes CRLF pairs, timestamps and hex
            // expansion, so it can exceed rcnt2.
            return (BytesBox);
        }
        /// <summary>
        /// Appends the bytes to the text box of the first open form, which must be a Form1.
        /// </summary>
        static void ShowLogger(byte[] BufTextBox, int BytesBox)
        {
            if (classSet.LogView != 0 || classSet.LogViewProg != 0)
            {
                (Application.OpenForms[0] as Form1).AddTextBox(BufTextBox, BytesBox);
            }
        }
    }
}
