namespace TorneVo
{
    /// <summary>
    /// Алгоритмы приема ответов от платы
    /// Задача - ожидать ответ нужной длины. И далее быть "свободным" 
    /// до прихода следующей посылки. Для поступления ответа используется функция rr()
    /// rec_stage - применяется в качестве "разрешения" - 0 - просто ожидать, но никаких действий не выполнять (антидубль)
    ///                                                   1 - ждать ответ OK
    ///                                                   2 - Ждать дамп
    /// </summary>
    static class TmRec
    {
        public static byte[] bufTm = new byte[4096];
        /// <summary>
        /// Only the first 1280 bytes are ever filled.
        /// </summary>
        public static byte[] rbuf = new byte[4096];               // буфер приема
        public static byte[] buf_wa = new byte[32];                // кадр ожидания
        public static byte[] buf_ok = new byte[32];                // кадр OK
        public static byte[] buf_er = new byte[32];                // кадр ошибки

        private static int rec_stage = 0;                  // Выполняемая стадия
        public static int rcnt;                            // Счетчик байтов посылки
        public static int ans;                             // Получен ответ 
        public static int en;                              // Разрешение приема - очень важно  

        /// <summary>
        /// Инициализация - подготовка кодирования
        /// </summary>
        public static void Init()
        {
            string s;
            // rec_stage is not reset here; WaitAns sets it.
            en = 0; rcnt = 0;

            // Посылка OK не определяет конец строки командной.
            // Каждая байт-ориентированная команда должна иметь свой конец посылки 
            s = "OK\r\n";               // 4
            // Four bytes long, matching the length of the comparison in rr.
            str.StrToByte(ref buf_ok, s);
        }

        /// <summary>
        /// Основная нагрузка - копирует все введенные байты в буфер считывания (но только до 1280)
        /// Дальше - отрабатывает 2 разрешений - проверка OK, и получение дампов
        /// </summary>
        /// <param name="rbuf2">входной буфер 256 байт</param>
        /// <param name="rcnt2">длина входного буфера</param>
        public static void rr(byte[] rbuf2, int rcnt2)
        {
            // Приняты байты, включить сигнал ответа (если длина не достигнута просто копируем)
            for (int i = 0; i < rcnt2; i++)
            {
                byte b = rbuf2[i];

                // копируем входные буфера в ответный буфер, до размера 1280
                if (rcnt < 1280)
                {
                    rbuf[rcnt++] = b;
                }
            }
            // Если ждем буфер OK 
            if (rec_stage == 1)
            {
                // OK is matched only at the start of the buffer. If the first 4 bytes differ,
                // everything is discarded and collection starts over.
                if (rcnt >= 4)                      // Что-то уже наприходило
                {
                    if (str.strncmp3(rbuf, buf_ok, 4))
                    {                 // OK принят
                        ans = 1;
                    }
                    else { rcnt = 0; }
                }
            }
            // Если ждем дамп
            else if (rec_stage == 2)
            {
                // All rcnt bytes are copied, which may be more than 1026 when extra bytes arrive
                // in the same chunk. So ListTm.dump must hold up to 1280 bytes.
                if (rcnt >= Dump.sizeDump)            // Пришел дамп
                {
                    str.strncpy3(ref ListTm.dump, rbuf, rcnt);
                    // ans stays 1 and bytes keep accumulating until the next WaitAns.
                    ans = 1;
                }
            }
        }

        /// <summary>
        /// Функция перед ожиданием некоторых ответов
        /// </summary>
        /// <param name="stage">стадия приема</param>
        public static void WaitAns(int stage)
        {
            // Call this before sending a request, so bytes left over from an earlier exchange are
            // not counted.
            rec_stage = stage;
            rcnt = 0;
            ans = 0;  // стираем принятый ответ
            en = 0;     // Запрещаем сбор байт
        }

       
    }
}
