/*
 * Runs the device programming exchange on a BackgroundWorker thread. ProgBkgWorker1 is the DoWork
 * body: it first checks the link by sending 'T'. It then either writes ListTm.dump (when
 * conn.tmWrite is nonzero) or requests a read with 'R'. Each step calls TmRec.WaitAns before the
 * awaited send and then polls TmRec.ans in 50 ms sleeps, so the answer must be set from outside
 * this loop. Progress goes through the worker, and status text through UpdSBar.
 */
using System.ComponentModel;

namespace TorneVo
{
    static class ProgBkg1
    {
        // Update infolabel
        public delegate void updInfo(string s);
        /// <summary>
        /// UpdSBar is invoked directly by each step, so it must be assigned before the worker runs.
        /// </summary>
        public static updInfo UpdInfo;
        // Update main label
        public delegate void updLabel(string s);
        public static updLabel UpdLabel;
        // Update status bar
        public delegate void updSBar(string s);
        public static updSBar UpdSBar;

        public static int ProgTmStep1(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bgworkProg = sender as BackgroundWorker;
            int i, j;
            byte[] buf = new byte[10];
            int numSteps = 4;

            UpdSBar("Установка связи");
            // Up to three attempts (i from 1 to 3); each sends 'T' and waits up to 20×50 ms, about
            // one second, for an answer.
            for (i = 1; i < numSteps; i++)
            {
                if (bgworkProg.CancellationPending)
                {
                    e.Cancel = true;
                    break;
                }
                TmRec.WaitAns(1);
                PortLog.PrgLog("T ", 0, 0);
                buf[0] = (byte)'T';
                SerPort.WrPort(buf, 1, 1, 0);
                for (j = 0; j < 20; j += 1)
                {
                    System.Threading.Thread.Sleep(50);
                    if (TmRec.ans != 0)
                        break;
                }
                if (TmRec.ans != 0)
                    break;

                // Progress rises by maxProgress/4 per failed attempt; with maxProgress 1000 it
                // reports 250, 500 and 750.
                bgworkProg.ReportProgress(i * (conn.maxProgress / numSteps));
            }
            if (TmRec.ans != 0)
            {
                return(1);
            }
            // Also reached on cancellation, unless an answer had already arrived.
            return (0); // Нет связи
        }

        public static int ProgTmStep2(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bgworkProg = sender as BackgroundWorker;
            int i, j;
            byte[] buf = new byte[256];
            int numSteps = 4;

            // Пишем ключи ТМ
            UpdSBar("Запись");
            buf[0] = (byte)'W';
            SerPort.WrPort(buf, 1, 1, 0);
            // Pause after the 'W' command before the first block is sent.
            System.Threading.Thread.Sleep(500);
            for (i = 0; i < conn.num_block; i++)
            {
                if (bgworkProg.CancellationPending)
                {
                    e.Cancel = true;
                    break;
                }
                for (j = 0; j < conn.numbyte_in_packet; j++)
                {
                    // Packet i is the slice starting at i*numbyte_in_packet; with 16 bytes per
                    // packet, packet 2 is dump[32..47].
                    buf[j] = ListTm.dump[i * conn.numbyte_in_packet + j];
                }
                SerPort.WrPort(buf, conn.numbyte_in_packet, 0, 0);
                bgworkProg.ReportProgress(i);
            }
            if (e.Cancel)
                return (0);
            TmRec.WaitAns(1);
            for (j = 0; j < 2; j++)
            {
                // The final two bytes of the dump are sent separately, after WaitAns, and the
                // device's answer is awaited after them.
                buf[j] = ListTm.dump[Dump.sizeDump - 2 + j];
            }
            SerPort.WrPort(buf, 2, 0, 0);

            // Up to four rounds of 10×50 ms, about two seconds in total; progress continues past
            // num_block.
            for (i = 0; i < numSteps; i++)
            {
                if (bgworkProg.CancellationPending)
                {
                    e.Cancel = true;
                    break;
                }
                for (j = 0; j < 10; j += 1)
                {
                    System.Threading.Thread.Sleep(50);
                    if (TmRec.ans != 0)
                        break;
                }
                if (TmRec.ans != 0)
                    break;
                bgworkProg.ReportProgress(conn.num_block + i);
            }
            if (TmRec.ans != 0)
            {
                return (1);
            }
            return (0); // Нет связи
        }

        public static int ProgTmStep3(object sender, DoWorkEventArgs e)
        {
            // Читаем ключи ТМ
            BackgroundWorker bgworkProg = sender as BackgroundWorker;
            int i, j;
            byte[] buf = new byte[10];
            int numSteps = 10;
            
            UpdSBar("Чтение");
            // The read waits with argument 2, unlike the 1 used for the link check and the write.
            TmRec.WaitAns(2);
            buf[0] = (byte)'R';
            SerPort.WrPort(buf, 1, 1, 0);
            // Up to ten rounds of about one second each for the read answer.
            for (i = 0; i < numSteps; i++)
            {
                if (bgworkProg.CancellationPending)
                {
                    e.Cancel = true;
                    break;
                }
                for (j = 0; j < 20; j += 1)
                {
                    System.Threading.Thread.Sleep(50);
                    if (TmRec.ans != 0)
                        break;
                }
                if (TmRec.ans != 0)
                    break;
                bgworkProg.ReportProgress(i);
            }
            if (TmRec.ans == 0)
                return (0);
            // An answer alone is not success: ListTm.ReadDump must also return true.
            if (ListTm.ReadDump())
                return (1);
            else
                return (0);
        }
        public static void ProgBkgWorker1(object sender, DoWorkEventArgs e)
        {
            // Устанавливаем связь
            if (ProgTmStep1(sender, e) == 0)
            {
                e.Result = "Нет связи";
                return;
            }
            // conn.tmWrite chooses the write or read branch; a failure in either gives the same
            // result text.
            if (conn.tmWrite != 0)
            {
                if (ProgTmStep2(sender, e) == 0)
                {
                    e.Result = "Нет связи";
                    return;
                }
            }
            else
            {
                if (ProgTmStep3(sender, e) == 0)
                {
                    e.Result = "Нет связи";
                    return;
                }
            }
            // Здесь код успешного завершения задачи
            e.Result = "OK";
        }
    }
}
