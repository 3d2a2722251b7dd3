using System;
using System.Net.NetworkInformation;

namespace Garnovex.Mobile.Objects
{
    public class GeneralFunc
    {
        /// <summary>
        /// Hardware address of the first network interface that has one (loopback skipped), as
        /// twelve hex digits; empty when there is none.
        /// </summary>
        public string GetMacAdress()
        {
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (ni.NetworkInterfaceType == NetworkInterfaceType.Loopback) continue;
                string mac = ni.GetPhysicalAddress().ToString();
                if (mac.Trim('0').Length != 0) return mac;
            }
            return string.Empty;
        }
    }
}
