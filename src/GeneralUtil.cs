/*
 * Holds the program's shared state and helpers: a static table of host details keyed by host name,
 * connection fields, network checks, string encryption and decryption, and a rotating tip of the
 * day. Hosts enter through addHost and are read back through getVMHostList or getVMByHostName, and
 * isDataAvailable reports whether any are loaded. gettip picks the next tip from a downloaded tips
 * file or a built-in list, saves the next index, then starts fetchingTips on its own thread so the
 * file is refreshed for a later call. Encrypt and Decrypt are inverses that share the same static
 * key bytes.
 */
using System;
using System.Collections;
using System.Text;
using System.IO;
using System.Security;
using System.Net;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Xml;
using System.Threading;


namespace VMConfigTool
{
    public class GeneralUtil
    {
        /// <summary>
        /// Name of the settings file, host.conf by default and so relative to the working
        /// directory; the setter only replaces the name, and nothing in this class opens the file.
        /// </summary>
        public static String SettingsFile
        {
            get { return settingsFile; }
            set { settingsFile = value; }
        }

        /// <summary>
        /// Maps host name to its VMHostDetails; being static, one table is shared by every caller
        /// for the life of the process, and keys compare with the Hashtable default, so names
        /// differing in case are separate hosts.
        /// </summary>
        public static Hashtable vmHostList = new Hashtable();

        public static string hostName = null;
        /// <summary>
        /// Defaults to 443, the standard HTTPS port.
        /// </summary>
        public static int port = 443;
        public static string userName = null;
        public static string passwd = null;
        private static String settingsFile = "host.conf";
        /// <summary>
        /// Shared by Encrypt and Decrypt as both key and IV; DES accepts only 8-byte keys, and
        /// changing these bytes makes previously encrypted strings undecryptable.
        /// </summary>
        private static byte[] bytes = Encoding.ASCII.GetBytes("CHANGEME");

        public static bool isDataAvailable()
        {
            return vmHostList.Count > 0;
        }

        public static bool isHostReachable(string hostName)
        {    
            // Sends one ICMP echo with the default timeout; any failure, such as an unresolvable
            // name, is reported as false rather than thrown, so a host that drops ICMP reads as
            // unreachable.
            try
            {
                Ping p = new Ping();
                PingReply r = p.Send(hostName);
                if (r.Status == IPStatus.Success)
                {
                    return true;
                }
            }
            catch (Exception e)
            {
            }
            return false;
        }


        public static bool isIPAddress(string hostName)
        {
            // Parse is used only for its FormatException, so IPv4 and IPv6 literals both count; a
            // null argument throws ArgumentNullException, which is not caught here.
            try
            {
                IPAddress.Parse(hostName);
            }
            catch (FormatException)
            {
                return false;
            }
            return true;
        }


        public static String getIpAddress(string hostName)
        {
            // Returns the first resolved address whatever its family; an unknown name throws from
            // the resolver.
            IPHostEntry host = Dns.GetHostByName(hostName);
            IPAddress ip = host.AddressList[0];
            return ip.ToString();
        }


        public static bool addHost(VMHostDetails newHost)
        {
            try
            {
                // Hashtable.Add throws on a duplicate or null host name, so false means the entry
                // was refused and any existing entry for that name is kept.
                vmHostList.Add(newHost.HostName, newHost);
            }
            catch (Exception e)
            {
                return false;
            }
            return true;
        }


        public static bool deleteHost(String host)
        {
            try
            {
                // Removing a name that is absent is not an error and still returns true; only a
                // null name makes Remove throw and yields false.
                vmHostList.Remove(host);
            }
            catch (Exception e)
            {
                return false;
            }
            return true;
        }


        public static Hashtable getVMHostList()
        {
            // Hands out the live shared table, not a copy, so caller changes affect every user.
            return vmHostList;
        }


        public VMHostDetails getVMByHostName(String hName)
        {
            // Only reads the static table; an unknown name returns null rather than throwing.
            if (vmHostList.ContainsKey(hName))
                return (VMHostDetails)vmHostList[hName];
            return null;
        }


        //This function decrypts the given string and return it.
        public static string Decrypt(string cryptedString)
            {
                // Check the argument.
                if (cryptedString == null)
                {
                    // Beyond null, the input must be Base64 text produced by Encrypt with the same
                    // key bytes; otherwise FromBase64String throws FormatException or the
                    // decryptor throws CryptographicException.
                    throw new ArgumentNullException("The string which needs to be decrypted can not be null.");
                }

                // Create a new DESCryptoServiceProvider.
                DESCryptoServiceProvider desProvider = new DESCryptoServiceProvider();

                // Create a new MemoryStream using the passed
                // array of encrypted data.
                MemoryStream memStream = new MemoryStream(Convert.FromBase64String(cryptedString));

                // Create a CryptoStream using the MemoryStream
                // and the passed key and initialization vector (IV).
                CryptoStream cryptoStream = new CryptoStream(memStream, desProvider.CreateDecryptor(bytes, bytes), CryptoStreamMode.Read);

                // Create a StreamReader using the CryptoStream.
                StreamReader reader = new StreamReader(cryptoStream);

                // Read the decrypted value from the StreamReader and return it.

                return reader.ReadToEnd();
          }
             
        //This function encrypts a string.     
        public static string Encrypt(string originalString)
        {
            // Check the parameter.
            if (originalString == null)
            {
                // Text is written through a StreamWriter into a DES encryptor over a MemoryStream
                // and the ciphertext returned as Base64; even an empty string yields one padded
                // 8-byte block, which is 12 Base64 characters.
                throw new ArgumentNullException("The string which needs to be encrypted can not be null.");
            }

            // Create a new DESCryptoServiceProvider.
            DESCryptoServiceProvider desProvider = new DESCryptoServiceProvider();

            // Create a MemoryStream.
            MemoryStream memStream = new MemoryStream();

            // Create a CryptoStream using the MemoryStream
            // and the passed key and initialization vector (IV).
            CryptoStream cryptoStream = new CryptoStream(memStream, desProvider.CreateEncryptor(bytes, bytes), CryptoStreamMode.Write);

            // Create a StreamWriter using the CryptoStream.
            StreamWriter writer = new StreamWriter(cryptoStream);

            // Write the original value to the encryption stream.
            writer.Write(originalString);

            // Ensure every last byte is written to the underlying stream
            writer.Flush();

            // FlushFinalBlock forces the last, padded block to be written.
            cryptoStream.FlushFinalBlock();
            // The ciphertext is complete after FlushFinalBlock; the return converts only
            // memStream.Length bytes because GetBuffer exposes the whole internal array, which may
            // be longer. Example: 9 text bytes pad to 16, encoded as 24 characters.
            writer.Flush();

            // Return the encrypted buffer.
            return Convert.ToBase64String(memStream.GetBuffer(), 0, (int)memStream.Length);
        }

        /// <summary>
        /// Reads the first tip element from the remote feed and compares it, ignoring case, with
        /// the first line of tips.xml beside the executable; only when they differ is the feed read
        /// again and every tip written to tips.xml, one per line. Every exception is swallowed, so
        /// the calling thread never learns of a failure.
        /// </summary>
        public static void fetchingTips()
        {

            string ourTipSite = "http://www.welrerel.com/free-vmware-configuration/free-vm-configuration-tips.xml";
            // The two placeholders differ, so when the feed has no tip and no local file exists
            // the comparison still fails and the file is rewritten.
            String latestTip = "newtip";
            String oldTip = "oldtips";

            try
            {
                using (XmlTextReader xt = new XmlTextReader(ourTipSite))
                {
                    xt.DtdProcessing = DtdProcessing.Prohibit;

                    xt.MoveToContent();
                    while (xt.Read())
                    {
                        if (xt.NodeType == XmlNodeType.Element)
                        {
                            if (xt.Name == "tip")
                            {
                                latestTip = xt.ReadElementString();
                                break;
                            }
                        }
                    }
                }
                // Only the first line is compared, as a cheap test of whether the feed changed
                // since the last download.
                String tipPathX = Application.StartupPath + "\\tips.xml";
                if (System.IO.File.Exists(tipPathX))
                {
                    System.IO.StreamReader sr = new System.IO.StreamReader(tipPathX);
                    oldTip = sr.ReadLine();
                    sr.Close();
                }

                // An identical first tip skips the second download even if later tips in the feed
                // changed.
                if (String.Compare(oldTip, latestTip, true) != 0)
                {
                    //writing new tips to a text file
                    String tipPath = Application.StartupPath + "\\tips.xml";

                    // Opening the writer truncates tips.xml before the second read starts, so the
                    // file is always rebuilt from scratch.
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(tipPath))
                    using (XmlTextReader xt1 = new XmlTextReader(ourTipSite))
                    {
                        xt1.DtdProcessing = DtdProcessing.Prohibit;

                        xt1.MoveToContent();
                        while (xt1.Read())
                        {
                            if (xt1.NodeType == XmlNodeType.Element)
                            {
                                if (xt1.Name == "tip")
                                {
                                    // One tip per line lets gettip address tips by line number; a
                                    // tip containing a newline would shift every later index.
                                    sw.Write(xt1.ReadElementString());
                                    sw.Write("\n");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                //by ignoring this, we're not going to show the new tips, thats it !
            }
        }

        /// <summary>
        /// Returns the tip to show now and advances the rotation. The index is read from tipNumber
        /// in tipconf.xml, staying 0 when the file is missing, and is reset to 0 when outside the
        /// built-in range. It then selects that line of tips.xml or else the built-in tip at that
        /// index, saves the next index, and starts the refresh.
        /// </summary>
        public static string gettip()
        {
            String temp = "";
            int tipNumLoc = 0;



            //If there are no tips, give the initial tips
            String[] builtInTips = {
                "Did you know that you can read help by clicking on the icon with question mark ?",
                "Did you know that if a new VM is added to VMware ESX, this will be automatically discovered as soon as it is added ?",
                "Did you know that icon color changes for in the TreeView based on the power status of the virtual machine ?",
                "Did you know that VM can be renamed by clicking twice the on the VM Name in the TreeView ?",
                "You can view Hardware details of each VM and host by selecting the Host or VM in the TreeView",
                "Click on the refresh icon after selecting the virtual machine to fetch the latest values from the VMware ESX",
                "You can fetch details of only one VMware ESX host at any given time",
                "Did you know that no. of CPU and Memory allocated to the VM can be modified only if VM is in poweredOff state ?",
                "You can see the number of running VM's out of the total available VM's by icon colors in the TreeView",
                "You can download more free tools if you click on the \"Download More Free Tools\" link in the tool"
            };



            try
            {
                String refLoc = Application.StartupPath + "\\tipconf.xml";
                using (XmlReader reader = XmlReader.Create(refLoc))
                {
                    reader.MoveToContent();
                    while (reader.Read())
                    {
                        if (reader.Name == "tipNumber")
                        {
                            // Every tipNumber element is read and the last one wins; a non-numeric
                            // value throws out of the loop, keeping the value read before it.
                            tipNumLoc = Convert.ToInt32(reader.ReadElementString());
                        }
                    }
                }
            }
            catch (Exception e)
            {
                //anyway we handle thise exception more below
            }
            // Bounds come from the ten built-in tips even when tips.xml holds more, so only its
            // first ten lines are ever shown. Example: a stored 10 fails this check and becomes 0,
            // giving the cycle 0 to 9 and back.
            if (tipNumLoc < 0 || tipNumLoc >= builtInTips.Length)
            {
                tipNumLoc = 0;
            }

            try
            {
                String tipPath = Application.StartupPath + "\\tips.xml";
                if (System.IO.File.Exists(tipPath))
                {
                    System.IO.StreamReader sr = new System.IO.StreamReader(tipPath);

                    String line = "";
                    int lineNumber = 0;

                    // A match leaves line non-null after the break, which the null test below
                    // relies on to tell a found tip from end of file.
                    while ((line = sr.ReadLine()) != null)
                    {
                        if (lineNumber == tipNumLoc)
                        {
                            temp = line;
                            sr.Close();
                            break;
                        }
                        lineNumber++;
                    }
                    sr.Close();
                    // Null here means the file ran out first: index 5 with a three-line file falls
                    // back to builtInTips[5].
                    if (line == null)
                    {
                        temp = builtInTips[tipNumLoc];//the file holds fewer tips than tipNumLoc
                    }
                }
                else
                {
                    temp = builtInTips[tipNumLoc];
                }
            }
            catch (Exception e)
            {
                // Any read error falls back to the built-in tip at the already range-checked
                // index, so this cannot index out of range.
                temp = builtInTips[tipNumLoc];//we have in-built tips just incase if fetching from the site didn't work
            }


            try
            {
                using (XmlWriter writer = XmlWriter.Create(Application.StartupPath + "\\tipconf.xml"))
                {
                    // Saves index plus one even after the last tip; wrapping is left to the range
                    // check on the next call.
                    int num = tipNumLoc + 1;
                    writer.WriteStartDocument();
                    writer.WriteStartElement("tipsData");
                    writer.WriteElementString("tipNumber", num.ToString());
                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }
            }
            catch (Exception e0)
            {

            }


            try
            {
                // The download runs as a foreground thread, so the tip returned now comes from the
                // file as it stood before, and a running download keeps the process alive until it
                // ends.
                Thread thTips = new Thread(fetchingTips);
                thTips.Start();
            }
            catch (Exception)
            {
            }
            return temp;
        }
    }
}
