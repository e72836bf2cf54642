using System.Collections.Generic;


namespace TorneVo
{
    /// <summary>
    /// Преобразование информации о меток в дамп
    /// </summary>
    static class Dump
    {
        /// <summary>
        /// Dump2List reads the CRC from the last two positions of this size, so changing it moves
        /// the CRC and breaks reading of dumps written before.
        /// </summary>
        public static int sizeDump = 1026;  // дамп 1024 байт + 2 байта CRC

        /// <summary>
        /// Преобразование hex строки ключа в байты
        /// </summary>
        /// <param name="s">строка 16 hex байт</param>
        /// <param name="buf">буфер с 8-ю байтами</param>
        /// <returns>Длина строки ключа</returns>
        public static int Key2Byte(string s, ref byte[] buf, int offset)
        {
            int factLen = 0;
            
            int i;
            int len; 
            byte[] str_buf = new byte[256];
            byte[] hex_buf = new byte[256];
            
            len = str.StrToByte(ref str_buf, s);
            // Only the first 16 characters are converted; longer input is cut, not rejected.
            if (len > 16) len = 16;
            
            factLen = str.Str2Hex(ref hex_buf, str_buf, 0, len);
            // No bounds check: buf must have room for factLen bytes starting at offset.
            for (i = 0; i < factLen; i++) buf[i + offset] = hex_buf[i];
            return factLen;
        }

        /// <summary>
        /// Преобразование байт (BCD) в hex строку ключа
        /// </summary>
        /// <param name="buf">буфер с BCD кодом 8-ключа</param>
        /// <param name="len">длина буфера с ключом</param>
        /// <returns>Возвращает hex строку ключа</returns>
        public static string Byte2Key(byte[] buf, int offset, int len)
        {
            string s;
            // Two characters per input byte, so len must not exceed 50; an 8-byte key gives a
            // 16-character string.
            byte[] b = new byte[100];   // для перевода в массив char 
            for (int j = 0; j < len; j++)
            {
                b[j * 2] = str.bcd2char(buf[j + offset], 1);
                b[j * 2 + 1] = str.bcd2char(buf[j + offset], 0);
            }
            s = str.ByteToStr(b, len * 2);
            return s;
        }

        /// <summary>
        /// Преобразование списка меток в дамп (тяжелый дамп 1Кбайт по структуре из старой TorneVo)
        /// </summary>
        /// <param name="listTm">список меток в текстовом формате</param>
        /// <param name="buf">дамп меток в hex формате по структуре меток в TM30 (1024 байт + 2 - CRC). </param>
        /// <returns>длина дампа</returns>
        public static int List2Dump(List<OneTm> listTm, ref byte[] buf)
        {
            int dump_size = 0;

            // Для начала очистим дамп
            for (int i = 0; i < sizeDump; i++)
            {
                buf[i] = 0;
            }

            // перегоним ключи из текста в байты.
            for (int k = 0; k < ListTm.maxUser; k++)
            {
                int pos;
                pos = k * 16;
                string key = listTm[k].strKey;
                // A key of any other length is skipped and its record stays all zero.
                if (key.Length == 16)       // если есть ключ
                {
                    Key2Byte(key, ref buf, pos + 1); // запишет 8 байт ключа
                    int factory = 0;
                    // master wins over ekip. Dump2List maps 6 and 7 back to these flags; 4 clears
                    // both.
                    if (listTm[k].master) factory = 6;
                    else if (listTm[k].ekip) factory = 7;
                    else factory = 4;
                    buf[pos] = (byte)factory;                      // дополнительно установит производителя (этот байт из 16-и)
                }
            }
            dump_size = 1024;
            // Нашли CRC кода, добавили его в конец блока.
            ushort crc = Crc.Crc16(buf, 0, dump_size);
            buf[dump_size++] = (byte)(crc >> 8);
            buf[dump_size++] = (byte)(crc & 0xff);          
            return dump_size;      
        }

        /// <summary>
        /// Преобразование тяжелого дампа 1024 байт в список меток
        /// </summary>
        /// <param name="buf">дамп меток с CRC</param>
        /// <param name="listTm">список меток</param>
        /// <returns>false при ошибке CRC</returns>
        public static bool Dump2List(byte[] buf, List<OneTm> listTm)
        {

            // Проверка корректности дампа (по CRC)
            ushort crc = Crc.Crc16(buf, 0, sizeDump - 2);
            // High byte first, as List2Dump writes it.
            ushort dumpCrc = (ushort) ((buf[sizeDump - 2] << 8) + buf[sizeDump - 1]);
            
            // On a mismatch listTm is left unchanged.
            if (crc != dumpCrc) return false;         // ошибка CRC, значит дамп неправильный

            // Преобразуем дамп (записи по 16 байт) в список меток
            for (int k = 0; k < ListTm.maxUser; k++)
            {
                int pos = k * 16; // Обрабатываем старый 16-байтовый формат
                string key = Dump.Byte2Key(buf, pos + 1, 8);
                if (key == "0000000000000000") key = "";
                listTm[k].strKey = key;
                // Any code other than 6 or 7, including 4, clears both flags.
                int factory = buf[pos];
                if (factory == 6) listTm[k].master = true; else listTm[k].master = false;
                if (factory == 7) listTm[k].ekip = true; else listTm[k].ekip = false;
            }

            return true;
        }

        

    }


}
