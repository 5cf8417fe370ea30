/*
 * Static helpers for IPv4 networking on the local machine. They find interface addresses and
 * masks, compute network and broadcast addresses by byte-wise masking, compare subnets, ping a
 * device and reconfigure an adapter. Each lookup walks NetworkInterface.GetAllNetworkInterfaces on
 * every call, and the helpers share no state. SetIpNetworkAdapter reads the current configuration
 * first and launches an elevated netsh process only when the requested static setting differs.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace PrisaRo.IO.Net
{
    public static class IpAddressExtension
    {
        /// <summary>
        /// Collects the IPv4 unicast addresses of every interface that has the given type and is
        /// up, in enumeration order. Returns null rather than an empty array when nothing matches.
        /// </summary>
        public static UnicastIPAddressInformation[] GetLocalIPv4(NetworkInterfaceType type)
        {
            UnicastIPAddressInformation[] returnValue = null;
            var interfaces = NetworkInterface.GetAllNetworkInterfaces();
            foreach (var item in interfaces)
            {
                if(item.NetworkInterfaceType == type && item.OperationalStatus == OperationalStatus.Up)
                {
                   var properties = item.GetIPProperties();
                   
                   foreach (var ip in properties.UnicastAddresses)
                   {
                        if(ip.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            if (returnValue == null)
                            {
                                returnValue = new UnicastIPAddressInformation[1];
                                returnValue[0] = ip;
                            }
                            else
                            {
                                // The array grows by one element for each address found.
                                Array.Resize(ref returnValue, returnValue.Length + 1);
                                returnValue[returnValue.Length - 1] = ip;
                            }
                        }
                   }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Finds the mask of the up interface that holds the given IPv4 address, comparing the
        /// addresses as text. Returns null when no interface carries it.
        /// </summary>
        public static IPAddress GetNetMaskIpV4(IPAddress localIpAddress)
        {
            var interfaces = NetworkInterface.GetAllNetworkInterfaces();
            foreach (var item in interfaces)
            {
                if (item.OperationalStatus == OperationalStatus.Up)
                {
                    var properties = item.GetIPProperties();

                    foreach (var ip in properties.UnicastAddresses)
                    {
                        if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            if (ip.Address.ToString() == localIpAddress.ToString())
                            {
                                return ip.IPv4Mask;
                            }
                        }
                    }
                }
            }
            return null;
        }

        public static IPAddress GetBroadcastAddress(this IPAddress address, IPAddress subnetMask)
        {
            var ipAdressBytes = address.GetAddressBytes();
            var subnetMaskBytes = subnetMask.GetAddressBytes();

            if (ipAdressBytes.Length != subnetMaskBytes.Length)
                throw new ArgumentException("Lengths of IP address and subnet mask do not match.");

            var broadcastAddress = new byte[ipAdressBytes.Length];
            for (var i = 0; i < broadcastAddress.Length; i++)
            {
                broadcastAddress[i] = (byte)(ipAdressBytes[i] | (subnetMaskBytes[i] ^ 255));
            }
            return new IPAddress(broadcastAddress);
        }

        public static IPAddress GetNetworkAddress(this IPAddress address, IPAddress subnetMask)
        {
            var ipAdressBytes = address.GetAddressBytes();
            var subnetMaskBytes = subnetMask.GetAddressBytes();

            if (ipAdressBytes.Length != subnetMaskBytes.Length)
                throw new ArgumentException("Lengths of IP address and subnet mask do not match.");

            var networkAddress = new byte[ipAdressBytes.Length];
            for (var i = 0; i < networkAddress.Length; i++)
            {
                networkAddress[i] = (byte)(ipAdressBytes[i] & (subnetMaskBytes[i]));
            }
            return new IPAddress(networkAddress);
        }

        /// <summary>
        /// The extended address is the second operand here. Both addresses are reduced to their
        /// network address with the same mask and then compared.
        /// </summary>
        public static bool IsInSameSubnet(this IPAddress address2,IPAddress address,IPAddress subnetMask)
        {
            var network1 = address.GetNetworkAddress(subnetMask);
            var network2 = address2.GetNetworkAddress(subnetMask);
            
            return network1.Equals(network2);
        }

        /// <summary>
        /// Performs the same test as IsInSameSubnet, but on packed 32-bit integers.
        /// </summary>
        public static bool CheckWetherInSameNetWork(this IPAddress firstIP, IPAddress secondIP, IPAddress subNet)
        {
            uint subnet = ConvertIPToUint(subNet);
            uint ip1 = ConvertIPToUint(firstIP);
            uint ip2 = ConvertIPToUint(secondIP);


            uint network1 = ip1 & subnet;
            uint network2 = ip2 & subnet;

            if (network1 == network2)
            {
                return true;
            }
            return false;
        }

        private static uint ConvertIPToUint(IPAddress ipAddress)
        {
            byte[] bytes = ipAddress.GetAddressBytes();

            // Byte 0 goes into the lowest bits, the reverse of network order. This does not change
            // the result, because the same packing is applied to both addresses and the mask
            // before ANDing. Only the first four bytes are read, so IPv4 input is expected.
            return (uint)bytes[3] << 24 | (uint)bytes[2] << 16 | (uint)bytes[1] << 8 | (uint)bytes[0];
        }

        /// <summary>
        /// Sends one ICMP echo to the device address with the timeout in milliseconds and returns
        /// true only for a Success reply.
        /// </summary>
        public static bool PingDevice(this IPDevice device,int timeout = 60)
        {
            using (var p = new Ping())
            {
                 return p.Send(device.DeviceIp, timeout).Status == IPStatus.Success;
                
            }
        }


        /// <summary>
        /// Returns the adapter names in enumeration order, or null when the machine has no
        /// adapters.
        /// </summary>
        public static string[] GetInterfacesName()
        {
            var adapters = NetworkInterface.GetAllNetworkInterfaces();

            if (adapters.Length == 0)
                return null;
            
            var names = new string[adapters.Length];

            for (int i = 0; i < adapters.Length; i++)
            {                
                names[i] = adapters[i].Name;
            }

            return names;

        }


        /// <summary>
        /// Returns the Ipv4 Address of the NetworkInterface
        /// </summary>
        /// <param name="interfaceName"></param>
        /// <remarks>
        /// Get Interface Name from <see cref="System.Net.NetworkInformation.NetworkInterface.Name"/>
        /// </remarks>
        /// <returns></returns>
        public static IPAddress GetIpAddress(string interfaceName)
        {
            
            // Returns only the first IPv4 unicast address of the named interface. Returns null
            // when the name matches no interface or the interface has no IPv4 address.
            var networkInterface = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(x => x.Name == interfaceName);

            if (networkInterface == null)
                return null;

            var networkIP = networkInterface.GetIPProperties().UnicastAddresses.FirstOrDefault(i => i.Address.AddressFamily == AddressFamily.InterNetwork);

            if (networkIP == null)
                return null;

            return networkIP.Address;

        }

        /// <summary>
        /// Setzt für einen Network-Adapter die Ip-Adresse
        /// </summary>
        /// <param name="interfaceName"></param>
        /// <param name="ipAddress"></param>
        /// <param name="subnetMask"></param>
        /// <remarks>
        /// Get Interface Name from <see cref="System.Net.NetworkInformation.NetworkInterface.Name"/>
        /// </remarks>
        /// <returns></returns>
        public static bool SetIpNetworkAdapter(string interfaceName, string ipAddress, string subnetMask, string gateway= null)
        {
            // The named adapter must exist, because the lookup result is used without a check.
            var properties =
                NetworkInterface.GetAllNetworkInterfaces()
                    .FirstOrDefault(x => x.Name == interfaceName)
                    .GetIPProperties();
            var unicast = properties.UnicastAddresses.FirstOrDefault(ip => ip.Address.AddressFamily == AddressFamily.InterNetwork);
            var ips = unicast?.Address.ToString();
            var mask = unicast?.IPv4Mask?.ToString();
            // Returns true without running netsh when DHCP is off and the first IPv4 address and
            // mask already equal the requested ones. The gateway is not compared.
            if (!properties.GetIPv4Properties().IsDhcpEnabled && ips == ipAddress && mask == subnetMask)//Wenn die IP-Adresse schon gesetzt ist,ist nichts zu tun.
                return true;

            // The interface name is wrapped in double quotes in the netsh arguments, so a name
            // containing a quote is refused. Address or mask strings that do not parse as IP
            // addresses are refused too, as is a non-empty gateway that does not parse.
            if (interfaceName.Contains("\"")
                || !IPAddress.TryParse(ipAddress, out _)
                || !IPAddress.TryParse(subnetMask, out _)
                || (!string.IsNullOrWhiteSpace(gateway) && !IPAddress.TryParse(gateway, out _)))
                return false;

            var proc = new Process
            {
                StartInfo = new ProcessStartInfo("netsh",
                            "interface ip set address \"" + interfaceName + "\" static " + ipAddress + " " + subnetMask + (string.IsNullOrWhiteSpace(gateway)?"":" " + gateway +" 1"))
                {
                    // The runas verb, which needs UseShellExecute, requests elevation. The call
                    // blocks until netsh exits, and only exit code 0 counts as success.
                    Verb = "runas",
                    CreateNoWindow = false,
                    UseShellExecute = true
                }
            };

            proc.Start();
            proc.WaitForExit();
            var ret = proc.ExitCode == 0;
            proc.Dispose();
            return ret;
        }

        


    }
}
