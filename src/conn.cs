/*
 * Holds the shared connection state as static fields and parses device replies. WaitAns resets the
 * reply buffer and sets stage_connect. RecAnswerProg appends each received chunk to AnswerBuf, and
 * RecAnswer reads it according to the stage and sets ans when the expected reply has arrived.
 * CheckDevAndFile compares the device identity captured in stage 2 with the firmware file's device
 * name. SerPort also reads and writes the USB watch flags kept here.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using TorneVo;

static class conn
{
    /// <summary>
    /// Reply bytes collected since the last WaitAns. RecAnswerProg stores at most 100 of them.
    /// </summary>
    public static byte[] AnswerBuf = new byte[1024];
    public static int AnswerCnt {get; set;}
    public static int WaitAnswer {get; set;}
    /// <summary>
    /// 0 while waiting. 1 when the expected reply was seen. 2 when byte 0x1f arrived in stages 21
    /// or 22.
    /// </summary>
    public static int ans {get; set;}
    public static int result {get; set;}

    public static byte[] rbuf = new byte[1024];
    public static FileStream fs_prg;

    public static int num_block;
    public static int numbyte_in_packet;

    public static string strDeviceFact;
    public static string strNameDevice;
    public static string strVers;

    public static string str_id;

    public static int logger_on {get; set;}
    public static int programming_on {get; set;}
    public static int dg2010 {get; set;}
    public static int typeDev {get; set;}
    public static int baud_before_2010 {get; set;} 
    public static int TryCountConnect {get; set;}
    public static int stage_connect {get; set;} 
    public static string str_prog; 
    public static string str_prog_r; 
    public static int number_step; 

    public static int port_usb {get; set;}
    /// <summary>
    /// State for SerPort.check_usb_port: 0 idle, 1 watching, 2 just removed, 3 waiting for return.
    /// </summary>
    public static int UsbPortOpened{get; set;}
    public static int UsbSilicon {get; set;}
    public static int debfile {get; set;}

    public static int portusb_closed {get; set;}
    public static int waitcnt {get; set;}
    public static int stage_vers {get; set;}
    public static int msg {get; set;}
    public static int set {get; set;}
    public static int f8500full {get; set;}
    public static Boolean send_ack{get ; set;}

    public static string str_stm;
    public static int stm_len;
    public static byte stm_erase;
    public static int stm_rec ;
    /// <summary>
    /// Filled by RecAnswer in stages 21–23. RecAnswerProg's 100-byte cap keeps the copy within its
    /// 256 bytes.
    /// </summary>
    public static byte[] stm_buf = new byte[256];
    public static int ok_cnt;
    public static int tmWrite;
    public static int maxProgress;
    //--------------------------------
    public static void Init()
    {
        WaitAnswer = 0;
        stage_connect = 0;
        programming_on = 0;
        logger_on = 0;
        UsbPortOpened = 0;
        set = 0;
        f8500full = 0;
        send_ack = false;
        UsbSilicon = 0;
        str_prog_r = "RFA:1";
        ok_cnt = 0;
    }

    //------------------------
    public static int checkAns(byte[] rbuf, int n)
    {
        // Returns 1 when the window ends in "OK\r\n". With n = 5 the first byte is skipped. Any n
        // other than 4 or 5 returns 1 without checking.
        int r = 1;
        int k = 0;

        if (n == 5)
        {
            k++;
            if(rbuf[k++] != 'O') r = 0;
            if(rbuf[k++] != 'K') r = 0;
            if(rbuf[k++] != 0x0d) r = 0;
            if(rbuf[k++] != 0x0a) r = 0;
        }
        else if (n == 4)
        {
            if (rbuf[k++] != 'O') r = 0;
            if (rbuf[k++] != 'K') r = 0;
            if (rbuf[k++] != 0x0d) r = 0;
            if (rbuf[k++] != 0x0a) r = 0;
        }
        return r;
    }
    public static int checkAnsStm(byte[] rbuf, int n)
    {
        int r = 1;
        int k = 0;

        if (n == 5)
        {
            k++;
            if (rbuf[k++] != 'O') r = 0;
            if (rbuf[k++] != 'K') r = 0;
            if (rbuf[k++] != 0x0d) r = 0;
            if (rbuf[k++] != 0x0a) r = 0;
        }
        else if (n == 4)
        {
            if (rbuf[k++] != 'O') r = 0;
            if (rbuf[k++] != 'K') r = 0;
            if (rbuf[k++] != 0x0d) r = 0;
            if (rbuf[k++] != 0x0a) r = 0;
        }
        return r;
    }

    public static void RecAnswer1(byte[] bb, int AnswerCnt, int cnt)
    {
        int i;
        int n1;
        // Slides a 4-byte window ending at each newly added byte, so "OK\r\n" is found even if it
        // was split across chunks. Example: AnswerCnt 10, cnt 3 checks bb[4..7], bb[5..8] and
        // bb[6..9].
        for (int k = 1; k <= cnt; k++)
        {
            n1 = AnswerCnt - cnt + k;
            if (n1 >= 4)
            {
                for (i = 0; i < 4; i++)
                {
                    rbuf[i] = bb[n1 + i - 4];
                }
                if (checkAns(rbuf, 4) != 0)
                {
                    ans = 1;
                }
            }
        }
    }
    //------------------------------
    public static void RecAnswer(byte[] bb, int AnswerCnt, int cnt)
    {
        int i;
        int n1;
        int len;

        // Stages 1 and 11 use a 5-byte window. That still tests "OK\r\n" but requires at least one
        // byte before it.
        if (stage_connect == 1)
        {
            len = 5;
        }
        else if (stage_connect == 2)
        {
            len = 4;
        }
        else if (stage_connect == 11)
        {
            len = 5;
        }
        else if (stage_connect == 12)
        {
            len = 4;
        }
        else
        {
            len = 4;
        }

        // Stage 4 keeps the version text only when exactly 21 bytes have arrived, and returns
        // without the OK scan.
        if (stage_connect == 4)
        {
            if (AnswerCnt == 21)
            {
                strVers = str.ByteToStr(bb, 21);
            }
            return;
        }
        else if (stage_connect == 5)
        {
            ans = 1;
        }
        else if (stage_connect == 2)
        {
            // At exactly 36 bytes, bytes 4 to 23 are decoded as UTF-8 into the device identity
            // used by CheckDevAndFile.
            if (AnswerCnt == 36)
            {
                string s = System.Text.Encoding.UTF8.GetString(bb, 4, 20);
                strDeviceFact = s;
            }
        }
        // Stage 21 accepts the first 'y', stage 22 needs a second 'y', and stage 23 accepts any
        // data. In stages 21 and 22, 0x1f gives ans = 2. The OK scan below still runs afterwards.
        if (stage_connect == 21)
        {
            for (i = 0; i < AnswerCnt; i++)
            {
                stm_buf[i] = bb[i];
                if (bb[i] == 'y')
                {
                    ans = 1;
                    break;
                }
                else if (bb[i] == 0x1f)
                {
                    ans = 2;
                    break;
                }
            }
            stm_len = AnswerCnt;
        }
        else if (stage_connect == 22)
        {
            int y = 0;
            for (i = 0; i < AnswerCnt; i++)
            {
                stm_buf[i] = bb[i];

                if (bb[i] == 'y')
                {
                    y++;
                    if (y > 1)
                    {
                        ans = 1;
                    }
                }
                else if (bb[i] == 0x1f)
                {
                    ans = 2;
                }
            }
            stm_len = AnswerCnt;
        }
        else if (stage_connect == 23)
        {
            ans = 1;
            for (i = 0; i < AnswerCnt; i++)
            {
                stm_buf[i] = bb[i];
            }
            stm_len = AnswerCnt;
        }

        for (int k = 1; k <= cnt; k++)
        {
            n1 = AnswerCnt - cnt + k;
            if (n1 >= len)
            {
                for (i = 0; i < len; i++)
                {
                    rbuf[i] = bb[n1 + i - len];
                }
                if (checkAns(rbuf, len) != 0)
                {
                    ans = 1;
                }
            }
        }
    }
    //-------------------
    public static void RecAnswerProg(byte[] bb, int cnt)
    {
        for (int k = 0; k < cnt; k++)
        {
            // Bytes past the 100th are dropped, but RecAnswer still gets the full chunk size in
            // cnt.
            if (AnswerCnt < 100)
            {
                AnswerBuf[AnswerCnt++] = bb[k];
            }
        }
        RecAnswer(AnswerBuf, AnswerCnt, cnt);
    }
    //------------------------
    public static void WaitAns(byte stage)
    {
        ans = 0;
        AnswerCnt = 0;
        WaitAnswer = 1;
        stm_rec = 0;

        stage_connect = stage;
        // Stages above 20 are the ones RecAnswer copies into stm_buf, so stm_len restarts at 0.
        if(stage > 20)
        {
            stm_rec = 1;
            stm_len = 0;
        }
    }

    //--------------------------
    public static int CheckDevAndFile()
    {
        string sDevice = "unknown";
        int er = 0;

        if (!String.IsNullOrEmpty(strDeviceFact))
        {
            // The identity is used only when longer than 18 characters, and only its first 14 are
            // compared. Otherwise the device stays "unknown", which counts as a mismatch.
            if (strDeviceFact.Length > 18)
            {
                sDevice = strDeviceFact.Substring(0, 14);
            }
        }

        if (dg2010 == 0)
        {
            if (sDevice != strNameDevice)
            {
                // These device/file pairs are accepted even though the names differ. Any other
                // difference sets er.
                if (sDevice == "21xx        12" && strNameDevice == "2128        12")
                {

                }
                else if (sDevice == "21xx        11" && strNameDevice == "212P        11")
                {

                }
                else if (sDevice == "21xx        12" && strNameDevice == "212P        12")
                {

                }
                else if (sDevice == "21xx        13" && strNameDevice == "212P        13")
                {

                }
                else if (sDevice == "21xx        14" && strNameDevice == "212P        14")
                {

                }
                else if (sDevice == "2127        14" && strNameDevice == "212P        14")
                {

                }
                else if (sDevice == "2025        01" && strNameDevice == "2025        02")
                {

                }
                else
                {
                    er = 1;
                }
            }
        }

        if (er != 0)
        {
            string ss1;
            if (sDevice == "unknown")
            {
                ss1 = sDevice;
            }
            else
            {
                // Builds a short label from the first 4 characters, "v" and the text from index
                // 12. Example: "2128        12" becomes "2128v12".
                ss1 = sDevice.Substring(0, 4);
                ss1 += "v";
                ss1 += sDevice.Substring(12);
            }
            string ss = strNameDevice.Substring(0, 4);
            ss += "v";
            ss += strNameDevice.Substring(12);

            string s1 = "Этот файл прошивки не подходит.";
            string s2 = " Файл для " + ss;
            string s3 = ", устройство - " + ss1;
            MessageBox.Show(s1 + s2 + s3);
            // Returns 0 after showing the mismatch message, and 1 when the file fits or dg2010 is
            // nonzero.
            return 0;
        }
        return 1;
    }
} //conn
