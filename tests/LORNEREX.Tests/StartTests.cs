using System.Windows.Forms;
using Xunit;

namespace TorneVo.Tests
{
    /// <summary>
    /// Shares RegBackup with the other "Program" tests, so they run one at a time and saved
    /// settings are put back afterwards.
    /// </summary>
    [Collection("Program")]
    public class StartTests
    {
        //------------ запуск: главное окно с таблицей, устройствами и портами -
        [Fact]
        public void Start_ShowsTableDevicesAndPorts()
        {
            Form1 f = Ui.Start();
            DataGridView grid = Ui.Find<DataGridView>(f, "dataGridView1");

            Assert.Equal(const_app.strName + " " + const_app.strVersion, f.Text);
            Assert.Equal(64, grid.Rows.Count);
            Assert.Equal("Ключ ТМ", grid.Columns[1].HeaderText);
            Assert.True(grid.Columns[0].ReadOnly);
            Assert.Equal(8, f.cboxDev.Items.Count);
            Assert.NotEmpty(f.cboxPort1.Items);
        }

        //------------ выбор устройства сохраняется и возвращается при запуске -
        [Fact]
        public void DeviceChoice_KeptAfterRestart()
        {
            Form1 f = Ui.Start();
            Assert.True(f.cboxDev.Visible);

            f.cboxDev.SelectedItem = "STM";
            Assert.Equal((int)Devices.Dev.P_STM, classSet.IndexOfDevice);
            Ui.Menu(f, "menuFile", "menuExit");
            Assert.False(f.Visible);

            // Cleared so the selection checked below must come from saved settings, not from the
            // static value left by the first run.
            classSet.IndexOfDevice = 0;
            f = Ui.Start();
            Assert.Equal("STM", f.cboxDev.SelectedItem);
        }
    }
}
