/*
 * Holds window layout, communication channel, timing, IP addresses, IDs, passwords and table
 * column widths as one lazily created instance. The values are stored with XmlSerializer in
 * settings.xml under the parent of CommonAppDataPath. The first read of Instance calls Load, and
 * if no file could be read, that read fills the new object with hard-coded defaults. Save writes
 * the whole object back and reports failures in a message box instead of throwing.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using NorroRo.Properties;

namespace NorroRo.Utilities
{
    public class Settings
    {
        //  Attributes --------------------------------------------------------
        private const string SETTINGSFILEPATH = @"\settings.xml";
        /// <summary>
        /// Read only on the first Instance access, where false means Load failed and defaults must
        /// be applied.
        /// </summary>
        private static bool SettingsLoaded = false;
        /// <summary>
        /// Stays null until the first Instance read, after which every read returns this same
        /// object.
        /// </summary>
        private static Settings instance = null;


        //------------------------------------------------------------------------
        //  Return constant parameters --------------------------------------------
        #region Return Attributes
        public int WindowWidth { get; set; }
        public int WindowHeight { get; set; }
        public int TreeViewWidth { get; set; }


        /// <summary>
        /// The communication code compares this with resource strings for COM and Ethernet; with
        /// any other value nothing is sent and an empty message list comes back.
        /// </summary>
        public string ComChannel { get; set; }
        public string ComPort { get; set; }
        /// <summary>
        /// The serial code matches this against three resource strings; any other text, or null,
        /// gives no handshake.
        /// </summary>
        public string Handshake { get; set; }


        /// <summary>
        /// Milliseconds, used as the serial read timeout and the TCP receive timeout. It is also
        /// divided by 100 to count 100 ms polls for further TCP data, so 10000 gives 100 polls.
        /// </summary>
        public uint ConnectionTimeout { get; set; }
        /// <summary>
        /// Milliseconds slept after a TCP send when the caller passes -1 as delay.
        /// </summary>
        public uint CommunicationDelay { get; set; }
        /// <summary>
        /// Milliseconds slept before every send.
        /// </summary>
        public uint CommandDelay { get; set; }
        public uint DeviceListing_MaxResponseTime { get; set; }


        public string IP_Broadcast { get; set; }
        /// <summary>
        /// Selects the Ethernet adapter whose last unicast address equals this text, and is also
        /// used as the UDP receive endpoint.
        /// </summary>
        public string IP_Source { get; set; }
        /// <summary>
        /// Used as the target whenever a send gets an empty IP address.
        /// </summary>
        public string IP_Destination { get; set; }

        /// <summary>
        /// Specifies the ID which is written to the DCU. It is used to create a unique ID to 
        /// to communciate with the DCU
        /// </summary>
        public string ServerID_Entry { get; set; }
        /// <summary>
        /// The ID which much be used to create an access tocken
        /// </summary>
        public string ServerID_Access { get; set; }


        /// <summary>
        /// Password for writing into DCU
        /// </summary>
        public string PW_Entry { get; set; }

        /// <summary>
        /// Password for accessing the DCU
        /// </summary>
        public string PW_Access { get; set; }

        public int FWBlocksCount { get; set; }
        public int MDPBlocksCount { get; set; }


        public int[] TableWidths_MDP { get; set; }
        public int[] TableWidths_LogOverUndervoltage { get; set; }
        public int[] TableWidths_LogPhaseFailure { get; set; }
        public int[] TableWidths_LogPhaseAngleMonitor { get; set; }
        public int[] TableWidths_LogOvercurrent { get; set; }
        public int[] TableWidths_LogIOStatusChange { get; set; }
        public int[] TableWidths_LogPlugAndPlay { get; set; }
        public int[] TableWidths_LogFirmwareUpdate { get; set; }
        public int[] TableWidths_LogBridging { get; set; }
        public int[] TableWidths_FieldDeviceMapping { get; set; }
        #endregion


        //------------------------------------------------------------------------
        //  Methods -------------------------------------------------------------
        public const int DefaultResponseTime_IP = 1000;
        public const int DefaultResponseTime_COM = 5000;



        #region Constructors
        private Settings()
        {
        }
        #endregion

        #region Get Instance

        /// <summary>
        /// Gets the matching settings instance
        /// </summary>
        public static Settings Instance
        {

            get
            {
                if (instance == null)
                {
                    instance = Load();
                }
                else
                {
                    // Later reads mark the settings as loaded, so defaults can never overwrite
                    // values after the first access.
                    SettingsLoaded = true;
                }
                // On a failed load, ComPort, IP_Broadcast, the server IDs and passwords stay null
                // because no default is set for them.
                if (!SettingsLoaded)
                {
                    instance.WindowWidth = 1200;
                    instance.WindowHeight = 800;
                    instance.TreeViewWidth = 300;

                    instance.ComChannel = "Ethernet";
                    instance.Handshake = "Request to Send";

                    instance.ConnectionTimeout = 10000;
                    instance.CommunicationDelay = 100;
                    instance.CommandDelay = 100;

                    instance.IP_Source = "0.0.0.0";
                    instance.IP_Destination = "0.0.0.0";

                    instance.DeviceListing_MaxResponseTime = 3000;

                    instance.FWBlocksCount = 800;
                    instance.MDPBlocksCount = 3000;

                    // Gives 30 MDP columns, all -1 except the first at 107.
                    instance.TableWidths_MDP = Enumerable.Repeat(-1, 30).ToArray();
                    instance.TableWidths_MDP[0] = 107;

                    instance.TableWidths_LogOverUndervoltage = Enumerable.Repeat(-1, 7).ToArray();
                    instance.TableWidths_LogPhaseFailure = Enumerable.Repeat(-1, 7).ToArray();
                    instance.TableWidths_LogPhaseAngleMonitor = Enumerable.Repeat(-1, 7).ToArray();
                    instance.TableWidths_LogOvercurrent = Enumerable.Repeat(-1, 8).ToArray();
                    instance.TableWidths_LogIOStatusChange = Enumerable.Repeat(-1, 17).ToArray();
                    instance.TableWidths_LogPlugAndPlay = Enumerable.Repeat(-1, 4).ToArray();
                    instance.TableWidths_LogFirmwareUpdate = Enumerable.Repeat(-1, 5).ToArray();
                    instance.TableWidths_LogBridging = Enumerable.Repeat(-1, 4).ToArray();
                    instance.TableWidths_FieldDeviceMapping = Enumerable.Repeat(-1, 7).ToArray();
                }

                return instance;
            }
        }
        #endregion


        /// <summary>
        /// Loads the individual settings from a settings XML file
        /// </summary>
        /// <returns></returns>
        private static Settings Load()
        {
            // Starting from a fresh object means a failed load still returns a usable instance.
            Settings s = new Settings();
            try
            {
                XmlSerializer deserializer = new XmlSerializer(typeof(Settings));
                // FileMode.Open throws when the file is missing, so a first run lands in the catch
                // and gets defaults.
                using (FileStream load = new FileStream(Application.CommonAppDataPath.Substring(0, Application.CommonAppDataPath.LastIndexOfAny(new[] { '\\', '/' })) + SETTINGSFILEPATH, FileMode.Open))
                {
                    s = (Settings)deserializer.Deserialize(load);
                }

                SettingsLoaded = true;
            }
            catch (System.Exception)
            {
                SettingsLoaded = false;
            }

            return s;
        }

        /// <summary>
        /// Saves the actual settings into a settings XML file
        /// </summary>
        public void Save()
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Settings));
                // FileMode.Create replaces any existing file.
                using (FileStream save = new FileStream(Application.CommonAppDataPath.Substring(0, Application.CommonAppDataPath.LastIndexOfAny(new[] { '\\', '/' })) + SETTINGSFILEPATH, FileMode.Create))
                {
                    serializer.Serialize(save, this);
                }
            }
            catch (System.Exception ex)
            {
                // The error is shown rather than rethrown, so the shutdown code in Main continues
                // after a failed save.
                MessageBox.Show(ex.Message, Resources.settings_Invalid_SaveFailed, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
