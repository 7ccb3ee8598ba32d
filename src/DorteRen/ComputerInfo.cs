using System;
using System.Management;

namespace DorteRen
{
    // Reads the identifiers that make up the PC ID shown in the licence dialog.
    public class ComputerInfo
    {
        public string GetProcessorId()
        {
            return ReadWmi("SELECT ProcessorId FROM Win32_Processor", "ProcessorId");
        }

        public string GetVolumeSerial(string drive)
        {
            return ReadWmi("SELECT VolumeSerialNumber FROM Win32_LogicalDisk WHERE DeviceID='" + drive + ":'", "VolumeSerialNumber");
        }

        // The first value of the property that the query finds; empty where WMI is not implemented (as under Mono).
        private string ReadWmi(string query, string property)
        {
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(query))
                {
                    foreach (ManagementBaseObject item in searcher.Get())
                        return Convert.ToString(item[property]);
                }
            }
            catch (NotImplementedException)
            {
            }
            return "";
        }
    }
}
