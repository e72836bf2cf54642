using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace TorneVo.Tests
{
    /// <summary>
    /// Тесты идут по одному; настройки программы в реестре после них возвращаются
    /// </summary>
    [CollectionDefinition("Program")]
    public class ProgramCollection : ICollectionFixture<RegBackup>
    {
    }

    public class RegBackup : IDisposable
    {
        private Dictionary<string, object> values = new Dictionary<string, object>();
        /// <summary>
        /// Kinds are kept so each value is written back with its original registry type.
        /// </summary>
        private Dictionary<string, RegistryValueKind> kinds = new Dictionary<string, RegistryValueKind>();

        public RegBackup()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(const_app.strRegKey))
            {
                foreach (string name in key == null ? new string[0] : key.GetValueNames())
                {
                    values[name] = key.GetValue(name);
                    kinds[name] = key.GetValueKind(name);
                }
            }
        }

        public void Dispose()
        {
            // Deleting first removes values the tests added; false means no error if the key is
            // already gone.
            Registry.CurrentUser.DeleteSubKeyTree(const_app.strRegKey, false);
            // Nothing saved means the key was missing or had no values, so it stays deleted.
            if (values.Count == 0)
                return;
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(const_app.strRegKey))
            {
                foreach (string name in values.Keys)
                {
                    key.SetValue(name, values[name], kinds[name]);
                }
            }
        }
    }

    /// <summary>
    /// Запуск главного окна так, как его запускает программа
    /// </summary>
    static class Ui
    {
        // папка для файлов теста (лог, список ключей)
        public static string Dir;

        public static Form1 Start()
        {
            // Goes backwards because Close removes the form from OpenForms.
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                ListTm.CopyToBackup();
                Application.OpenForms[i].Close();
            }
            // Gives awaits on the test thread a Windows Forms context, so their continuations run
            // during Pump.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Form1 f = new Form1();
            f.Show();
            // The loop body always runs at least once, so this handles the messages left pending
            // by Show.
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

        // действие, во время которого пользователь отвечает answers на окна
        // сообщений и диалоги по порядку; возвращает их тексты (у диалога - заголовок)
        public static List<string> Answer(Action act, params DialogResult[] answers)
        {
            List<string> shown = new List<string>();
            List<Form> done = new List<Form>();

            // A Windows Forms timer ticks inside the modal loop of a shown dialog, so it can
            // answer while act is blocked waiting on it.
            using (System.Windows.Forms.Timer t = new System.Windows.Forms.Timer())
            {
                t.Interval = 50;
                t.Tick += (s, e) =>
                {
                    // Copied because setting DialogResult closes the form and changes OpenForms
                    // during the loop.
                    foreach (Form f in new ArrayList(Application.OpenForms))
                    {
                        // Each dialog is answered once, in order; dialogs beyond the answers given
                        // stay open.
                        if (f.Modal && !done.Contains(f) && done.Count < answers.Length)
                        {
                            FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                            shown.Add(text != null ? (string)text.GetValue(f) : f.Text);
                            f.DialogResult = answers[done.Count];
                            done.Add(f);
                        }
                    }
                };
                t.Start();
                act();
            }
            return shown;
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
