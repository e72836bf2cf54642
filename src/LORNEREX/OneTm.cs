/*
 * Holds one key table row: the key text plus master, user and ekip flags, built either from typed
 * cell text or from a numeric key read back.
 */
using System;

namespace TorneVo
{
    class OneTm
    {
        /// <summary>
        /// Stays 0 for rows built from typed text, so strKey alone carries that key.
        /// </summary>
        private int iKey;
        private static int idCount = 0;

        public string strKey { get; set; }
        public bool master;
        public bool user;
        public bool ekip;

        public OneTm(string strKey)
        {
            /* нужен для ввода данных ячейки таблицы key */
            this.iKey = 0;
            this.strKey = strKey;
            this.master = false;
            // A typed key starts as user-only: master and ekip are false.
            this.user = true;
            this.ekip = false;
        }

        public OneTm(int iKey, Boolean master, Boolean user, Boolean ekip)
        {
           /* нужен для чтения программой данных из памяти ТМ */
            this.iKey = iKey;
            // Decimal text, so iKey 255 gives "255".
            this.strKey = iKey.ToString();
            this.master = master;
            this.user = user;
            this.ekip = ekip;
        }
    }
}
