/*
 * Стенд-ин сборки System.Management для Mono: там ManagementObjectSearcher.Get()
 * бросает NotImplementedException, а SerPort ищет через WMI (Win32_SerialPort)
 * имена и PNPDeviceID последовательных портов. Здесь только то, что вызывает SerPort:
 * на любой запрос по одному объекту на каждый порт из SerialPort.GetPortNames(),
 * DeviceID и Name - имя порта, PNPDeviceID пустой. На Windows берется настоящий WMI.
 */
using System.Collections.Generic;
using System.IO.Ports;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        public ManagementObjectSearcher(string queryString)
        {
        }

        public ManagementObject[] Get()
        {
            List<ManagementObject> ports = new List<ManagementObject>();

            foreach (string name in SerialPort.GetPortNames())
            {
                ports.Add(new ManagementObject(name));
            }
            return ports.ToArray();
        }
    }

    public class ManagementObject
    {
        private Dictionary<string, object> props = new Dictionary<string, object>();

        internal ManagementObject(string port)
        {
            props["DeviceID"] = port;
            props["Name"] = port;
            props["PNPDeviceID"] = "";
        }

        public object this[string propertyName]
        {
            get { return props[propertyName]; }
        }
    }
}
