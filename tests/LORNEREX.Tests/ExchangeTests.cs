using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TorneVo.Tests
{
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
            Assert.Equal(true, grid.Rows[5].Cells[3].Value);
        }

        // Чтение (0) или Запись (1) как по кнопке; возвращает строку состояния
        static string Exchange(Form1 f, int write)
        {
            Button btn = Ui.Find<Button>(f, "btnRead");
            Assert.Equal(1, TmProg.ProgTm(write));
            Assert.True(Ui.Pump(() => btn.Enabled));
            return Ui.Find<StatusStrip>(f, "statusStrip1").Items["sbStatus"].Text;
        }
    }
}
