/*
 * Application-wide strings and settings: version and name, a registry subkey path, the file dialog
 * filter, the Tsoft value chosen for this build (PROG), and the About and Help texts.
 */
namespace TorneVo
{
    static class const_app
    {
        public static string strVersion = "2.11.01";
        public static string strName = "LORNEREX";
        public static string strRegKey = "Software\\Zenvofen\\LORNEREX";
        /// <summary>
        /// Entries alternate display text and pattern, separated by '|': text files first, then all
        /// files.
        /// </summary>
        public static string strFileFilter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
        public enum Tsoft { PROGHEX, PROG, DGTEST, CYDAZO, PROGRF };
        public static Tsoft typeSoft = Tsoft.PROG;
        /// <summary>
        /// Static initialisers run in textual order, so strName and strVersion must stay above this
        /// line or they would still be null here; later changes to them do not update strAbout.
        /// </summary>
        public static string strAbout = strName + " версия " + strVersion + "\r\n\r\n" +
            "Программа предназначена для чтения\r\nи записи ключей ТМ в контроллер \r\n" +
            "LORNEREX 16.\r\n\r\n" +
            "ООО «Dalvivan» \r\nwww.zenvofen.example\r\nE-mail: info@zenvofen.example\r\nSkype: zenvofen.support, zenvofen.office\r\nТел.: (000) 000-000";
        /// <summary>
        /// Lines are joined with \r\n, the Windows line break that multiline text controls need.
        /// </summary>
        public static string strHelp =
             "\r\n    Подключите контроллер LORNEREX 16 к компьютеру, подайте на него питание." +
             "\r\nВерсия LORNEREX 16 должна быть не ниже 1.07. В программе выберите СОМ порт, \r\nк которому подключен контроллер." +
             "\r\n    Для чтения ключей из памяти контроллера нажмите Чтение." +
             "\r\nДля добавления ключа нажмите на ячейку в столбце Ключ ТМ и введите код ключа. \r\nДопускается ввод только цифр или латинских заглавных букв от A до F." +
             "\r\nЧтобы ячейка стала редактируемой, нужно дважды нажать левую кнопку" +
             "\r\nмыши, или кнопку F2, или сразу начать ввод в выбранную ячейку." +
             "\r\nДля записи ключей в контроллер нажмите кнопку Запись." +
             "\r\nЕсли ключ введен не полностью или с ошибкой, то он записан не будет." +
             "\r\n" +
             "\r\n";
    }
}
