/*
 * Holds the editable list of 64 key entries, a field-by-field backup copy and a DataTable mirror
 * that is handed to subscribers through TmDtEvent. Init must run first: it fills both lists and
 * builds the table whose rows later refreshes overwrite by index. Grid edits are filtered by
 * CheckCell, entries are loaded from a text file or from the 4096-byte dump buffer, and the backup
 * holds the last loaded state so Changed and CopyFromBackup can detect or undo edits. CheckKeyTm
 * validates the stored keys with the Dallas CRC.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace TorneVo
{
    static class ListTm
    {
        static public int maxUser = 64;
        /// <summary>
        /// listTm holds the live entries and listTmCpy separate objects with the last loaded
        /// values; both keep maxUser items after Init or DeleteAll, which the index loops below
        /// rely on.
        /// </summary>
        static public List<OneTm> listTm = new List<OneTm>();
        static public List<OneTm> listTmCpy = new List<OneTm>();
        static public byte[] dump = new byte[4096];
        static private DataTable dt;
        static private string head1, head2, head3, head4, head5, head6;

        //------------ инициализация класса ------------------------------------
        public static void Init()
        {
            OneTm tm;

            listTm.Clear();
            listTmCpy.Clear();

            head1 = "Номер";
            head2 = "Ключ ТМ";
            head3 = "Мастер";
            head4 = "Экипаж";
            head5 = "";
            head6 = "";

            for (int i = 0; i < maxUser; i++)
            {
                tm = new OneTm("");
                listTm.Add(tm);
                listTmCpy.Add(new OneTm(""));
            }

            CreateTable();
            TmRec.Init();
        }

        //------------ создание таблицы ----------------------------------------
        public static DataTable CreateTable()
        {
            // Rows follow listTm order with a 1-based number in the first column; the fifth,
            // unnamed column stays empty.
            dt = new DataTable();
                dt.Columns.Add(head1);
                dt.Columns.Add(head2);
                dt.Columns.Add(head3, typeof(Boolean));
                dt.Columns.Add(head4, typeof(Boolean));
                dt.Columns.Add("");

                for (int i = 0; i < listTm.Count; i++)
                {
                    DataRow dr = dt.NewRow();
                    dr[head1] = (i + 1).ToString();
                    if (i < listTm.Count)
                    {
                        OneTm m = listTm[i];
                        dr[head2] = m.strKey;
                        dr[head3] = m.master;
                        dr[head4] = m.ekip;
                    }
                        dt.Rows.Add(dr);
                }


                if (TmDtEvent != null)
                    TmDtEvent(dt);
            return dt;
        }
        // события
        public delegate void TmDtEventHandler(DataTable dt);
        /// <summary>
        /// Raised with the table by CreateTable, UpdCell, CheckCell when it rewrites a cell,
        /// FromFile, DeleteAll and a successful ReadDump; UpdTable and DeleteOne do not raise it.
        /// </summary>
        public static TmDtEventHandler TmDtEvent;

        //------------ обновление таблицы --------------------------------------
        public static DataTable UpdTable()
        {
            // Overwrites existing rows in place, so it needs a table created with at least maxUser
            // rows.
            for (int i = 0; i < maxUser; i++)
            {
                    dt.Rows[i][0] = (i + 1).ToString();
                    OneTm m = listTm[i];
                    dt.Rows[i][1] = m.strKey;
                    dt.Rows[i][2] = m.master;
                    dt.Rows[i][3] = m.ekip;
            }
            return dt;
        }

        //------------ обновление одной ячейки таблицы -------------------------
        public static void UpdCell(int col, int row, string s)
        {
                    if (col == 1)
                    {
                        dt.Rows[row][1] = s;
                        if (TmDtEvent != null)
                            TmDtEvent(dt);
                    }
        }

        //------------ проверка одной ячейки таблицы ---------------------------
        public static void CheckCell(int col, int row, string s)
        {
            // Filters a key typed into column 1: at most 16 characters are kept, uppercase hex
            // digits pass, lowercase a to f are uppercased and anything else is dropped. The cell
            // is rewritten and TmDtEvent raised only when something changed; for example "1a2z"
            // becomes "1A2".
            int n;
            byte[] b = new byte[100];
            byte[] c = new byte[100];
            int i;
            int len1, len2;
            int er;
            string s1;

            if (col == 1)
            {
                len1 = str.StrToByte(ref b, s);
                if (len1 > 16)
                {
                    er = 1;
                    len1 = 16;
                }
                else
                    er = 0;
                len2 = 0;
                for (i = 0; i < len1; i++)
                {
                    n = b[i];
                    if (((n >= '0') && (n <= '9')) || ((n >= 'A') && (n <= 'F')))
                    {
                        c[len2] = (byte)n;
                        len2++;
                    }
                    else
                        if ((n >= 'a') && (n <= 'f'))
                        {
                            c[len2] = (byte)(n - 0x20);
                            len2++;
                            er = 1;
                        }
                        else er = 1;
                }
                if (er != 0)
                {
                    s1 = str.ByteToStr(c, len2);
                    dt.Rows[row][1] = s1;
                    if (TmDtEvent != null)
                        TmDtEvent(dt);
                }

            }
        }

        //------------ загрузка таблицы из файла -------------------------------
        public static void FromFile(string filename)
        {
            // The result of Txt2List is not checked, so after a failed read the backup and table
            // are refreshed from the unchanged list.
            TmFile.Txt2List(filename, listTm);
            CopyToBackup();
            UpdTable();
            // обновляем блокнот, если установлен обработчик
            if (TmDtEvent != null)
                TmDtEvent(dt);
        }

        //------------ загрузка таблицы из буфера ------------------------------
        public static bool CopyFromBackup()
        {
            // Copies fields into the existing live objects and returns true if any entry differed;
            // the table is not refreshed here, so callers need UpdTable afterwards.
            bool changed = false;
            OneTm m1, m2;

            for (int i = 0; i < maxUser; i++)
            {
                m1 = listTm[i];
                m2 = listTmCpy[i];
                if ((m1.strKey != m2.strKey) || (m1.master != m2.master) || (m1.ekip != m2.ekip))
                {
                    m1.strKey = m2.strKey;
                    m1.master = m2.master;
                    m1.ekip = m2.ekip;
                    changed = true;
                }
            }
            return changed;
        }

        //------------ копирование таблицы в буфер -----------------------------
        public static void CopyToBackup()
        {
            // Copies field values rather than references, so later edits to listTm leave the
            // backup at the last loaded state used by Changed and CopyFromBackup.
            OneTm m1, m2;

            for (int i = 0; i < maxUser; i++)
            {
                m1 = listTmCpy[i];
                m2 = listTm[i];
                m1.strKey = m2.strKey;
                m1.master = m2.master;
                m1.ekip = m2.ekip;
            }
        }

        //------------ проверка таблицы на изменение ---------------------------
        public static bool Changed()
        {
            bool changed = false;
            OneTm m1, m2;

            for (int i = 0; i < maxUser; i++)
            {
                m1 = listTm[i];
                m2 = listTmCpy[i];
                if ((m1.strKey != m2.strKey) || (m1.master != m2.master) || (m1.ekip != m2.ekip))
                {
                    changed = true;
                }
            }
            return changed;
        }

        //------------ удаление одной строки в таблице -------------------------
        public static void DeleteOne(int ind)
        {
            OneTm m;

                // Clears the entry in place and rewrites the table.
                m = listTm[ind];
                m.strKey = "";
                m.master = false;
                m.ekip = false;

            UpdTable();
        }

        //------------ удаление всех строк в таблице ---------------------------
        public static void DeleteAll()
        {
            OneTm m;

            // Both lists are rebuilt with fresh entries, keeping maxUser items each.
            listTm.Clear();
            listTmCpy.Clear();

            for (int i = 0; i < maxUser; i++)
            {
                m = new OneTm("");
                listTm.Add(m);
                listTmCpy.Add(new OneTm(""));
            }
            UpdTable();
            if (TmDtEvent != null)
                TmDtEvent(dt);
        }

        //------------ подготовка списка к программированию/чтению -------
        public static void PrepDump(int write)
        {
            // A nonzero write serialises listTm into dump through Dump.List2Dump; zero empties the
            // list and zeroes the first Dump.sizeDump bytes, which must fit in the 4096-byte
            // buffer.
            if (write != 0)
                Dump.List2Dump(listTm, ref dump);
            else
            {
                DeleteAll();
                for (int i = 0; i < Dump.sizeDump; i++)
                    dump[i] = 0;
            }
        }

        //------------ подготовка списка после прочтения -----------------
        public static bool ReadDump()
        {
            bool fl;

            // Only a successful Dump2List updates the backup and table; otherwise the backup keeps
            // the previous state.
            fl = Dump.Dump2List(dump, listTm);
            if (fl)
            {
                CopyToBackup();
                UpdTable();
                if (TmDtEvent != null)
                    TmDtEvent(dt);
            }
            return fl;
        }

        //------------ проверка ключей -----------------------------------
        public static int CheckKeyTm()
        {
            // Returns the index of the first non-empty key that is not 16 characters long or fails
            // crc8 on the 8 bytes from Dump.Key2Byte, or 255 if none fails, which lies above any
            // index while maxUser is 64. Example: key 0 valid, key 1 empty, key 2 of 15 characters
            // gives 2.
            int i;
            string s;
            byte []key = new byte[256];

            for (i = 0; i < maxUser; i++)
            {
                s = listTm[i].strKey;
                if (s.Length != 0)
                {
                    if (s.Length != 16)
                        break;
                    else
                    {
                        Dump.Key2Byte(s, ref key, 0);
                        if (!Crc.crc8(key, 8))
                        {
                            break;
                        }
                    }
                }
            }
            if (i == maxUser) i = 255;
            return i;
        } // CheckKeyTm
    } // static class ListTm
} // namespace TorneVo
