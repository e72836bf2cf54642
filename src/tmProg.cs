/*
 * Prepares the dump for a read or write, opens the port at 57600 if it is closed, and returns 0
 * when it still will not open. Otherwise it starts programming on the main form and returns 1.
 */
using System.Windows.Forms;
using System.IO.Ports;
namespace TorneVo
{
    static class TmProg
    {
        //----------------------------------------
        public static int ProgTm(int write)
        {
            conn.tmWrite = write;
            ListTm.PrepDump(write);
            if (!SerPort.IsOpen())
            {
                SerPort.OpenPort(57600);
            }
            if (!SerPort.IsOpen())
            {
                return 0;
            }
            Form1 sp = Application.OpenForms[0] as Form1;
            sp.StartProgTm();
            return 1;
        }
        public static byte[] tbuf = new byte[4096];

    } //TM
} //namespace
