using System;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.NetworkInformation;
using Obretix;
using Microsoft.Win32;
using System.IO;
using System.Security.Cryptography;

namespace PridaRex
{
    public class Affiliate
    {
        private const string AddressToSend = "http://affiliates.example/api-connect/connect.php";
        private const string RegPath = @"HKLM\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\PridaRexBasic";
        private const string RegPath64 = @"HKLM\SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\PridaRexBasic";
        private const string AffiliateIDRegValue = "Setup";
        private const string WebsiteIDRegValue = "WebsiteID";
        private const string SEPARATOR = "|";
        private const string PrivateKey256 = "REPLACE_WITH_32_CHAR_SECRET_KEY!";
        private const string VectorKey16 = "REPLACE_IV_16CH!";
        public static bool Send()
        {
            string allMessage = string.Empty;
            allMessage += GetWebsiteID(WebsiteIDRegValue,RegPath,RegPath64) + SEPARATOR;
            allMessage += GetAffiliate(AffiliateIDRegValue,RegPath,RegPath64) + SEPARATOR;
            allMessage += GetPublicIP() + SEPARATOR;
            allMessage += WtOSVersionInfo.Name + " " + WtOSVersionInfo.Edition + SEPARATOR;
            allMessage += GetMacAddress() + SEPARATOR;
            allMessage += Environment.UserName;
            byte[] encryptBytes = Encrypt(allMessage);
            string response = WtInternet.POST(AddressToSend, encryptBytes);
            if (response != "Error")
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        private static string ParseAffiliate(string path)
        {
            string temp = path.Substring(0, path.LastIndexOf(".exe"));
            temp = temp.Substring(temp.LastIndexOf(".") + 1, temp.Length - (temp.LastIndexOf(".") + 1));
            return temp;
        }

        private static string GetAffiliate(string regValue, string regPath, string regPath64 = null)
        {
            try
            {
                RegistryKey hkey = OpenKeyByFirstArgument(regPath);
                if (hkey == null)
                    return string.Empty;
                try
                {
                    hkey = hkey.OpenSubKey(TrimFirstArgument(regPath));
                }
                catch
                {
                    hkey = null;
                }
                if (hkey == null)
                {
                    if (regPath64 == null)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        hkey = OpenKeyByFirstArgument(regPath64);
                        hkey = hkey.OpenSubKey(TrimFirstArgument(regPath64));
                        if (hkey == null)
                            return string.Empty;
                    }
                }
                using (hkey)
                    return ParseAffiliate(hkey.GetValue(regValue).ToString());
            }
            catch
            {
                return string.Empty;
            }
        }

        private static string GetWebsiteID(string regValue, string regPath, string regPath64 = null)
        {
            try
            {
                RegistryKey hkey = OpenKeyByFirstArgument(regPath);
                if (hkey == null)
                    return string.Empty;
                try
                {
                    hkey = hkey.OpenSubKey(TrimFirstArgument(regPath));
                }
                catch
                {
                    hkey = null;
                }
                if (hkey == null)
                {
                    if (regPath64 == null)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        hkey = OpenKeyByFirstArgument(regPath64);
                        hkey = hkey.OpenSubKey(TrimFirstArgument(regPath64));
                        if (hkey == null)
                            return string.Empty;
                    }
                }
                using (hkey)
                    return hkey.GetValue(regValue).ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        private static string GetIPAddress()
        {
            //http://www.dotnetperls.com/dns
            string hostName = Dns.GetHostName();
            IPAddress[] hostIps = Dns.GetHostEntry(hostName).AddressList;
            string allIPs = string.Empty;
            for (int i = 0; i < hostIps.Length; i++)
            {
                allIPs += hostIps[i].ToString() + "; ";
            }

            return allIPs;
        }

        private static string GetPublicIP()
        {
            string url = @"http://checkip.dyndns.org";

            try
            {
                WebRequest req = WebRequest.Create(url);
                using (WebResponse resp = req.GetResponse())
                using (StreamReader responseStreamReader = new StreamReader(resp.GetResponseStream()))
                {
                    string response = responseStreamReader.ReadToEnd().Trim();
                    string[] responseSplit = response.Split(':');
                    string temp = responseSplit[1].Substring(1);
                    string[] responseSplit2 = temp.Split('<');
                    string ip = responseSplit2[0];

                    return ip;
                }
            }
            catch
            {
                return string.Empty;
            }

        }
        private static string GetMacAddress()
        {
            //I take addapters with maximum capacity, they are probably active, but we can say a better algorith
            string macs = string.Empty;
            //http://stackoverflow.com/questions/850232/how-to-get-the-physical-address-of-the-primary-network-card-in-c
            long maxCapacity = -1;
            foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                string temp = networkInterface.GetPhysicalAddress().ToString();
                if (networkInterface.Speed > maxCapacity && !String.IsNullOrEmpty(temp) && temp.Length >= 12)
                {
                    maxCapacity = networkInterface.Speed;
                    macs = temp;
                }
            }

            return macs;
        }

        private static byte[] Encrypt(string msg)
        {
            using (RijndaelManaged myRijndael = new RijndaelManaged())
            {
                byte[] Key = Encoding.GetEncoding(1251).GetBytes(PrivateKey256);
                byte[] IV = Encoding.GetEncoding(1251).GetBytes(VectorKey16);
                byte[] encryptedData = AES.EncryptStringToBytes(msg, Key, IV);
                string decryptAES = AES.DecryptStringFromBytes(encryptedData,Key, IV);
                return encryptedData;
            }
        }

        private static string TrimFirstArgument(string value)
        {
            return value.Substring(value.IndexOf("\\") + 1, value.Length - (value.IndexOf("\\") + 1));
        }

        private static RegistryKey OpenKeyByFirstArgument(string keyValue)
        {
            RegistryKey hkey = null;
            if (keyValue.Contains("HKCR"))
                hkey = Registry.ClassesRoot;
            if (keyValue.Contains("HKCU"))
                hkey = Registry.CurrentUser;
            if (keyValue.Contains("HKLM"))
                hkey = Registry.LocalMachine;
            if (keyValue.Contains("HKCC"))
                hkey = Registry.CurrentConfig;

            return hkey;
        }
    }
}
