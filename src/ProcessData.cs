using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace RansomGuard
{
    /// <summary>
    /// What is known of one program. With Serializable, it is saved with NetData.
    /// cloudLevel, cloudInfo and processDesFromWeb come from the cloud (NetManager.RefreshCloudInfo).
    /// </summary>
    [Serializable]
    public class ProcessData
    {
        public string processName { get; set; }
        public string ExecutablePath { get; set; }
        public string caption { get; set; }
        public string certficate { get; set; }
        public string processHash { get; set; }
        public string processDescription { get; set; }
        public string installDate { get; set; }
        public string processDesFromWeb { get; set; }
        public int cloudLevel { get; set; }
        public int cloudInfo { get; set; }

        public ProcessData(Process process, string path)
        {
            processName = process.ProcessName;
            ExecutablePath = path;
            caption = processName;
            processDescription = FileVersionInfo.GetVersionInfo(path).FileDescription;
            installDate = File.GetCreationTime(path).ToString();

            // The signer of the file; an unsigned file has none.
            try
            {
                certficate = X509Certificate.CreateFromSignedFile(path).Subject;
            }
            catch (Exception)
            {
                certficate = "";
            }

            using (SHA256 sha = SHA256.Create())
            using (FileStream stream = File.OpenRead(path))
            {
                processHash = BitConverter.ToString(sha.ComputeHash(stream)).Replace("-", "");
            }
        }
    }
}
