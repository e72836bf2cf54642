using System;
using System.Text;

namespace TorneVo
{
static class str
{
    /// <summary>
    /// b must have room for the UTF-8 byte count, which for non-ASCII text is larger than s.Length.
    /// </summary>
    public static int StrToByte(ref byte[] b, string s)
    {
        int nr = System.Text.Encoding.UTF8.GetByteCount(s);
        byte[] b1 = System.Text.Encoding.UTF8.GetBytes(s);
        for(int i=0; i<nr; i++)
            b[i] = b1[i];

        return nr;
    }
    public static string ByteToStr(byte[] b, int len)
    {
        if (len == 0) return "";
        string s = System.Text.Encoding.Default.GetString(b, 0, len);
        return s;
    }
    public static string strdump_read(int ind)
    {
        string s;
        byte t;
        byte[] bt = new byte[2];

        // Two upper-case hex digits of the low byte of ind. For example, 0x1A gives "read1A\r" and
        // 0x123 gives "read23\r".
        t = (byte)(((ind >> 4) & 0x0F));
        if (t < 10) bt[0] = (byte)(t + 0x30);
        else bt[0] = (byte)(t + 0x37);
        t = (byte)((ind & 0x0F));
        if (t < 10) bt[1] = (byte)(t + 0x30);
        else bt[1] = (byte)(t + 0x37);

        s = "read" + ByteToStr(bt, 2) + "\r";
        return s;
    }
    public static int GetTime(ref byte[] dst)
    {
        string s;
        int len;

        s = System.DateTime.Now.ToString("HH:mm:ss.fff");

        // dst is replaced by a new array, and the result is always 12 bytes, HH:mm:ss.fff.
        dst = System.Text.Encoding.UTF8.GetBytes(s);
        len = System.Text.Encoding.UTF8.GetByteCount(s);

        return len;
    }

    public static byte char2bcd(byte bt)
    {
        byte bt_ret;
        int i = bt;

        // Only '0'-'9' and upper-case 'A'-'F' map to 0-15. Any other byte, lower-case letters
        // included, gives 0xFF.
        if (((i >= 0x30) & (i <= 0x39)))
            bt_ret = (byte)(i - 0x30);
        else if ((i >= 0x41) & (i <= 0x46))
            bt_ret = (byte)(i - 0x37);
        else bt_ret = 0xff;

        return bt_ret;
    }
    public static byte bcd2char(byte bt, int h)
    {
        byte bt_ret;
        int i;

        if (h != 0) i = (bt >> 4) & 0x0F; else i = bt & 0x0F;
        if (i < 10) bt_ret = (byte)(i + 0x30);
        else bt_ret = (byte)(i + 0x37);
        return bt_ret;
    }
    public static int Str2HexSpace(ref byte[] dst, byte[] src, int StartIndex, int len_src)
    {
        int b1, b2, i;
        int n = 0;

        // Digit pairs are three bytes apart, one separator after each, so "1A 2B" gives 0x1A,
        // 0x2B. A bad digit returns 0, with earlier bytes already in dst.
        for (i = StartIndex; i < StartIndex + len_src; i += 3)
        {
            b1 = char2bcd(src[i]);
            if (b1 == 0xff) return 0;
            b1 <<= 4;
            b2 = char2bcd(src[i + 1]);
            if (b2 == 0xff) return 0;
            dst[n++] = (byte)(b1 + b2);
        }
        return n;
    }

    public static int Str2Hex(ref byte[] dst, byte[] src, int StartIndex, int len_src)
    {
        int b1, b2, i;
        int n = 0;

        for (i = StartIndex; i < StartIndex + len_src; i += 2)
        {
            b1 = char2bcd(src[i]);
            if (b1 == 0xff) return 0;
            b1 <<= 4;
            b2 = char2bcd(src[i + 1]);
            if (b2 == 0xff) return 0;
            dst[n++] = (byte)(b1 + b2);
        }
        return n;
    }

    public static int Char2Hex(byte[] src, int StartIndex)
    {
        int b1, b2, ret;

        b1 = char2bcd(src[StartIndex]);
        // A bad digit returns 0, the same value a valid "00" gives.
        if (b1 == 0xff) return 0;
        b1 <<= 4;
        b2 = char2bcd(src[StartIndex + 1]);
        if (b2 == 0xff) return 0;
        ret = b1 + b2;
        return ret;

    }

    public static bool strncmp3(byte[] s1, byte[] s2, int len)
    {
        int i;

        for (i = 0; i < len; i++)
        {
            if (s1[i] != s2[i])
            {
                return false;
            }
        }
        return true;
    }
    public static void strncpy3(ref byte[] dst, byte[] src, int len)
    {
        int i;

        for (i = 0; i < len; i++) dst[i] = src[i];
    }

    public static byte xor(byte[] buf, int len)
    {
        byte res=0;
        // A single byte starts from 0xFF, so {0x12} gives 0xED. Other lengths start from 0, and
        // len 0 gives 0.
        if (len == 1) res = 0xff;
        for (int i = 0; i < len; i++) res ^= buf[i];

        return res;
    }

}
}
