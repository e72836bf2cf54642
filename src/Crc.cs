/*
 * Computes two checksums: a 16-bit CRC with the reflected CCITT polynomial 0x8408, started at
 * 0xFFFF with no final inversion, and the Dallas 1-Wire CRC-8 used to validate stored keys. The
 * 16-bit routines feed bytes one by one through crc1, and crc8 drives crc81 the same way over a
 * byte buffer.
 */
using System;

namespace TorneVo
{
    static class Crc
    {
        /// <summary>
        /// Handles one byte LSB first: the byte is XORed into the low half of the running value,
        /// shifted through eight rounds with 0x8408, then combined with the old high byte shifted
        /// down.
        /// </summary>
        private static ushort crc1(byte d, UInt16 crc16)
        {
            byte i;
            UInt16 tmp;

            tmp = (UInt16)((d ^ (byte)crc16) & 0xff);

            i = 8;
            do
            {
                if ((tmp & 0x0001) != 0)
                {
                    tmp >>= 1;
                    tmp ^= 0x8408;
                }
                else
                {
                    tmp >>= 1;
                }
            } while (--i != 0);
            crc16 = (ushort)((tmp) ^ (crc16 >> 8));

            return crc16;
        }

        //------------ расчет контрольной суммы указанной длины ----------------
        public static void Crc16(byte[] src, int off_src, int len, ref byte[] dst, int off_dst)
        {
            UInt16 crc;

            crc = 0xffff;
            for (int j = 0; j < len; j++)
            {
                crc = Crc.crc1(src[j + off_src], crc);
            }
            // Stores the result high byte first, so a CRC of 0x1234 puts 0x12 at off_dst and 0x34
            // after it.
            dst[off_dst] = (byte)(crc >> 8);
            dst[off_dst + 1] = (byte)(crc & 0xff);
        }

        //------------ расчет контрольной суммы указанной длины ----------------
        public static UInt16 Crc16(byte[] src, int off_src, int len)
        {
            UInt16 crc;
            crc = 0xffff;
            for (int j = 0; j < len; j++)
            {
                crc = Crc.crc1(src[j + off_src], crc);
            }
            return crc;
        }

        //------------ контрольная сумма посылки Dallas ------------------------

        public static byte crc81(byte b1, byte c)
        {
            int i;
            int crc = c;
            int b = b1;

            for (i = 0; i < 8; i++)
            {
                if (((crc ^ b) & 1) != 0)
                {
                    crc ^= 0x18;
                    crc >>= 1;
                    crc |= 0x80;
                }
                else
                    crc >>= 1;
                b >>= 1;
            }
            return (byte)crc;
        }

        /// <summary>
        /// Expects the key bytes in reverse order with the CRC byte at buf[0]: for len 8 the CRC
        /// runs over buf[7] down to buf[1] and must equal buf[0]. len may be at most 16, the size
        /// of buf8.
        /// </summary>
        public static bool crc8(byte[] buf, int len)
        {
            int i;
            byte crc = 0;
            byte b;
            bool flagNot0 = false;
            bool fl = false;
            byte[] buf8 = new byte[16];

            // построить буфер длиной 8 байт, в обратном порядке
            for (i = 0; i < len; i++)
                buf8[i] = buf[len - i - 1];

            // A buffer whose data bytes are each 0x00 or 0xFF returns false without a CRC, so an
            // all-zero key, whose CRC would also be zero, is rejected; len 0 also gives false.
            for (i = 0; i < len - 1; i++)
                if ((buf8[i] != 0) && (buf8[i] != 0xff))
                {
                    flagNot0 = true;
                    break;
                }

            if (flagNot0)
            {
                // CRC для всех предыдущих, кроме последнего
                for (i = 0; i < len - 1; i++)
                {
                    b = buf8[i];
                    crc = crc81(b, crc);
                }
                if (buf8[len - 1] == crc) fl = true; // сумма равна последнему байту
            }
            return fl;
        }
    } // class Crc
} // namespace TorneVo
