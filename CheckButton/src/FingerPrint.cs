using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace CheckButton
{
    /// <summary>
    /// This machine's fingerprint: its name, processor count, OS description and the MAC address
    /// of the first network interface that is up, hashed and written as upper-case hex in groups
    /// of four joined by '-'.
    /// </summary>
    public static class FingerPrint
    {
        public static string Value()
        {
            string mac = (
                from nic in NetworkInterface.GetAllNetworkInterfaces()
                where nic.OperationalStatus == OperationalStatus.Up
                select nic.GetPhysicalAddress().ToString()
            ).FirstOrDefault();
            string ids = Environment.MachineName + "|" + Environment.ProcessorCount + "|" + RuntimeInformation.OSDescription + "|" + mac;
            using (MD5 md5 = MD5.Create())
            {
                string hex = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(ids))).Replace("-", "");
                return string.Join("-", Enumerable.Range(0, hex.Length / 4).Select(i => hex.Substring(i * 4, 4)));
            }
        }
    }
}
