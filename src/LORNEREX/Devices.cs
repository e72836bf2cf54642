/*
 * Fills the device combo box on Form1 with eight labels and selects the entry whose index is
 * stored in classSet.IndexOfDevice.
 */
using System.Windows.Forms;

namespace TorneVo
{
    static class Devices
    {
        /// <summary>
        /// The eight values follow the same order as the eight labels added below.
        /// </summary>
        public enum Dev { P_21XX, P_8804, P_0203, P_2010, P_2023, P_1114, P_F207, P_STM };
        public static void cboxDeviceInit(Form1 f1)
        {
            f1.cboxDev.Items.AddRange (new object[] {
                 "21XX",
                 "8804",
                 "203",
                 "2010",
                 "2023",
                 "1114",
                 "F207",
                 "STM"
                 });
            // A stored index outside -1..7 throws ArgumentOutOfRangeException.
            f1.cboxDev.SelectedIndex = (classSet.IndexOfDevice);
        }
    }
}
