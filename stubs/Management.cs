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

    // Never made here, since no query finds an object.
    public class ManagementObject
    {
        public object this[string name]
        {
            get { throw new KeyNotFoundException(name); }
        }
    }
}
