using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace TorneVo.Tests
{
    /// <summary>
    /// Tests in one xUnit collection run one at a time. They share classSet, ListTm and the
    /// registry key.
    /// </summary>
    [Collection("Program")]
    public class DialogTests
    {
        //------------ настройки: папка введена, Сохранить, затем реестр -------
        [Fact]
        public void Settings_SaveTypedFolderSetsRestartKeepsValues_RegistryGivesThemBack()
        {
            Ui.Start();
            string dir = Path.Combine(Ui.Dir, "log");
            // Restart starts at 0, so the assert below shows that Save set it.
            classSet.Restart = 0;
            classSet.LogToFile = 1;
            classSet.BaudOfPort = 57600;

            using (FormSettings fs = new FormSettings())
            {
                fs.Show();
                TextBox tb1 = Ui.Find<TextBox>(fs, "tb1");
                Assert.Equal(Ui.Dir, tb1.Text);
                tb1.Text = dir;
                Ui.Find<Button>(fs, "btnSave").PerformClick();
            }
            Assert.Equal(1, classSet.Restart);
            Assert.Equal(dir, classSet.PathLog);
            Assert.Equal(1, classSet.LogToFile);
            Assert.Equal(57600, classSet.BaudOfPort);

            FormReg.SaveReg();
            // Fields are cleared between SaveReg and LoadReg, so the values can only come back
            // from the registry.
            classSet.PathLog = "";
            classSet.LogToFile = 0;
            classSet.BaudOfPort = 0;
            FormReg.LoadReg();
            Assert.Equal(dir, classSet.PathLog);
            Assert.Equal(1, classSet.LogToFile);
            Assert.Equal(57600, classSet.BaudOfPort);
        }

        //------------ диагностика: отмеченный флажок сохраняется --------------
        [Fact]
        public void Diagnost_TickedBoxSavedToDGDbgLog()
        {
            Ui.Start();
            classSet.DGDbgLog = 0;

            using (FormDiagnost fd = new FormDiagnost())
            {
                fd.Show();
                Ui.Find<CheckBox>(fd, "cb_set").Checked = true;
                Ui.Find<Button>(fd, "button1").PerformClick();
            }
            Assert.Equal(0x100, classSet.DGDbgLog);
        }

        //------------ первый запуск: настройки по умолчанию в реестр ----------
        [Fact]
        public void LoadReg_FirstRunWritesDefaults()
        {
            // false lets the delete pass when the key is absent, so LoadReg must take the
            // first-run path.
            Registry.CurrentUser.DeleteSubKeyTree(const_app.strRegKey, false);
            classSet.LogToFile = 0;
            classSet.DGDbgLog = 0;

            FormReg.LoadReg();

            Assert.Equal(1, classSet.LogToFile);
            Assert.Equal(256, classSet.DGDbgLog);
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(const_app.strRegKey))
            {
                Assert.Equal(57600, key.GetValue("speed"));
                Assert.Equal(1, key.GetValue("logToFile"));
                Assert.Equal(256, key.GetValue("dgdiag"));
            }
        }
    }
}
