/*
 * Стенд-ин контроллера LORNEREX 16: самого контроллера здесь нет.
 * Открывает дальний конец пары псевдотерминалов socat и отвечает, как прошивка,
 * по протоколу из ProgBkg1.cs, TmRec.cs и Dump.cs:
 *   T - проверка связи, ответ OK\r\n;
 *   W - далее 1024 байта дампа и CRC16 (старший байт первым); при верной CRC
 *       дамп сохраняется и ответ OK\r\n, при ошибке CRC ответа нет;
 *   R - отправка сохраненных 1026 байт (дамп и CRC).
 * Вначале дамп пустой: 1024 нулевых байта и их CRC.
 * Запуск: mono Lornerex16.exe <путь к псевдотерминалу>
 */
using System;
using System.IO;
using System.Text;

namespace TorneVo
{
    static class Program
    {
        static byte[] dump = new byte[1026];
        static byte[] ok = Encoding.ASCII.GetBytes("OK\r\n");

        static void Main(string[] args)
        {
            Crc.Crc16(dump, 0, 1024, ref dump, 1024);
            using (FileStream rd = new FileStream(args[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1))
            using (FileStream wr = new FileStream(args[0], FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1))
            {
                int cmd;
                while ((cmd = rd.ReadByte()) >= 0)
                {
                    if (cmd == 'T')
                    {
                        Send(wr, ok, ok.Length);
                        Console.WriteLine("T -> OK");
                    }
                    else if (cmd == 'W')
                    {
                        Write(rd, wr);
                    }
                    else if (cmd == 'R')
                    {
                        Send(wr, dump, dump.Length);
                        Console.WriteLine("R -> " + dump.Length + " bytes");
                    }
                }
            }
        }

        //------------ прием дампа с CRC ---------------------------------------
        static void Write(FileStream rd, FileStream wr)
        {
            byte[] buf = new byte[1026];
            int n = 0;
            int r;

            while (n < buf.Length && (r = rd.Read(buf, n, buf.Length - n)) > 0)
            {
                n += r;
            }
            ushort crc = Crc.Crc16(buf, 0, 1024);
            if (n == buf.Length && crc == (buf[1024] << 8) + buf[1025])
            {
                Array.Copy(buf, dump, buf.Length);
                Send(wr, ok, ok.Length);
                Console.WriteLine("W " + n + " bytes, CRC ok -> OK");
            }
            else
            {
                Console.WriteLine("W " + n + " bytes, CRC error -> no answer");
            }
        }

        static void Send(FileStream wr, byte[] b, int len)
        {
            wr.Write(b, 0, len);
            wr.Flush();
        }
    }
}
