using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace TorneVo.Tests
{
    [Collection("Program")]
    public class KeyTableTests
    {
        /// <summary>
        /// 16 hex digits, 8 bytes each. These pass CheckKeyTm, and changing the last digit of Key1
        /// fails its Dallas CRC.
        /// </summary>
        const string Key1 = "4E00001234567801";
        const string Key2 = "11000000A1B2C301";
        const string Key3 = "040000DEADBEEF01";

        //------------ правка ключа в таблице ----------------------------------
        [Fact]
        public void GridEdit_CleansKeyAndReachesList()
        {
            Form1 f = Ui.Start();
            DataGridView grid = Ui.Find<DataGridView>(f, "dataGridView1");

            // строчные a-f в заглавные, лишняя буква выброшена, не длиннее 16
            grid.Rows[2].Cells[1].Value = "4e0000123456x7801ff";
            grid.Rows[2].Cells[3].Value = true;

            // The cut to 16 characters comes before the bad letter is dropped: "4e0000123456x780"
            // loses x and leaves 15.
            Assert.Equal("4E0000123456780", grid.Rows[2].Cells[1].Value);
            Assert.Equal("4E0000123456780", ListTm.listTm[2].strKey);
            Assert.True(ListTm.listTm[2].ekip);
            Assert.False(ListTm.listTm[2].master);
        }

        //------------ проверка ключей перед записью ---------------------------
        [Fact]
        public void CheckKeyTm_GivesRowOfFirstShortOrBadKey()
        {
            Ui.Start();
            ListTm.listTm[0].strKey = Key1;
            ListTm.listTm[3].strKey = Key3;
            // 255 means no bad key, and empty rows are not errors.
            Assert.Equal(255, ListTm.CheckKeyTm());

            ListTm.listTm[5].strKey = "4E000012345678";          // не полностью
            Assert.Equal(5, ListTm.CheckKeyTm());
            ListTm.listTm[2].strKey = "4E00001234567802";        // ошибка CRC Dallas
            // The lowest bad row is reported, so row 2 now comes before row 5.
            Assert.Equal(2, ListTm.CheckKeyTm());
        }

        //------------ удалить ключ, удалить все, отменить изменения -----------
        [Fact]
        public void DeleteOneUndoDeleteAll_FromMenu()
        {
            Form1 f = Ui.Start();
            DataGridView grid = Ui.Find<DataGridView>(f, "dataGridView1");
            ListTm.listTm[0].strKey = Key1;
            ListTm.listTm[0].master = true;
            ListTm.listTm[1].strKey = Key2;
            // CopyToBackup makes the current list the baseline for Changed and Undo.
            ListTm.CopyToBackup();
            Assert.False(ListTm.Changed());

            grid.CurrentCell = grid.Rows[0].Cells[1];
            Ui.Menu(f, "menuEdit", "menuDeleteOne");
            Assert.Equal("", ListTm.listTm[0].strKey);
            Assert.False(ListTm.listTm[0].master);
            Assert.Equal(Key2, ListTm.listTm[1].strKey);
            Assert.Equal("", grid.Rows[0].Cells[1].Value);
            Assert.True(ListTm.Changed());

            Ui.Menu(f, "menuEdit", "menuUndo");
            Assert.Equal(Key1, ListTm.listTm[0].strKey);
            Assert.True(ListTm.listTm[0].master);
            Assert.Equal(Key1, grid.Rows[0].Cells[1].Value);
            Assert.False(ListTm.Changed());

            Ui.Menu(f, "menuEdit", "menuDeleteAll");
            Assert.All(ListTm.listTm, m => Assert.Equal("", m.strKey));
            Assert.Equal("", grid.Rows[1].Cells[1].Value);
            // Delete all leaves Changed false, unlike deleting one key.
            Assert.False(ListTm.Changed());
        }

        //------------ сохранение и загрузка списка в .txt ---------------------
        [Fact]
        public void TxtFile_SaveThenOpen_GivesBackKeysAndFlags()
        {
            Form1 f = Ui.Start();
            string name = Path.Combine(Ui.Dir, "keys.txt");
            ListTm.listTm[0].strKey = Key1;
            ListTm.listTm[0].master = true;
            ListTm.listTm[63].strKey = Key2;
            ListTm.listTm[63].ekip = true;

            Assert.Equal(1, TmFile.List2Txt(name, ListTm.listTm));
            // Each line is row;key;master;ekip with rows from 1. An empty row inside the list
            // still writes 0;0 flags.
            Assert.StartsWith("1;" + Key1 + ";1;0\r\n2;;0;0\r\n", File.ReadAllText(name));
            File.AppendAllText(name, "\r\n");          // пустая строка в конце после правки вручную
            ListTm.DeleteAll();
            ListTm.FromFile(name);

            Assert.Equal(Key1, ListTm.listTm[0].strKey);
            Assert.True(ListTm.listTm[0].master);
            Assert.False(ListTm.listTm[0].ekip);
            Assert.Equal(Key2, ListTm.listTm[63].strKey);
            Assert.True(ListTm.listTm[63].ekip);
            Assert.Equal("", ListTm.listTm[1].strKey);
            Assert.Equal(Key2, Ui.Find<DataGridView>(f, "dataGridView1").Rows[63].Cells[1].Value);
            // A loaded file becomes the new baseline, so the list counts as unchanged.
            Assert.False(ListTm.Changed());
        }

        //------------ выход с измененными ключами: Да, сохранение отменено ---
        [Fact]
        public void Exit_SaveCancelled_KeepsWindowAndKeys()
        {
            Form1 f = Ui.Start();
            FilesFunct.strNameFile = "";
            ListTm.listTm[0].strKey = Key1;

            // With no file name set, Yes to the save prompt leads to a second dialog. Cancel there
            // keeps the window and the changed keys.
            List<string> shown = Ui.Answer(() => Ui.Menu(f, "menuFile", "menuExit"), DialogResult.Yes, DialogResult.Cancel);
            Assert.Equal(2, shown.Count);
            Assert.Equal("Ключи изменены. Сохранить?", shown[0]);
            Assert.True(f.Visible);
            Assert.True(ListTm.Changed());

            // файл уже выбран: ключи записаны, окно закрыто
            FilesFunct.strNameFile = Path.Combine(Ui.Dir, "keys.txt");
            Ui.Answer(() => Ui.Menu(f, "menuFile", "menuExit"), DialogResult.Yes);
            Assert.False(f.Visible);
            Assert.StartsWith("1;" + Key1 + ";0;0\r\n", File.ReadAllText(FilesFunct.strNameFile));
            FilesFunct.strNameFile = "";
        }

        //------------ дамп: тип ключа в первом байте записи, CRC -------------
        [Fact]
        public void Dump_KindInFirstByte_BadCrcLeavesList()
        {
            List<OneTm> list = NewList();
            list[0] = new OneTm(Key1) { master = true };
            list[1] = new OneTm(Key2) { ekip = true };
            list[2] = new OneTm(Key3);
            byte[] dump = new byte[4096];

            Assert.Equal(1026, Dump.List2Dump(list, ref dump));
            // Each key takes a 16-byte record: a kind byte (6 master, 7 ekip, 4 plain), then its 8
            // key bytes. 64 records make 1024 bytes, and 2 CRC bytes bring it to 1026.
            Assert.Equal(new byte[] { 6, 0x4E, 0, 0, 0x12, 0x34, 0x56, 0x78, 0x01 }, dump.Take(9));
            Assert.Equal(7, dump[16]);
            Assert.Equal(4, dump[32]);
            // An empty row leaves its kind byte 0.
            Assert.Equal(0, dump[48]);

            List<OneTm> back = NewList();
            Assert.True(Dump.Dump2List(dump, back));
            Assert.Equal(new[] { Key1, Key2, Key3, "" }, back.Take(4).Select(m => m.strKey));
            Assert.Equal(new[] { true, false, false }, back.Take(3).Select(m => m.master));
            Assert.Equal(new[] { false, true, false }, back.Take(3).Select(m => m.ekip));

            // One flipped bit inside record 2 breaks the CRC, so Dump2List returns false and
            // leaves the list as it was.
            dump[40] ^= 1;
            back[0].strKey = "";
            Assert.False(Dump.Dump2List(dump, back));
            Assert.Equal("", back[0].strKey);
            Assert.Equal(Key2, back[1].strKey);
        }

        //------------ CRC16 обмена: контрольное значение ----------------------
        [Fact]
        public void Crc16_CheckValue()
        {
            // Fixed check value of this CRC16 over the ASCII digits 1 to 9.
            Assert.Equal(0x6F91, Crc.Crc16(Encoding.ASCII.GetBytes("123456789"), 0, 9));
        }

        //------------ перевод hex строки останавливается на не-hex символе ----
        [Fact]
        public void Str2HexAndKey2Byte_StopAtNonHex()
        {
            byte[] dst = new byte[8];
            Assert.Equal(2, str.Str2Hex(ref dst, Encoding.ASCII.GetBytes("1A2B"), 0, 4));
            Assert.Equal(0x2B, dst[1]);
            // 'g' is not an upper-case hex digit, so the whole call returns 0.
            Assert.Equal(0, str.Str2Hex(ref dst, Encoding.ASCII.GetBytes("1Ag4"), 0, 4));

            byte[] buf = new byte[10];
            Assert.Equal(0, Dump.Key2Byte("4E0000123456780G", ref buf, 1));
            // The bad last digit is found before anything is written, so buf stays all zero.
            Assert.All(buf, b => Assert.Equal(0, b));
        }

        static List<OneTm> NewList()
        {
            // 64 empty entries, the number of 16-byte records in the 1024-byte dump.
            return Enumerable.Range(0, 64).Select(i => new OneTm("")).ToList();
        }
    }
}
