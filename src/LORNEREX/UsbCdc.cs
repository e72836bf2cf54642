/*
 * Turns window messages into a .NET event: a caller passes each message to ParseMessage, which
 * raises DeviceChanged for WM_DEVICECHANGE.
 */
using System;
using System.Windows.Forms;

namespace TorneVo
{
    public class UsbCdc
    {
        public event EventHandler DeviceChanged;
        protected virtual void OnDeviceChanged(EventArgs e)
        {
            // With no subscriber, the event is skipped instead of throwing NullReferenceException.
            if (DeviceChanged != null)
                DeviceChanged(this, e);
        }
        public void ParseMessage(ref Message m)
        {
            const int WM_DEVICECHANGE = 0x0219;
            if (m.Msg == WM_DEVICECHANGE)
            {
                // Any WM_DEVICECHANGE raises the event, whatever its parameters; m is left
                // unchanged.
                OnDeviceChanged(EventArgs.Empty);
            }

        }
        public UsbCdc()
        {
        }
    }
}
