// Stand-in for the WMI part of System.Management, which Linux has no counterpart for. The game
// reads the VolumeSerialNumber of drive C: to tell computers apart: drive C: is this machine's
// root filesystem, and its serial the device id of that filesystem as 8 hex digits. Any other
// drive is not found, as WMI answers for a drive that isn't there.
using System.IO;
using System.Linq;

namespace System.Management
{
    public class ManagementObject
    {
        readonly string path;
        string volumeSerialNumber;

        public ManagementObject(string path)
        {
            this.path = path;
        }

        public void Get()
        {
            if (!path.Equals("win32_logicaldisk.deviceid=\"C:\"", StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException("Not found: " + path);
            }
            // /proc/self/mountinfo: mount id, parent id, major:minor, root, mount point, ...
            string[] rootMount = File.ReadLines("/proc/self/mountinfo").Select(line => line.Split(' ')).Last(fields => fields[4] == "/");
            string[] device = rootMount[2].Split(':');
            volumeSerialNumber = int.Parse(device[0]).ToString("X4") + int.Parse(device[1]).ToString("X4");
        }

        public object this[string propertyName]
        {
            get
            {
                if (propertyName != "VolumeSerialNumber" || volumeSerialNumber == null)
                {
                    throw new InvalidOperationException("Not found: " + propertyName);
                }
                return volumeSerialNumber;
            }
        }
    }
}
