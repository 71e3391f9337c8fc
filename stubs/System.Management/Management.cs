// Stand-in for System.Management (WMI), which throws NotImplementedException under Mono.
// It holds only the members UpdatePlatform calls and lists the machine's USB devices as
// Win32_PnPEntity instances: each folder of /sys/bus/usb/devices (or of the folder that the
// USB_DEVICES environment variable names) holding idVendor and idProduct gives one instance,
// whose DeviceID is USB\VID_<idVendor>&PID_<idProduct>\<folder name>.
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementClass
    {
        public ManagementClass(string path)
        {
        }

        public ManagementObjectCollection GetInstances()
        {
            List<ManagementObject> list = new List<ManagementObject>();
            string root = Environment.GetEnvironmentVariable("USB_DEVICES");
            if (string.IsNullOrEmpty(root)) {
                root = "/sys/bus/usb/devices";
            }
            if (!Directory.Exists(root)) {
                return new ManagementObjectCollection(list);
            }
            foreach (string dir in Directory.GetDirectories(root)) {
                string vendor = Path.Combine(dir, "idVendor");
                string product = Path.Combine(dir, "idProduct");
                if (!File.Exists(vendor) || !File.Exists(product)) continue;
                list.Add(new ManagementObject("USB\\VID_" + File.ReadAllText(vendor).Trim().ToUpper()
                    + "&PID_" + File.ReadAllText(product).Trim().ToUpper() + "\\" + Path.GetFileName(dir)));
            }
            return new ManagementObjectCollection(list);
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private List<ManagementObject> items;

        internal ManagementObjectCollection(List<ManagementObject> items)
        {
            this.items = items;
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }

        public void Dispose()
        {
            items.Clear();
        }
    }

    public class ManagementObject
    {
        private Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal ManagementObject(string deviceId)
        {
            properties["DeviceID"] = deviceId;
        }

        public object this[string propertyName]
        {
            get { return properties[propertyName]; }
        }

        public void Dispose()
        {
            properties.Clear();
        }
    }
}
