using System;
using System.ComponentModel;
using System.IO;
using System.Management;
using System.Xml.Serialization;
using System.Linq;
using System.Xml;
using System.Text;
using Microsoft.Win32;

namespace Flexnet.WrapperDongle.Helpers
{
    public static class Common
    {
        public static String getUserName()
        {
            System.Security.Principal.WindowsIdentity user = System.Security.Principal.WindowsIdentity.GetCurrent();

            string userInfo = user.Name;
            return userInfo;
        }

        public static String getNetworkName()
        {
            // Despite the method name, this returns the first disk drive's model, manufacturer,
            // signature and head count concatenated, each one "N/A" if unreadable.
            string hardDiskID = identifier("Win32_DiskDrive", "Model")
                          + identifier("Win32_DiskDrive", "Manufacturer")
                          + identifier("Win32_DiskDrive", "Signature")
                          + identifier("Win32_DiskDrive", "TotalHeads");
            return hardDiskID;
        }

        //Detect Network ipAddress
        public static String getNetworkIp()
        {
            String networkIp = "";
            System.Net.NetworkInformation.NetworkInterface[] adapters = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
            foreach (System.Net.NetworkInformation.NetworkInterface adapter in adapters)
            {
                bool isWireless = adapter.Description.Contains("Wireless");
                System.Net.NetworkInformation.IPv4InterfaceStatistics adapterStats = adapter.GetIPv4Statistics();
                // The wireless test is always true; any adapter that has both sent and received
                // bytes qualifies. The last such adapter's first IPv4 address wins.
                if ((!isWireless || isWireless) && adapterStats.BytesReceived > 0 && adapterStats.BytesSent > 0)
                {
                    System.Net.NetworkInformation.UnicastIPAddressInformationCollection unicastAddresses = adapter.GetIPProperties().UnicastAddresses;
                    foreach (System.Net.NetworkInformation.IPAddressInformation unicastAddress in unicastAddresses)
                    {
                        if (unicastAddress.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        {
                            networkIp = unicastAddress.Address.ToString();
                            break;
                        }
                    }
                }
            }
            return networkIp;
        }

        /// <summary>
        /// Always returns an empty string.
        /// </summary>
        public static String getLocalIPAddress()
        {
            string localIPAddress = "";
            return localIPAddress;
        }

        public static String getProcessorInfo()
        {
            try
            {
                string ProcessorArchitecture = "";

                RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Hardware\Description\System\CentralProcessor\0", RegistryKeyPermissionCheck.ReadSubTree);
                if (key != null)
                {

                    if (key.GetValue("ProcessorNameString") != null)
                    {
                        ProcessorArchitecture = key.GetValue("ProcessorNameString").ToString();
                    }
                    key.Close();
                }

                return ProcessorArchitecture;
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        //Detect OS Information
        public static String getOperatingSystemInfo()
        {
            //detecting win version with win32_operatingsystem class 
            try
            {
                string Caption = "";
                string OSArchitecture = "";
                string CSDVersion = "";
                ManagementObjectSearcher osDetails = new ManagementObjectSearcher(
                    "select * from Win32_OperatingSystem");


                foreach (ManagementObject os in osDetails.Get())
                {
                    if (os["Caption"] != null)
                    {
                        Caption = os["Caption"].ToString();
                    }
                    if (os["OSArchitecture"] != null)
                    {
                        OSArchitecture = os["OSArchitecture"].ToString();
                    }
                    if (os["CSDVersion"] != null)
                    {
                        CSDVersion = os["CSDVersion"].ToString();
                    }

                }
                return Caption + "," + OSArchitecture + "," + CSDVersion;
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        /// <summary>
        /// Falls back to the member name, or to the number for undefined values, when no
        /// Description attribute is present.
        /// </summary>
        public static string GetDescriptionForEnum(Enum @enum)
        {
            var fi = @enum.GetType().GetField(@enum.ToString());
            var attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attributes.Length > 0 ? attributes[0].Description : @enum.ToString();
        }

        /// <summary>
        /// Uses XmlSerializer, so obj must be public with a parameterless constructor; a null obj
        /// throws.
        /// </summary>
        public static XmlElement SerializeToXml(object obj)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(obj.GetType());
            var xmlDoc = new XmlDocument();
            using (var xmlWriter = xmlDoc.CreateNavigator().AppendChild())
            {
                xmlSerializer.Serialize(xmlWriter, obj);
            }
            return xmlDoc.DocumentElement;
        }

        public static void Get_PC_Organization(out string PC_Organization, out string PC_Location)
        {
            PC_Organization = "";
            PC_Location = "";
            try
            {
                PC_Organization = Environment.MachineName;
                PC_Location = Environment.CurrentDirectory;

            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Overwrites any existing file and silently ignores write failures, so callers cannot tell
        /// that a license file was not written.
        /// </summary>
        public static void WriteFile(string outFileName, string textLocation)
        {
            try
            {
                using (FileStream fs = new FileStream(outFileName, FileMode.Create))
                {
                    using (StreamWriter w = new StreamWriter(fs, Encoding.UTF8))
                    {
                        w.Write(textLocation);
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Returns the property of the first WMI instance whose value is readable. A null property
        /// makes ToString throw, and the next instance is tried. Gives "N/A" if none work.
        /// </summary>
        public static String identifier(string wmiClass, string wmiProperty)
        {
            string result = "N/A";
            try
            {
                ManagementClass mc = new System.Management.ManagementClass(wmiClass);
                System.Management.ManagementObjectCollection moc = mc.GetInstances();

                foreach (System.Management.ManagementBaseObject mo in moc)
                {
                    if (result.Equals("N/A"))
                    {
                        try
                        {
                            result = mo[wmiProperty].ToString();
                            break;
                        }
                        catch
                        {
                            result = "N/A";
                        }
                    }
                 }
            }
            catch (ManagementException)
            {
                result = "N/A";
            }
            catch (NotImplementedException)
            {
                // Mono's WMI has no classes: the same answer as when WMI finds none.
                result = "N/A";
            }
            return result;
        }

        public static String cpu_id()
        {
            string result = "N/A";
            try
            {
                result = identifier("Win32_Processor", "Name");
                if (result == "N/A"){
                    result = identifier("Win32_Processor", "ProcessorId"); ;
                }
            }
            catch (Exception ex)
            {
            }
            return result;
        }

        public const int LM_CHECKOUT_BORROW = 0x4000;
        public const int MAX_HOSTID_LEN = 4096;
    }

}
