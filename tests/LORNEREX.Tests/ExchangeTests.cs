using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace TorneVo.Tests
{
    [Collection("Program")]
    public class ExchangeTests
    {
        //------------ запись ключей в контроллер и чтение обратно -------------
        [Fact]
        public void WriteClearRead_GivesBackKeysAndFlags()
        {
            Assert.Contains("/dev/ttyUSB0", SerialPort.GetPortNames());   // stubs/with-device
            Form1 f = Ui.Start();
            f.cboxPort1.SelectedItem = "/dev/ttyUSB0";
            ListTm.listTm[0].strKey = "4E00001234567801";
            ListTm.listTm[0].master = true;
            ListTm.listTm[5].strKey = "11000000A1B2C301";
            ListTm.listTm[5].ekip = true;
            ListTm.listTm[63].strKey = "040000DEADBEEF01";

            // Keys go to the controller and the list is cleared, so only the read can bring them
            // back.
            Assert.Equal("OK", Exchange(f, 1));
            ListTm.DeleteAll();
            Assert.Equal("", ListTm.listTm[0].strKey);
            Assert.Equal("OK", Exchange(f, 0));

            Assert.Equal(new[] { "4E00001234567801", "11000000A1B2C301", "040000DEADBEEF01" },
                ListTm.listTm.Where(m => m.strKey != "").Select(m => m.strKey));
            Assert.True(ListTm.listTm[0].master);
            Assert.False(ListTm.listTm[0].ekip);
            Assert.True(ListTm.listTm[5].ekip);
            Assert.False(ListTm.listTm[63].master || ListTm.listTm[63].ekip);
            DataGridView grid = Ui.Find<DataGridView>(f, "dataGridView1");
            Assert.Equal("11000000A1B2C301", grid.Rows[5].Cells[1].Value);
            // Column 1 holds the key and column 3 the ekip flag.
            Assert.Equal(true, grid.Rows[5].Cells[3].Value);
        }

        //------------ принятые байты: окно лога с меткой времени и файл лога --
        [Fact]
        public void ReceivedBytes_ReachLogWindowWithTimeAndLogFile()
        {
            Assert.Contains("/dev/ttyUSB0", SerialPort.GetPortNames());   // stubs/with-device
            Form1 f = Ui.Start();
            TextBox log = Ui.Find<TextBox>(f, "tbLog");
            f.cboxPort1.SelectedItem = "/dev/ttyUSB0";
            classSet.LogViewProg = 1;
            classSet.TimeView = 1;
            classSet.LogToFile = 1;

            SerPort.OpenPort(0);
            SerPort.WrPort("T");
            Assert.True(Ui.Pump(() => log.Text.EndsWith("-")));
            // Turned off once the '-' arrives, so nothing more is added to tbLog before the match.
            classSet.LogViewProg = 0;

            // The answer is shown first, then the receive time and '-'.
            Assert.Matches(@"^OK\r\n\d\d:\d\d:\d\d\.\d{3}-$", log.Text);
            Assert.True(RecDataLog.LogFileOpened);
            // Closed before reading so the file holds all that was written. It starts with the
            // answer, not the time.
            RecDataLog.CloseLogFile();
            string file = Assert.Single(Directory.GetFiles(Ui.Dir, "*.log"));
            Assert.StartsWith("OK\r", File.ReadAllText(file));
        }

        //------------ файл изображения не открылся, затем конец изображения --
        [Fact]
        public void ImageToFile_OpenFailed_EndOfImageDoesNotThrow()
        {
            byte[] b = { 0xFF, 0xD8 };
            // A missing folder makes the FileStream constructor throw, so OpenImageFile shows its
            // "error: " message.
            classSet.PathLog = Path.Combine(Path.GetTempPath(), "lornerex-" + Guid.NewGuid().ToString("N"));   // нет такой папки

            List<string> shown = Ui.Answer(() => RecDataLog.ImageToFile(b, 2, 1), DialogResult.OK);
            Assert.StartsWith("error: ", Assert.Single(shown));
            Assert.False(RecDataLog.ImageFileOpened);
            // End of image with no file open must only clear the flag.
            RecDataLog.ImageToFile(b, 0, 2);
            Assert.False(RecDataLog.ImageFileOpened);
        }

        //------------ сообщение об изменении USB ------------------------------
        [Fact]
        public void UsbCdc_RaisesDeviceChangedOnlyOnWmDeviceChange()
        {
            UsbCdc usb = new UsbCdc();
            int n = 0;
            usb.DeviceChanged += (s, e) => n++;

            // 0x0219 is WM_DEVICECHANGE. The second message has another code and must not raise
            // the event.
            Message m = Message.Create(IntPtr.Zero, 0x0219, IntPtr.Zero, IntPtr.Zero);
            usb.ParseMessage(ref m);
            Assert.Equal(1, n);
            m = Message.Create(IntPtr.Zero, 0x0010, IntPtr.Zero, IntPtr.Zero);
            usb.ParseMessage(ref m);
            Assert.Equal(1, n);
        }

        //------------ ответ OK по частям --------------------------------------
        [Fact]
        public void Conn_RecAnswerProg_SetsAnsOnOkInPieces()
        {
            conn.WaitAns(0);
            // The answer comes in pieces after a stray "x". ans stays 0 until the final '\n'
            // completes OK\r\n.
            conn.RecAnswerProg(Encoding.ASCII.GetBytes("xO"), 2);
            conn.RecAnswerProg(Encoding.ASCII.GetBytes("K\r"), 2);
            Assert.Equal(0, conn.ans);
            conn.RecAnswerProg(Encoding.ASCII.GetBytes("\n"), 1);
            Assert.Equal(1, conn.ans);
        }

        //------------ проверка устройства без ответа идентификации ------------
        [Fact]
        public void Conn_CheckDevAndFile_NoIdAnswer_ReportsUnknownDevice()
        {
            // r starts at 1, so the assert shows the call returned 0.
            int r = 1;
            // With no id answer strDeviceFact is null, so the message names the device as unknown.
            conn.strDeviceFact = null;
            conn.dg2010 = 0;
            conn.strNameDevice = "2128        12";

            List<string> shown = Ui.Answer(() => r = conn.CheckDevAndFile(), DialogResult.OK);
            Assert.Equal(0, r);
            Assert.Equal(new[] { "Этот файл прошивки не подходит. Файл для 2128v12, устройство - unknown" }, shown);
        }

        //------------ прием: OK на стадии 1, дамп на стадии 2 -----------------
        [Fact]
        public void TmRec_StageOneWaitsOk_StageTwoCopiesFullDump()
        {
            TmRec.Init();
            TmRec.WaitAns(1);
            // A partial match followed by other bytes keeps nothing, so rcnt stays 0.
            TmRec.rr(Encoding.ASCII.GetBytes("OKxx"), 4);
            Assert.Equal(0, TmRec.ans);
            Assert.Equal(0, TmRec.rcnt);
            TmRec.rr(Encoding.ASCII.GetBytes("OK\r\n"), 4);
            Assert.Equal(1, TmRec.ans);

            // 1026 bytes, dump plus CRC. d[0] is 1, so dump[0] still 0 shows nothing is copied
            // before the last byte.
            byte[] d = Enumerable.Range(0, 1026).Select(i => (byte)(i * 7 + 1)).ToArray();
            Array.Clear(ListTm.dump, 0, ListTm.dump.Length);
            TmRec.WaitAns(2);
            TmRec.rr(d, 1000);
            TmRec.rr(d.Skip(1000).ToArray(), 25);
            Assert.Equal(0, TmRec.ans);
            Assert.Equal(0, ListTm.dump[0]);
            TmRec.rr(d.Skip(1025).ToArray(), 1);
            Assert.Equal(1, TmRec.ans);
            Assert.Equal(d, ListTm.dump.Take(1026));
        }

        // Чтение (0) или Запись (1) как по кнопке; возвращает строку состояния
        static string Exchange(Form1 f, int write)
        {
            Button btn = Ui.Find<Button>(f, "btnRead");
            // ProgTm returns 1 once the exchange starts, and btnRead being enabled again is taken
            // as its end.
            Assert.Equal(1, TmProg.ProgTm(write));
            Assert.True(Ui.Pump(() => btn.Enabled));
            return Ui.Find<StatusStrip>(f, "statusStrip1").Items["sbStatus"].Text;
        }
    }
}
