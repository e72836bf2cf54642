/*
 * Loads and saves the key list as text lines of the form number;strKey;master;ekip, with the flags
 * written as 1 or 0 and each line ended by CRLF. Txt2List reads the whole file into a buffer,
 * records where each line starts and parses every terminated line into the list entry at the same
 * position; List2Txt writes maxUser lines, leaving fields empty for entries the list lacks. Both
 * return 1 on success and 0 after showing the error in a message box.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace TorneVo
{
    static class TmFile
    {
        //------------ запись текстовой строки в файл --------------------------
        static int addStrToFile(FileStream fs, int p, String s)
        {
            int l;
            byte[] cs = new Byte[256];
            // Returns the byte count from str.StrToByte and writes those bytes at position p, so
            // List2Txt places lines back to back by summing these counts.
            l = str.StrToByte(ref cs, s);
            fs.Position = p;
            for (int i = 0; i < l; i++)
                fs.WriteByte(cs[i]);
            return l;
        }

        //------------ сформировать текстовую строку по формату памяти ---------
        static OneTm GetTm(int id, String[] s)
        {
            OneTm tm = new OneTm("");

            // Only fields 1 to 3 are used: the line's number field and id are ignored, and
            // anything other than "1" counts as false.
            if (s[2] == "1")
                tm.master = true;
            else
                tm.master = false;

            if (s[3] == "1")
                tm.ekip = true;
            else
                tm.ekip = false;

            tm.strKey = s[1];
            return tm;
        }

        static public int maxLenOne = 25;
        static public int maxUser = ListTm.maxUser;
        /// <summary>
        /// 25 bytes per line times 64 lines gives a 1600-byte limit; a full file from List2Txt with
        /// 16-character keys is 9 lines of 24 bytes plus 55 of 25, 1591 bytes.
        /// </summary>
        static public long maxLen = maxLenOne * maxUser;
        static public int maxParam = 4;
        static public char separ1 = ',';
        static public char separ2 = ';';

        //------------ поиск параметра по порядку в текстовой строке -----------
        static int GetStrTm(byte[] buf, int start, String[] dst)
        {
            int i, b;
            int n = 0;
            int cnt = 0;
            int k = maxParam;
            char c;
            System.Text.StringBuilder s = new System.Text.StringBuilder();

            for (i = 0; i < maxLenOne; i++)
            {
                b = buf[i + start];
                // Digits and '@' through 'F' build the field; ',' or ';' ends it, and any other
                // byte, such as CR, a zero past the data or lowercase hex, stores the field and
                // stops. For "3;0123456789ABCDEF;1;0\r\n" the fields are "3", the key, "1" and
                // "0".
                if (((b >= '0') && (b <= '9')) || ((b >= '@') && (b <= 'F')))
                {
                    c = (char)b;
                    s.Append(c);
                }
                else
                {
                    if ((b == separ1) || (b == separ2)) // разделитель ','
                    {
                        if (n >= maxParam) break;
                        dst[n] = s.ToString();
                        s.Clear();
                        n++;
                    }
                    else
                    {
                        if (n >= maxParam) break;
                        dst[n] = s.ToString();
                        if (n >= maxParam - 1) break;
                        break;
                    }
                };
            } // цикл по всем байтам

            return cnt;
        }

        //------------ преобразование файла в список ---------------------------
        // возвращает 1, признак, что в файле что-то есть.
        public static int Txt2List(string ntxt, List<OneTm> listTm)
        {
            long lf;
            int i, k;
            int len_b;
            FileStream fs;

            byte[] buf = new byte[65536];
            string[] cl = new string[maxParam];
            int[] pos = new int[100];

            try
            {
                fs = new FileStream(ntxt, FileMode.Open, FileAccess.Read, FileShare.Read);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return 0;
            }

            lf = fs.Length;
            if (lf > maxLen)
            {
                MessageBox.Show("не такой файл");
                fs.Close();
                return 0;
            }
            len_b = (int)lf;
            fs.Read(buf, 0, len_b);

            i = 0;
            pos[i] = 0;

            for (k = 0; k < len_b; k++)
            {
                // A line counts only once its LF is seen, so a last line without a line feed is
                // not parsed; counting stops at maxUser lines or at a zero byte.
                if (buf[k] == 0x0A)
                {
                    i++;
                    if (i >= maxUser) break;
                    pos[i] = k + 1;
                }
                if (buf[k] == 0) break;
            }
            for (k = 0; k < i; k++)
            {
                GetStrTm(buf, pos[k], cl);
                listTm[k] = GetTm(k, cl);
            }

            fs.Close();
            return 1;
        }

        //------------ преобразование списка в файл ----------------------------
        public static int List2Txt(string ntxt, List<OneTm> listTm)
        {
            int n;
            FileStream fs;
            int len = 0;
            System.Text.StringBuilder s = new System.Text.StringBuilder();

            try
            {
                fs = new FileStream(ntxt, FileMode.Create, FileAccess.Write, FileShare.Read);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return 0;
            }

            int m = listTm.Count;
            // Rows past listTm.Count are still written, as "n;;;" with empty fields, so the file
            // has maxUser lines.
            for (n = 0; n < maxUser; n++)
            {
                s.Clear();
                s.Append(n + 1);
                s.Append(separ2);
                if (n < m) s.Append(listTm[n].strKey);
                s.Append(separ2);
                if (n < m)
                {
                    if (listTm[n].master)
                        s.Append("1");
                    else
                        s.Append("0");
                }
                s.Append(separ2);
                if (n < m)
                {
                    if (listTm[n].ekip)
                        s.Append("1");
                    else
                        s.Append("0");
                }
                s.Append("\r\n");
                len += addStrToFile(fs, len, s.ToString());
            }
            fs.Close();
            return 1;
        }
    } // class TmFile
} // namespace TorneVo
