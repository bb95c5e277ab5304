// Stand-in for the Java class library as IKVM exposes it to .NET: java.net.NetworkInterface over System.Net.NetworkInformation.
namespace java.net
{
    public sealed class NetworkInterface : java.lang.Object
    {
        private readonly global::System.Net.NetworkInformation.NetworkInterface nic;

        private NetworkInterface(global::System.Net.NetworkInformation.NetworkInterface nic)
        {
            this.nic = nic;
        }

        public static java.util.Enumeration getNetworkInterfaces()
        {
            java.util.ArrayList list = new java.util.ArrayList();
            foreach (global::System.Net.NetworkInformation.NetworkInterface nic in global::System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
            {
                list.add(new NetworkInterface(nic));
            }
            return new IteratorEnumeration(list.iterator());
        }

        public string getName() => nic.Name;

        public string getDisplayName() => nic.Description;

        public bool isUp() => nic.OperationalStatus == global::System.Net.NetworkInformation.OperationalStatus.Up;

        public bool isLoopback() => nic.NetworkInterfaceType == global::System.Net.NetworkInformation.NetworkInterfaceType.Loopback;

        public java.util.List getInterfaceAddresses()
        {
            java.util.ArrayList list = new java.util.ArrayList();
            foreach (global::System.Net.NetworkInformation.UnicastIPAddressInformation info in nic.GetIPProperties().UnicastAddresses)
            {
                short prefix;
                try
                {
                    prefix = (short)info.PrefixLength;
                }
                catch (global::System.NotImplementedException)
                {
                    prefix = (short)(info.Address.AddressFamily == global::System.Net.Sockets.AddressFamily.InterNetworkV6 ? 64 : 24);
                }
                list.add(new InterfaceAddress(InetAddress.Wrap(info.Address, null), prefix));
            }
            return list;
        }

        public override string toString() => "name:" + nic.Name + " (" + nic.Description + ")";

        private sealed class IteratorEnumeration : java.lang.Object, java.util.Enumeration
        {
            private readonly java.util.Iterator iterator;

            internal IteratorEnumeration(java.util.Iterator iterator)
            {
                this.iterator = iterator;
            }

            public bool hasMoreElements() => iterator.hasNext();

            public object nextElement() => iterator.next();
        }
    }
}
