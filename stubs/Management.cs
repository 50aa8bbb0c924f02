// Stand-in for WMI (System.Management), which Mono does not implement: this machine has no WMI,
// so a query finds no objects.
using System.Collections.Generic;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        public string Query { get; }

        public ManagementObjectSearcher(string query)
        {
            Query = query;
        }

        public IEnumerable<ManagementObject> Get()
        {
            return new ManagementObject[0];
        }
    }

    public class ManagementObject
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public object this[string name]
        {
            get { return properties[name]; }
        }
    }
}
