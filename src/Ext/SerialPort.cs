/*
 * Wraps one shared SerialPort for the whole program: it fills the port combo box, opens and closes
 * the port, reads incoming bytes and writes commands, and uses WMI to find a USB serial device and
 * watch it disappear and come back. Init must run first, because it hooks DataReceived and applies
 * the saved port name and baud rate. Incoming data goes DataReceived → RecComPort →
 * LoggerView.logger and TmRec.rr. Status text goes out through the PortEvent, SendEvent and
 * ChangePortEvent delegates. Shared state is the static port, the busy counters that make
 * re-entrant open, close and WMI calls return early, and the conn flags that check_usb_port
 * advances one step per call.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Management;
using Microsoft.Win32;

namespace TorneVo
{
    static class SerPort
    {
        /// <summary>
        /// Single port instance used by every method here. PortName, BaudRate and Parity are set on
        /// it before Open.
        /// </summary>
        public static SerialPort serPort = new SerialPort();
        /// <summary>
        /// Busy markers. A nonzero value makes GetPortWmi, portReg and the open/close methods
        /// return at once instead of running again.
        /// </summary>
        public static int busyWmi;
        public static int busyReg;
        public static int busyPortOC ;
        private static int wmiX;
        /// <summary>
        /// Prefix compared with the start of a port's PNPDeviceID, over the prefix's length only,
        /// to recognise the target USB device.
        /// </summary>
        private static String nvVendor = "USB\\VID_2892&PID_00";
        /// <summary>
        /// COM name of the first port matching nvVendor, set by portWmi2. It stays unchanged when
        /// no port matches.
        /// </summary>
        private static String nvPort;
        /// <summary>
        /// Set only after a successful Open. CloseComPort and CloseComPortOnly call Close only
        /// while it is true.
        /// </summary>
        public static bool opened ;
        /// <summary>
        /// rbuf1 receives raw reads, and rbuf2 is the copy handed to the logger and to TmRec.rr.
        /// </summary>
        public static byte[] rbuf1 = new byte[4096];
        public static byte[] rbuf2 = new byte[4096];
        private static object lockerPortWmi = new Object();

        public delegate void PortEventHandler(string s);
        /// <summary>
        /// StatusPort calls this with "open" or "close" so the UI can show port state. It is
        /// skipped when nothing is attached.
        /// </summary>
        public static PortEventHandler PortEvent;
        public delegate void SendEventHandler(string s);
        public static SendEventHandler SendEvent;
        public delegate void ChangePortEventHandler(string s);
        /// <summary>
        /// Invoked directly by check_usb_port with the newly chosen port name, so a handler must be
        /// attached before that branch can run.
        /// </summary>
        public static ChangePortEventHandler ChangePortEvent;

        //------------------------
        public static void cboxPortInit(Form1 f1)
        {
            // Lists the ports and selects the saved port or the detected device port. If both are
            // present, the one later in the list wins. Example: ports COM1, COM3, COM5 with saved
            // COM3 and device on COM5 give n1 = 2.
            String[] ports = SerialPort.GetPortNames();
            int k = 0;
            int n1 = 0;
            // Cleared before portWmi2 so a name from an earlier scan cannot match when the device
            // is now absent.
            nvPort = "";
            portWmi2();
            f1.cboxPort1.Items.Clear();
            foreach (string s in ports)
            {
                f1.cboxPort1.Items.Add(s);
                if (s == classSet.portName)
                {
                    n1 = k;
                }
                if (nvPort != "" && s == nvPort)
                {
                    n1 = k;
                }
                k++;
            }
            // With no ports found, COM1 is added so that SelectedIndex 0 still points to an item.
            if (k == 0)
            {
                f1.cboxPort1.Items.Add("COM1");
            }
            f1.cboxPort1.SelectedIndex = n1;
        }
        //--------------------------------
        public static void cboxPortChanged(String text)
        {
            // k records whether the port was open, so it is reopened at the stored baud only in
            // that case.
            int k = 0;
            if (classSet.portName != text)
            {
                if (serPort.IsOpen == true)
                {
                    k = 1;
                    // The port must be closed before PortName changes, because SerialPort refuses
                    // a new name while open.
                    CloseComPort();
                }
                classSet.portName = text;
                serPort.PortName = classSet.portName;
                StatusPort("close");
                if (k == 1)
                {
                    OpenPort(0);
                }
            }
        }

        //------------------------
        public static void Init(Form1 f1)
        {
            serPort.BaudRate = 1200;
            serPort.RtsEnable = true;
            // DataReceived is raised on a secondary thread, so RecComPort and everything it calls
            // runs off the UI thread.
            serPort.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(serPort_DataReceived);
            // The combo box is filled before classSet.portName is applied to the port.
            cboxPortInit(f1);
            serPort.PortName = classSet.portName;
            serPort.BaudRate = classSet.BaudOfPort;
            busyWmi = 0;
            busyReg = 0;
            busyPortOC = 0;
            opened = false;
            wmiX = 0;
        }

        private static void StatusPort(string s)
        {
            if (PortEvent != null)
            {
                PortEvent(s);
            }
        }
        private static void SendPort(string s)
        {
            if (SendEvent != null)
            {
                SendEvent(s);
            }
        }
        private static int rcnt1;
        private static int rcnt2;
        //------------------------
        public static void RecComPort()
        {
            // Takes at most 100 bytes per call. An exception from BytesToRead counts as zero
            // bytes.
            int rbytes = 0;
            rcnt1 = 0;
            rcnt2 = 0;

            try
            {
                rbytes = serPort.BytesToRead;
            }
            catch { };
            if (rbytes == 0)
            {
                busyD = 0;
                return;
            }
            if (rbytes > 100)
                rcnt1 = 100;
            else
                rcnt1 = rbytes;
            try
            {
                // Read can return fewer bytes than requested, so rcnt1 is replaced with the actual
                // count before copying.
                rcnt1 = serPort.Read(rbuf1, 0, rcnt1);
            }
            catch { return; }
            for (int i = 0; i < rcnt1; i++)
            {
                rbuf2[i] = rbuf1[i];
            }
            rcnt2 = rcnt1;

            LoggerView.logger(rbuf2, rcnt2);
            TmRec.rr(rbuf2, rcnt2);
        }

        private static int busyD;
        //-----------------------
        public static void serPort_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            // Each RecComPort call takes at most 100 bytes, so one event consumes at most 200.
            RecComPort();
            RecComPort();
        }

        //--------------------------
        public static void OpenPort(int baud)
        {
            string sb = "";
            if (serPort.IsOpen == true)
            {
                return;
            }
            // This overload always resets parity to None, unlike the two-argument overload.
            serPort.Parity = Parity.None;
            opened = false;
            // A baud of 0 keeps classSet.BaudOfPort. Any other value is stored there as the new
            // setting.
            if (baud != 0)
            {
                classSet.BaudOfPort = baud;
                serPort.BaudRate = classSet.BaudOfPort;
                StatusPort("close");
            }
            serPort.BaudRate = classSet.BaudOfPort;

            sb = "";
            // Marks an open in progress so that OpenPortFromMsg and CloseComPort back off until it
            // finishes.
            busyPortOC = 1;
            try
            {
                serPort.Open();
            }
            catch (IOException)
            {
                sb = "1";
            }
            catch (UnauthorizedAccessException)
            {
                sb = "2";
            }
            catch (InvalidOperationException)
            {
            }
            busyPortOC = 0;
            if (serPort.IsOpen == false)
            {
                if (sb == "1")
                {
                    MessageBox.Show("Порт не существует, перезапустите устройство. Port don't exist.");
                }
                else
                {
                    MessageBox.Show("Порт занят.\r\nЗакройте COM порт в другой программе\r\nили выберите другой порт. Port busy");
                }
            }
            if (serPort.IsOpen)
            {
                // After a successful open, GetPortWmi checks whether this port belongs to the
                // recognised USB device. It also sets the conn flags that check_usb_port watches.
                GetPortWmi();
                PortLog.PrgLog("\r\n opened port: " + classSet.portName, 0, 1);
                StatusPort("open");
                opened = true;
            }
        }

        //--------------------------
        public static void OpenPort(int baud, int parity)
        {
            string sb = "";
            if (serPort.IsOpen == true)
            {
                return;
            }
            // Parity 0 leaves the port's previous parity unchanged. Any other value sets Even.
            if (parity != 0)
            {
                serPort.Parity = Parity.Even;
            }
            opened = false;
            if (baud != 0)
            {
                classSet.BaudOfPort = baud;
                serPort.BaudRate = classSet.BaudOfPort;
                StatusPort("close");
            }
            // The effective baud is saved to RestoreBaud, and the port then opens at 115200
            // whatever was passed. Example: baud 9600 stores 9600 in BaudOfPort and RestoreBaud,
            // then opens at 115200.
            classSet.RestoreBaud = classSet.BaudOfPort;
            classSet.BaudOfPort = 115200;
            serPort.BaudRate = classSet.BaudOfPort;

            sb = "";
            busyPortOC = 1;
            try
            {
                serPort.Open();
            }
            catch (IOException)
            {
                sb = "1";
            }
            catch (UnauthorizedAccessException)
            {
                sb = "2";
            }
            catch (InvalidOperationException)
            {
            }
            busyPortOC = 0;
            if (serPort.IsOpen == false)
            {
                if (sb == "1")
                {
                    MessageBox.Show("Порт не существует, перезапустите устройство. Port don't exist.");
                }
                else
                {
                    MessageBox.Show("Порт занят.\r\nЗакройте COM порт в другой программе\r\nили выберите другой порт. Port busy");
                }
            }
            if (serPort.IsOpen)
            {
                GetPortWmi();
                PortLog.PrgLog("\r\n opened port: " + classSet.portName, 0, 1);
                StatusPort("open");
                opened = true;
                return;
            }
            serPort.BaudRate = classSet.BaudOfPort;
        }


        //------------------------
        public static void OpenPortWoInfo(int baud)
        {
            // Opens quietly with no status event, message, busy flag or WMI check. Failures are
            // swallowed and leave opened unchanged.
            if (baud != 0)
            {
                classSet.BaudOfPort = baud;
                serPort.BaudRate = classSet.BaudOfPort;
            }
            serPort.BaudRate = classSet.BaudOfPort;
            try
            {
                serPort.Open();
            }
            catch
            {
            }
            if (serPort.IsOpen)
            {
                opened = true;
            }
        }

        //--------------------------
        public static Boolean IsOpen()
        {
            if (serPort.IsOpen)
                return true;
            else
                return false;
        }
        //--------------------------
        public static void CloseAndOpenPortWoInfo(int baud)
        {
            // Closes without checking opened or busyPortOC, then reopens with the possibly new
            // baud.
            serPort.Close();
            opened = false;
            if (baud != 0)
            {
                classSet.BaudOfPort = baud;
                serPort.BaudRate = classSet.BaudOfPort;
            }
            serPort.BaudRate = classSet.BaudOfPort;
            try
            {
                serPort.Open();
            }
            catch
            {
            }
            if (serPort.IsOpen)
            {
                opened = true;
            }
        }

        //-------------------------
        public static int OpenPortFromMsg()
        {
            // Returns 1 when the port is open, whether it already was or has just opened, and 0
            // otherwise. It reuses the current PortName and BaudRate.
            int r = 0;
            // If another open or close is running, "xxOpening" is reported and 0 is returned
            // without touching the port.
            if (busyPortOC != 0)
            {
                SendPort("xxOpening");
                return r;
            }
            if (serPort.IsOpen == true)
            {
                r = 1;
                return r;
            }
            try
            {
                serPort.Open();
            }
            catch
            {
            }
            if (serPort.IsOpen == true)
            {
                StatusPort("open");
                r = 1;
                opened = true;
            }
            else
            {
                opened = false;
            }
            return r;
        }
        //--------------------------
        public static void RestartPort()
        {
            // Runs only when classSet.Restart is 1. The port is cycled only if it was open, and
            // the request flag is then cleared.
            if (classSet.Restart == 1)
            {
                if (serPort.IsOpen == true)
                {
                    CloseComPort();
                    OpenPort(0);
                }
                classSet.Restart = 0;
                if (serPort.IsOpen == true)
                {
                    StatusPort("open");
                }
                else
                {
                    StatusPort("close");
                }
            }
        }

        //---------------------
        public static void CloseComPort()
        {
            // If an open or close is already running, "xxClosing" is reported and this call does
            // nothing.
            if (busyPortOC != 0)
            {
                SendPort("xxClosing");
                return;
            }
            busyPortOC = 1;
            if (opened == true)
            {
                try
                {
                    serPort.Close();
                }
                catch
                {
                };
            }
            opened = false;
            StatusPort("close");
            // Clearing these flags stops check_usb_port from treating the port as a watched USB
            // device.
            conn.UsbPortOpened = 0;
            conn.UsbSilicon = 0;
            PortLog.PrgLog("\r\nPort closed", 0, 1);
            busyPortOC = 0;
        }

        //---------------------
        public static void CloseComPortOnly()
        {
            // Same as CloseComPort, but it sends no status event and no log entry, and leaves the
            // conn USB flags as they are.
            if (busyPortOC != 0)
            {
                SendPort("xxClosing2");
                return;
            }
            busyPortOC = 1;
            if (opened == true)
            {
                try
                {
                    serPort.Close();
                }
                catch
                {
                };
            }
            busyPortOC = 0;
            opened = false;
        }

        //------------------------
        public static void GetPortWmi()
        {
            String ss = "SELECT * FROM Win32_SerialPort";
            String sPorts = "";
            String sb;
            String vPort = "Silicon ";
            String devIdOld = "";

            String s3 = "(COM";

            int r;
            int nv = 0;
            int si = 0;

            // busyWmi guard; the query and flag updates below run only when no other GetPortWmi is
            // active.
            if (busyWmi != 0)
            {
                return;
            }
            busyWmi = 3;
            conn.UsbPortOpened = 0;
            conn.UsbSilicon = 0;
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(ss);
            PortLog.PrgLog("\r\nGet ports info: ", 0, 1);
            conn.port_usb = 0;
            conn.str_id = "";
            // The first port whose PNPDeviceID starts with nvVendor ends the search. Otherwise the
            // last port named with the "Silicon " prefix is kept.
            foreach (ManagementObject queryObj in searcher.Get())
            {
                sPorts = queryObj["Name"].ToString();

                PortLog.PrgLog("\r\n" + sPorts, 0, 1);
                sb = queryObj["PNPDeviceID"].ToString();
                PortLog.PrgLog("\r\n" + sb, 0, 1);
                if (String.Compare(sb, 0, nvVendor, 0, nvVendor.Length) == 0)
                {
                    devIdOld = sPorts;
                    nv = 1;
                    break;

                }
                else if (String.Compare(sPorts, 0, vPort, 0, vPort.Length) == 0)
                {
                    devIdOld = sPorts;
                    si = 1;
                }

            }

            if (nv == 1)
            {
                sPorts = devIdOld;
                r = sPorts.IndexOf(s3);

                // Cuts the COM name out of the bracketed WMI name. Example: "Port (COM5)" has
                // length 11 and "(COM" at index 5, so Substring(6, 4) gives "COM5".
                sb = sPorts.Substring(r + 1, sPorts.Length - r - 2);
                // Flags are set only when the detected port is the one just opened. UsbPortOpened
                // = 1 starts the removal watch in check_usb_port.
                if (sb == classSet.portName)
                {
                    conn.port_usb = 1;
                    PortLog.PrgLog("\r\n Choise port ZenvoFen ", 0, 1);
                    conn.UsbPortOpened = 1;
                }
            }
            else if (si == 1)
            {
                sPorts = devIdOld;
                r = sPorts.IndexOf(s3);
                sb = sPorts.Substring(r + 1, sPorts.Length - r - 2);
                if (sb == classSet.portName)
                {
                    PortLog.PrgLog("\r\n Choise port 1425 ", 0, 1);
                    conn.UsbSilicon = 1;
                }
            }
            busyWmi = 0;
        }

        public static Boolean portReg()
        {

            String regCom = "HARDWARE\\DEVICEMAP\\SERIALCOMM";
            String stringR = "";
            Boolean r = false;

            if (busyReg != 0)
            {
                return r;
            }
            busyReg = 1;
            // Reports whether the registry serial-port map has a non-empty value under the
            // "\Device\USBSER000" name. A missing value reads as "".
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(regCom);
            if (regKey != null)
            {
                stringR = (string)regKey.GetValue("\\Device\\USBSER000", "");
                if (stringR != "")
                {
                    r = true;
                }
            }
            if (regKey != null)
            {
                try
                {
                    regKey.Close();
                }
                catch
                {
                }
            }
            busyReg = 0;
            return r;
        }
        public static Boolean portWmi()
        {
            String ss = "SELECT DeviceID FROM Win32_SerialPort";
            Boolean r = false;

            // Returns true when classSet.portName is among the WMI serial port DeviceIDs. A failed
            // query returns false.
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(ss);
            try
            {
                foreach (ManagementObject queryObj in searcher.Get())
                {
                    if (queryObj["DeviceID"].ToString() == classSet.portName)
                    {
                        r = true;
                        break;
                    }
                }
            }
            catch
            {
            }
            return r;
        }
        public static Boolean portWmi4()
        {
            String ss = "SELECT DeviceID FROM Win32_SerialPort";
            Boolean r = false;

            ManagementObjectSearcher searcher = new ManagementObjectSearcher(ss);
            try
            {
                foreach (ManagementObject queryObj in searcher.Get())
                {
                    if (queryObj["DeviceID"].ToString() == classSet.portName)
                    {
                        r = true;
                        break;
                    }
                }
            }
            catch
            {
            }
            return r;
        }
        public static Boolean portWmi5()
        {
            String ss = "SELECT DeviceID FROM Win32_SerialPort";
            Boolean r = false;

            ManagementObjectSearcher searcher = new ManagementObjectSearcher(ss);
            try
            {

                foreach (ManagementObject queryObj in searcher.Get())
                {
                    if (queryObj["DeviceID"].ToString() == classSet.portName)
                    {
                        r = true;
                        break;
                    }
                }
            }
            catch
            {
            }
            return r;
        }
        public static Boolean portWmi2()
        {
            String ss = "SELECT * FROM Win32_SerialPort";
            Boolean r = false;
            String sVID = "";
            int r1;

            // Returns true when a port with the nvVendor prefix exists, and stores its COM name in
            // nvPort using the same bracket extraction as GetPortWmi.
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(ss);
            try
            {
                foreach (ManagementObject queryObj in searcher.Get())
                {
                    sVID = queryObj["PNPDeviceID"].ToString();
                    if (String.Compare(sVID, 0, nvVendor, 0, nvVendor.Length) == 0)
                    {
                        sVID = queryObj["Name"].ToString();
                        r = true;
                        break;
                    }
                }
            }
            catch
            {
            }
            if (r)
            {
                r1 = sVID.IndexOf("(COM");
                nvPort = sVID.Substring(r1 + 1, sVID.Length - r1 - 2);

            }
            return r;
        }

        //-----------------------
        public static void WrPort(byte[] b, int n, int show, int p)
        {
            string sss;

            // show selects the echo to SendEvent: 1 sends text from str.ByteToStr, 2 sends the
            // number p when LogViewProg is set, and 3 sends hex. Example for 3: bytes 0x0A, 0xFF
            // give "0A FF \r\n".
            if (show == 1)
            {
                sss = str.ByteToStr(b, n);
                SendPort(sss);
            }
            else if (show == 2)
            {
                if (classSet.LogViewProg != 0)
                {
                    sss = p + "\r\n";
                    SendPort(sss);
                }
            }
            else if (show == 3)
            {
                string s = "";
                for (int j = 0; j < n; j++)
                {
                    s += String.Format("{0:X2} ", b[j]); // Two uppercase hexadecimal digits
                }
                s += "\r\n";
                SendPort(s);
            }

            // The first n bytes are written only while the port is open. Write errors are ignored.
            if (serPort.IsOpen)
            {
                try
                {
                    serPort.Write(b, 0, n);
                }
                catch
                {
                }
            }
        }

        public static void WrPort(String s, int show)
        {
            byte[] b = new byte[544];


            // The command always ends with CR, and LF is added when CrLf is 1. n is the byte count
            // produced by str.StrToByte.
            String se = s + "\r";
            if (classSet.CrLf == 1)
            {
                se += "\n";
            }
            int n = str.StrToByte(ref b, se);

            if (show == 1)
            {
                SendPort(se);
            }

            if (serPort.IsOpen)
            {
                try
                {
                    serPort.Write(b, 0, n);
                }
                catch
                {
                }

            }
        }

        /// <summary>
        /// Sends the string exactly as converted, with no line terminator.
        /// </summary>
        public static void WrPort(String s)
        {
            byte[] b = new byte[544];

            int n = str.StrToByte(ref b, s);

            if (serPort.IsOpen)
            {
                try
                {
                    serPort.Write(b, 0, n);
                }
                catch
                {
                }

            }
        }

        //---------------------
        public static void sendAck()
        {
            byte[] b = new byte[1];
            // Acknowledgement is the single byte 'a'.
            b[0] = (byte)('a');
            if (serPort.IsOpen)
            {
                try
                {
                    serPort.Write(b, 0, 1);
                }
                catch
                {
                }
            }

        }

        //--------------
        public static void check_usb_port()
        {
            int n;
            Boolean open;

            // State 1 means an open USB device port is being watched. If its name leaves the WMI
            // list, the port is closed and msg = 1 is posted.
            if (conn.UsbPortOpened == 1)
            {
                if (portWmi() == false)
                {
                    CloseComPort();
                    // Must follow CloseComPort, which resets UsbPortOpened to 0.
                    conn.UsbPortOpened = 2;
                    conn.msg = 1;
                    wmiX = 0;
                }
            }
            else if (conn.UsbPortOpened == 2)
            {
                // Moves to 3 before checking, so a port that is still missing is rechecked by the
                // state-3 branch on later calls.
                conn.UsbPortOpened = 3;
                open = portWmi4();
                if ( open )
                {
                    // A successful reopen returns to watching (1) and posts msg = 2. A failed open
                    // drops to 0.
                    n = OpenPortFromMsg();
                    if (n != 0)
                    {
                        conn.UsbPortOpened = 1;
                    }
                    else
                    {
                        conn.UsbPortOpened = 0;
                    }
                    if (n != 0)
                    {
                        conn.msg = 2;
                    }
                }
            }
            else if (conn.UsbPortOpened == 3)
            {
                // Repeats on each call while the port is absent. It opens and transitions the same
                // way as state 2 once the port reappears.
                open = portWmi5();
                if (open)
                {
                    n = OpenPortFromMsg();
                    if (n != 0)
                    {
                        conn.UsbPortOpened = 1;
                    }
                    else
                    {
                        conn.UsbPortOpened = 0;
                    }
                    if (n != 0)
                    {
                        conn.msg = 2;
                    }
                }
            }
            else if (conn.UsbPortOpened == 0 && !opened)
            {
                if (portWmi2())
                {
                    classSet.portName = nvPort;
                    serPort.PortName = classSet.portName;
                    ChangePortEvent(nvPort);
                        StatusPort("close");
                }
            }
        }
    } // class SerPort
} // namespace
