using RansomGuard.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace RansomGuard
{
    /// <summary>
    /// The loaded safe case and the passwords saved on this PC. A safe case file is its header as
    /// one line of JSON followed by the bytes of its virtual disk; while attached, the disk is kept
    /// beside it as a .vhd file, made, attached and detached by the OS's diskpart.
    /// </summary>
    public class SafeCaseManager
    {
        public enum EncryptionMethod
        {
            RC4, AES256, NONE
        }

        private string loadedImage;
        private SafeCaseHeader loadedHeader;
        private string driveLetter = "";
        private bool attached = false;

        // Saved passwords by the safe case's gh, kept in the SafeCasePassword setting.
        private Dictionary<string, string> pwList = new Dictionary<string, string>();

        public SafeCaseHeader CreateHeader(int method, int md, string name, string hint, string password, string gh)
        {
            SafeCaseHeader header = new SafeCaseHeader();
            header.gh = gh;
            header.em = method;
            header.md = md;
            header.nm = name;
            header.ht = hint;
            header.ph = password.GetHashCode().ToString();
            header.id = Program.pdInfo.GetComputerId();
            return header;
        }

        /// <summary>
        /// Makes the virtual disk at vhdPath (maxSize in MB), formats it with the name as its
        /// label, keeps it with the header in filePath and attaches it; then tells wf the outcome.
        /// </summary>
        public void CreateSafeCase(WaitingForm wf, SafeCaseHeader header, string vhdPath, string filePath, string maxSize, string name, string password)
        {
            bool res = false;
            try
            {
                string script = String.Format("create vdisk file=\"{0}\" maximum={1} type=expandable\r\nattach vdisk\r\ncreate partition primary\r\n" +
                                              "format fs=ntfs label=\"{2}\" quick\r\nassign\r\ndetach vdisk\r\n", vhdPath, maxSize, name);
                if (runDiskpart(script) != null)
                {
                    using (FileStream disk = File.OpenRead(vhdPath))
                    {
                        writeSafeCaseFile(filePath, header, disk);
                    }
                    File.Delete(vhdPath);

                    res = AttachSafeCaseWhenCreate(filePath, password);
                }
            }
            catch (Exception e)
            {
                RgDebug.WriteLine(RgDebug.DebugType.SafeCaseLog, "CreateSafeCase - {0}", e.Message);
            }

            wf.Invoke(new MethodInvoker(delegate ()
            {
                wf.SafeCaseSetDone(res, driveLetter);
            }));
        }

        /// <summary>
        /// Loads the safe case's header; the one already loaded stays as it is.
        /// </summary>
        public void LoadSafeCase(string file)
        {
            if (file == loadedImage)
                return;

            using (FileStream stream = File.OpenRead(file))
            {
                loadedHeader = readHeader(stream);
            }
            loadedImage = file;
            attached = false;
            driveLetter = "";
        }

        /// <summary>
        /// Attaches the safe case with the password; false on a wrong password.
        /// </summary>
        public bool AttachSafeCaseWhenCreate(string file, string password)
        {
            LoadSafeCase(file);
            if (attached)
                return true;
            if (password.GetHashCode().ToString() != loadedHeader.ph)
                return false;

            string vhdPath = getVhdPath(file);
            using (FileStream stream = File.OpenRead(file))
            using (FileStream disk = File.Create(vhdPath))
            {
                readHeader(stream);
                stream.CopyTo(disk);
            }

            string output = runDiskpart(String.Format("select vdisk file=\"{0}\"\r\nattach vdisk\r\nlist volume\r\n", vhdPath));
            if (output == null)
                return false;

            // The label column holds at most 11 characters.
            string label = loadedHeader.nm.Length > 11 ? loadedHeader.nm.Substring(0, 11) : loadedHeader.nm;
            foreach (Match m in Regex.Matches(output, @"^\s*Volume\s+\d+\s+([A-Z])\s+(.*)$", RegexOptions.Multiline))
            {
                if (m.Groups[2].Value.StartsWith(label + " ") || m.Groups[2].Value.Trim() == label)
                    driveLetter = m.Groups[1].Value;
            }

            attached = true;
            RgDebug.WriteLine(RgDebug.DebugType.SafeCaseLog, "attached {0} at {1}", file, driveLetter);
            return true;
        }

        /// <summary>
        /// At the start: attaches the safe case set to open at start when its password is saved.
        /// </summary>
        public bool AttachSavedSafeCase(string file)
        {
            if (String.IsNullOrEmpty(file) || !File.Exists(file))
                return false;

            LoadSafeCase(file);
            string password;
            return pwList.TryGetValue(loadedHeader.gh, out password) && AttachSafeCaseWhenCreate(file, password);
        }

        /// <summary>
        /// Detaches the loaded safe case and keeps its disk back in the safe case file.
        /// </summary>
        public void DetachLoadedSafeCase()
        {
            if (!attached)
                return;

            string vhdPath = getVhdPath(loadedImage);
            runDiskpart(String.Format("select vdisk file=\"{0}\"\r\ndetach vdisk\r\n", vhdPath));
            using (FileStream disk = File.OpenRead(vhdPath))
            {
                writeSafeCaseFile(loadedImage, loadedHeader, disk);
            }
            File.Delete(vhdPath);

            attached = false;
            driveLetter = "";
        }

        /// <summary>
        /// Rewrites the header of the safe case file and loads it.
        /// </summary>
        public void SetSafeCaseHeader(SafeCaseHeader header, string file)
        {
            string tempFile = file + ".tmp";
            using (FileStream stream = File.OpenRead(file))
            {
                readHeader(stream);
                writeSafeCaseFile(tempFile, header, stream);
            }
            File.Delete(file);
            File.Move(tempFile, file);

            loadedImage = file;
            loadedHeader = header;
        }

        public bool isSafeCaseAttached()
        {
            return attached;
        }

        public string GetLoadedImage()
        {
            return loadedImage;
        }

        public SafeCaseHeader GetLoadedHeader()
        {
            return loadedHeader;
        }

        public string GetDriveLetter()
        {
            return driveLetter;
        }

        public bool IsExistPwData(string key)
        {
            return pwList.ContainsKey(key);
        }

        public void AddPassword(string password, string key, bool saveNow)
        {
            pwList[key] = password;
            if (saveNow)
                SavePwList();
        }

        public void RemovePassword(string key)
        {
            pwList.Remove(key);
        }

        public void SavePwList()
        {
            Properties.Settings.Default.SafeCasePassword = new JavaScriptSerializer().Serialize(pwList);
            Properties.Settings.Default.Save();
        }

        public void LoadPwList()
        {
            string saved = Properties.Settings.Default.SafeCasePassword;
            if (!String.IsNullOrEmpty(saved))
                pwList = new JavaScriptSerializer().Deserialize<Dictionary<string, string>>(saved);
        }

        static string getVhdPath(string file)
        {
            return Path.ChangeExtension(file, ".vhd");
        }

        static SafeCaseHeader readHeader(Stream stream)
        {
            MemoryStream line = new MemoryStream();
            int b;
            while ((b = stream.ReadByte()) != -1 && b != '\n')
                line.WriteByte((byte)b);

            line.Position = 0;
            return (SafeCaseHeader)new DataContractJsonSerializer(typeof(SafeCaseHeader)).ReadObject(line);
        }

        static void writeSafeCaseFile(string file, SafeCaseHeader header, Stream disk)
        {
            using (FileStream stream = File.Create(file))
            {
                new DataContractJsonSerializer(typeof(SafeCaseHeader)).WriteObject(stream, header);
                stream.WriteByte((byte)'\n');
                disk.CopyTo(stream);
            }
        }

        /// <summary>
        /// Runs "diskpart /s script"; its output, or null when it failed.
        /// </summary>
        static string runDiskpart(string script)
        {
            string scriptFile = Path.GetTempFileName();
            File.WriteAllText(scriptFile, script);

            try
            {
                return CommandHelper.Run("diskpart", "/s \"" + scriptFile + "\"");
            }
            finally
            {
                File.Delete(scriptFile);
            }
        }
    }
}
