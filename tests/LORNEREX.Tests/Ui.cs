using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TorneVo.Tests
{
    /// <summary>
    /// Запуск главного окна так, как его запускает программа
    /// </summary>
    static class Ui
    {
        // папка для файлов теста (лог, список ключей)
        public static string Dir;

        public static Form1 Start()
        {
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                ListTm.CopyToBackup();
                Application.OpenForms[i].Close();
            }
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Form1 f = new Form1();
            f.Show();
            Pump(() => true);
            Dir = Path.Combine(Path.GetTempPath(), "lornerex-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            classSet.PathLog = Dir;
            return f;
        }

        public static T Find<T>(Form f, string name) where T : Control
        {
            return (T)f.Controls.Find(name, true)[0];
        }

        // пункт меню, как выбор пользователя
        public static void Menu(Form1 f, string menu, string item)
        {
            ((ToolStripMenuItem)f.MainMenuStrip.Items[menu]).DropDownItems[item].PerformClick();
        }

        // обработка сообщений окна, пока не выполнится условие (не дольше 10 с)
        public static bool Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            } while (!done() && DateTime.Now < end);
            return done();
        }
    }
}
