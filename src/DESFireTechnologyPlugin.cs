/*
 * Exposes MIFARE DESFire EV1 encoding to a host program as an ITechnologyPlugin. It reports fixed
 * capability flags and hands out the key set, memory map and work-order objects. It also runs
 * short card and SAM operations against a named reader. Each hardware method builds a dispatcher
 * for the reader, takes its Artemis SAM, wraps it in a DESFireProgrammer and opens a secure
 * session with the caller's secure channel key before anything else. Failures are logged and
 * turned into false, null or empty results rather than thrown. Where the method touches the card,
 * the RF field is switched off in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.Remoting.Lifetime;
using ELBETO.UniversalProgrammer.Base;
using ElbetoGlobal.Smartcard.CardEdge.Artemis;
using ElbetoGlobal.Smartcard.CardEdge.DESfire;
using ElbetoGlobal.Smartcard.Reader.Artemis.Configuration;
using ElbetoGlobal.UniversalEncoder.Stubs.BaseProgrammer;
using ElbetoGlobal.UniversalEncoder.Stubs.DESFireProgrammer;
using ELBETO.UniversalProgrammer.DESFireUniversalPlugin.Properties;
using System.Diagnostics;
using ElbetoGlobal.Smartcard.CardEdge.Artemis.Interpreter;
using ElbetoGlobal.Asn1.Messaging.Artemis;
using ElbetoGlobal.Asn1.Messaging.Artemis.Support;


namespace ELBETO.UniversalProgrammer.DESFireUniversalPlugin
{
    /// <summary>
    /// Derives from MarshalByRefObject, so remoting callers get a proxy to this instance rather
    /// than a copy; the lease override below keeps that proxy alive.
    /// </summary>
    [Serializable]
    public class DESFireTechnologyPlugin : MarshalByRefObject, ITechnologyPlugin
    {
        /// <summary>
        /// Returned by PluginID.
        /// </summary>
        public const uint PLUGIN_ID_DESFIRE = 3;

        //Extends Lifetime services functionality
        public override object InitializeLifetimeService()
        {
            // Lease properties can only be changed while the lease is still in the Initial state;
            // setting them later throws, hence the state check.
            var objLease = (ILease)base.InitializeLifetimeService();

            if (objLease.CurrentState == LeaseState.Initial)
            {
                // A 1000-day initial lease, renewed to 1000 days on each call, keeps the remote
                // object from being collected between calls; a sponsor has 15 minutes to answer a
                // renewal request.
                objLease.InitialLeaseTime = TimeSpan.FromDays(1000);
                objLease.RenewOnCallTime = TimeSpan.FromDays(1000);
                objLease.SponsorshipTimeout = TimeSpan.FromMinutes(15);
            }

            return objLease;
        }

        public uint PluginID
        {
            get { return PLUGIN_ID_DESFIRE; }
        }

        public string PluginName
        {
            get
            {
                return "MIFARE DESFire EV1";
            }
        }

        public string PluginDescription
        {
            get
            {
                return "Universal Encoder UI Plugin for MIFARE DESFire EV1.";
            }
        }

        public Image LargePluginImage
        {
            get
            {
                // A new 1x1 bitmap is created on every get, so each caller owns the Image it
                // receives.
                return new Bitmap(1, 1);
            }
        }

        public string AppletDefinedFormatName
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Capability flags: key creation, memory mapping and unique CSN are enabled; legacy
        /// credentials, custom data and app PIN entry are not.
        /// </summary>
        public bool SupportsLegacyCredentials
        {
            get { return false; }
        }

        public bool SupportsCustomData
        {
            get { return false; }
        }

        public bool SupportsKeyCreation
        {
            get { return true; }
        }

        public bool SupportsMemoryMapping
        {
            get { return true; }
        }

        public bool SupportsElbetoAppPinEntry
        {
            get { return false; }
        }

        public bool SupportsUniqueCSN
        {
            get { return true; }
        }

        public bool GetCredentialCounters(string readerName, string secureChannelKey, out Dictionary<string, int> counterList)
        {
            // Assigned before any hardware work so the out parameter is non-null even when the
            // method returns false.
            counterList = new Dictionary<string, int>();
            using (var programmer = DispatcherFactory.BuildDispatcher(readerName))
            {
                using (var sam = programmer.GetArtemisSam())
                {
                    try
                    {
                        using (DESFireProgrammer d = new DESFireProgrammer(sam))
                        {
                            try
                            {
                                d.SecureChannelMasterKey = secureChannelKey;
                                // If setting the key or opening the session throws, the method
                                // logs a secure-channel error and returns false without reading
                                // counters.
                                d.StartSecureSession();
                            }
                            catch
                            {
                                Logging.Instance.LogEvent(this, TraceEventType.Error, Resources.SecureChannelError);
                                return false;
                            }

                            var counters = d.GetRemainingCredentials();
                            foreach (var item in counters)
                            {
                                // Keys are the localized descriptions from GetCounterDescription.
                                // Two counter types that both map to Resources.Unknown would make
                                // Add throw; the outer catch logs that and the method returns
                                // false with a partly filled list.
                                counterList.Add(GetCounterDescription(item.Key), item.Value);                               
                            }
                            return true;                            
                        }
                    }
                    catch (ArtemisMessageException ae)
                    {
                        // Out-of-memory conditions go to SamManager first, and the exception is
                        // logged only when SamManager does not handle it. The method then falls
                        // through to return false.
                        if (!SamManager.ProcessOutOfMemoryExceptions(ae, readerName))
                            Logging.Instance.LogException(this, TraceEventType.Error, ae);
                    }
                    catch (Exception ex)
                    {
                        Logging.Instance.LogException(this, TraceEventType.Error, ex);
                    }
                }
            }
            return false;
        }

        public Version GetAppletVersion(string readerName)
        {
            using (var programmer = DispatcherFactory.BuildDispatcher(readerName))
            {
                using (var sam = programmer.GetArtemisSam())
                {
                    try
                    {
                        var appManager = new ApplicationManager(sam);
                        ResidentAssemblyInfo info;
                        // Looks up the applet by its resident assembly name; when it is absent,
                        // control falls through to the final return null.
                        if(appManager.IsAssemblyPresent("desfireprogrammerapp",out info))
                        {
                            return info.Version;
                        }
                    }
                    catch (ArtemisMessageException ae)
                    {
                        if (!SamManager.ProcessOutOfMemoryExceptions(ae, readerName))
                            Logging.Instance.LogException(this, TraceEventType.Error, ae);
                        return null;
                    }
                    catch (ApplicationManagerException ame)
                    {
                        // A missing assembly is only an informational event; any other
                        // ApplicationManager status is logged as an error.
                        if (ame.Status == ApplicationManagerStatus.AssemblyNotFound)
                            Logging.Instance.LogEvent(this, TraceEventType.Information, "Unable to get version info.  MIFARE DESFire applet not loaded to SAM.");
                        else
                            Logging.Instance.LogException(this, TraceEventType.Error, ame);
                        return null;
                    }
                    catch (Exception ex)
                    {
                        Logging.Instance.LogException(this, TraceEventType.Error, ex);
                        return null;
                    }
                }
            }
            return null;

        }
        

        public IKeySet CreateKeySet()
        {
            // Each call returns a fresh, unconfigured instance; CreateMemoryMapConfiguration and
            // CreateWorkOrderInstruction below do the same.
            return new DESFireKeySet();
        }

        public IMemoryMapConfig CreateMemoryMapConfiguration()
        {
            return new DESFireMemMap();
        }

        public IWorkOrderInstruction CreateWorkOrderInstruction()
        {
            return new DESFireWorkInstruction();
        }

        public IWorkOrderInstruction EditWorkOrderInstruction(IList<IWorkOrderInstruction> previousWorkInstructions,
                                                              IWorkOrderInstruction workInstruction,
                                                              WorkOrderExecuteInfo executeInfo)
        {
            // The wizard is modal and disposed on exit. OK returns the instruction it edited, and
            // any other dialog result returns null.
            using (var wz = new DESFireWorkOrderWizard(this, previousWorkInstructions, workInstruction, executeInfo))
            {
                if (wz.ShowDialog() == DialogResult.OK)
                {
                    return wz.WorkInstruction;
                }
                return null;
            }
        }

        public bool CreateConfigCardInstructionSet(out string configCardXml)
        {
            // Config cards are not supported by this plugin; both config-card methods always
            // throw.
            throw new NotSupportedException();
        }

        public bool ExecuteConfigCardInstructionSet(string targetReaderPcscName, string configCardXml)
        {
            throw new NotSupportedException();
        }

        public bool ConnectToCard(string readerName, string secureChannelKey, out byte[] uniqueCardId)
        {
            // Starts as an empty array, so a caller sees zero bytes rather than null when no card
            // or an error occurs.
            uniqueCardId = new byte[0];
            try
            {
                using (var programmer = DispatcherFactory.BuildDispatcher(readerName))
                {
                    using (var sam = programmer.GetArtemisSam())
                    {
                        using (DESFireProgrammer d = new DESFireProgrammer(sam))
                        {
                            try
                            {
                                // Autonomous mode is suspended before the secure session and card
                                // scan, as in the other card methods here.
                                sam.SuspendAutonomousMode();
                                try
                                {
                                    d.SecureChannelMasterKey = secureChannelKey;
                                    d.StartSecureSession();
                                }
                                catch
                                {
                                    Logging.Instance.LogEvent(this, TraceEventType.Error, Resources.SecureChannelError);
                                    return false;
                                }
                                var cardInfo = d.ScanFieldForCard();
                                // When no card is in the field cardInfo is null, so the empty
                                // array is kept and the method returns false.
                                uniqueCardId = cardInfo?.Csn ?? uniqueCardId;
                                return (cardInfo != null);
                            }
                            finally
                            {
                                // Runs before the programmer, SAM and dispatcher are disposed by
                                // their using blocks, whichever way the try exits.
                                sam.TurnOffField();
                            }
                        }
                    }
                }
            }
            catch (ArtemisMessageException ae)
            {
                // SAM errors with code 1 are not logged, and neither are ones SamManager handles;
                // every path through these catches returns false.
                if (!SamManager.ProcessOutOfMemoryExceptions(ae, readerName) && ae.ErrorCode != ErrorCode.FromInt(1))
                {
                    Logging.Instance.LogException(this, TraceEventType.Error, ae);
                }
            }
            catch (Exception ex)
            {
                Logging.Instance.LogException(this, TraceEventType.Error, ex);
            }
            return false;
        }

        public byte[] ReadCSN(string targetReaderPcscName, string secureChannelKey)
        {
            using (var programmer = DispatcherFactory.BuildDispatcher(targetReaderPcscName))
            {
                using (var sam = programmer.GetArtemisSam())
                {
                    using (DESFireProgrammer d = new DESFireProgrammer(sam))
                    {
                        try
                        {
                            sam.SuspendAutonomousMode();
                            try
                            {
                                d.SecureChannelMasterKey = secureChannelKey;
                                d.StartSecureSession();
                            }
                            catch
                            {
                                Logging.Instance.LogEvent(this, TraceEventType.Error, Resources.SecureChannelError);
                                // A failed secure session yields an empty CSN rather than an
                                // exception.
                                return new byte[0];
                            }

                            CardInfo cardInfo = d.ScanFieldForCard();
                            // The session is closed explicitly only on this success path; other
                            // exits rely on disposal of the programmer.
                            d.CloseSecureSession();
                            return cardInfo.Csn;
                        }
                        catch (Exception ex)
                        {
                            // Any exception from the scan or session, including one from reading
                            // Csn, is logged and turned into an empty array.
                            Logging.Instance.LogException(this, TraceEventType.Error, ex);
                            return new byte[0];
                        }
                        finally
                        {
                            sam.TurnOffField();
                        }
                    }
                }
            }
        }

        public string GetCardConfigurationDescription(string readerName, string SecureChannelKey)
        {
            using (var programmer = DispatcherFactory.BuildDispatcher(readerName))
            {
                using (var sam = programmer.GetArtemisSam())
                {
                    using (DESFireProgrammer d = new DESFireProgrammer(sam))
                    {
                        try
                        {
                            sam.SuspendAutonomousMode();
                            try
                            {
                                d.SecureChannelMasterKey = SecureChannelKey;
                                d.StartSecureSession();
                            }
                            catch
                            {
                                Logging.Instance.LogEvent(this, TraceEventType.Error, Resources.SecureChannelError);
                                return string.Empty;
                            }

                            d.ScanFieldForCard();
                            // The scan result is not checked; the version is read from whichever
                            // card the scan selected, and any exception ends in the catch below.
                            DESfireVersion cardVersion = d.GetCardVersion();
                            // Produces text such as "Type: EV1 4k"; a null version gives an empty
                            // string.
                            return cardVersion != null ? "Type: " + GetCardDescription(cardVersion.HardwareInfo) : string.Empty;
                        }
                        catch (Exception ex)
                        {
                            Logging.Instance.LogException(this, TraceEventType.Error, ex);
                            return string.Empty;
                        }
                        finally
                        {
                            sam.TurnOffField();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a short label from the hardware info: version 1.0 becomes "EV1" and any other
        /// version prints as "major.minor". Storage size codes 26, 24 and 22 append " 8k", " 4k"
        /// and " 2k". For example, version 2.0 with code 26 gives "2.0 8k", and an unlisted code
        /// adds no size.
        /// </summary>
        private string GetCardDescription(DESfireInfo desfireCardInfo)
        {
            StringBuilder sb = new StringBuilder();
            if (desfireCardInfo.MajorVersion == 1 && desfireCardInfo.MinorVersion == 0)
            {
                sb.Append("EV1");
            }
            else
            {
                sb.Append(desfireCardInfo.MajorVersion.ToString() + "." + desfireCardInfo.MinorVersion.ToString());
            }
            switch (desfireCardInfo.StorageSize)
            {
                case 26:
                    sb.Append(" 8k");
                    break;
                case 24:
                    sb.Append(" 4k");
                    break;
                case 22:
                    sb.Append(" 2k");
                    break;
            }
            return sb.ToString();
        }

        public void SetDatabaseConnString(string ConnString)
        {
            // Forwards the connection string to the shared SQLite configuration, so it affects
            // everything that uses that class, not only this plugin.
            ELBETO.UniversalProgrammer.Base.SQLiteDbConfiguration.SetConnString(ConnString);
        }
        public void SetProgramDataRootDirectory(string rootDir)
        {
            // The chained assignment sets both the log file root and the plugin manager's data
            // root to the same directory.
            Logging.LogFileRootDir = PluginManager.RootProgramDataDir = rootDir;
        }
        /// <summary>
        /// Builds a multi-line report: a genuine-card line, then, when the card lists any
        /// application IDs, an ID list and a credential type line. It returns true once the report
        /// is built, including when the card has no applications.
        /// </summary>
        public bool GetCardInfo(string targetReaderPcscName, string secureChannelKey, out string cardInfo)
        {
            cardInfo = string.Empty;
            using (var programmer = DispatcherFactory.BuildDispatcher(targetReaderPcscName))
            {
                using (var sam = programmer.GetArtemisSam())
                {
                    using (DESFireProgrammer d = new DESFireProgrammer(sam))
                    {
                        try
                        {
                            try
                            {
                                try
                                {
                                    d.SecureChannelMasterKey = secureChannelKey;
                                    d.StartSecureSession();
                                }
                                catch
                                {
                                    Logging.Instance.LogEvent(this, TraceEventType.Error, Resources.SecureChannelError);
                                    return false;
                                }

                                d.ScanFieldForCard();
                                // Each line of the report ends with Environment.NewLine so the
                                // caller can show it as is.
                                if (d.IsGenuineELBETOCard())
                                    cardInfo = string.Format("{0} {1}{2}", Resources.IsGenuineELBETOCard, Resources.True, Environment.NewLine);
                                else
                                    cardInfo = string.Format("{0} {1}{2}", Resources.IsGenuineELBETOCard, Resources.False, Environment.NewLine);

                                List<int> appIds = null;
                                try
                                {
                                    // First tries key 0 with diversification on; if either the
                                    // authentication or the ID read throws, it retries with the
                                    // second key identifier and diversification off. An exception
                                    // from the retry is not caught here and reaches the outer
                                    // handlers.
                                    d.Authenticate(DESFireAuthenticationKind.Native, DESfireKeyId.Id0, "2B0601040181E438010102011001010503", DESFireKeyDiversificationAlgorithm.FastMulDivRandomIV);
                                    appIds = d.GetAppIds();
                                }
                                catch
                                {
                                    d.Authenticate(DESFireAuthenticationKind.Native, DESfireKeyId.Id0, "2B0601040181E43801010201100901", DESFireKeyDiversificationAlgorithm.DiversificationOff);
                                    appIds = d.GetAppIds();
                                }

                                if (appIds != null)
                                {
                                    if (appIds.Count > 0)
                                    {
                                        string strAppIds = string.Empty;
                                        foreach (var appId in appIds)
                                            strAppIds += "0x" + appId.ToString("X6") + ",";
                                        strAppIds = strAppIds.TrimEnd(',');
                                        if (!string.IsNullOrEmpty(strAppIds))
                                            cardInfo += string.Format("{0} {1}{2}", Resources.ApplicationIDs, strAppIds, Environment.NewLine);                               

                                        // The access-app credential type is reported when either
                                        // of the two AID constants appears; otherwise the type is
                                        // reported as none.
                                        bool bHasELBETOAccessApp = appIds.Contains(DESFireKeySet.DESFIRE_SO_PACS_AID) || appIds.Contains(DESFireKeySet.ERRONEOUS_DESFIRE_SO_PACS_AID);
                                        if (bHasELBETOAccessApp)
                                            cardInfo += string.Format("{0} {1}{2}", Resources.CredentialType, Resources.StandardELBETOAccessApp, Environment.NewLine);
                                        else
                                            cardInfo += string.Format("{0} {1}{2}", Resources.CredentialType, Resources.None, Environment.NewLine);                                                            
                                    }
                                }
                                return true;
                            }
                            catch (ArtemisMessageException ae)
                            {
                                // As in ConnectToCard, SAM errors with code 1 are not logged;
                                // after any caught exception the method returns false.
                                if (ae.ErrorCode != ErrorCode.FromInt(1))
                                {
                                    Logging.Instance.LogException(this, TraceEventType.Error, ae);
                                }
                            }
                            catch (Exception ex)
                            {
                                Logging.Instance.LogException(this, TraceEventType.Error, ex);
                            }
                        }
                        finally
                        {
                            // The field is switched off on every exit, including the early false
                            // after a secure-channel failure.
                            sam.TurnOffField();
                        }
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// Maps the seven known counter types to localized names; any other value maps to
        /// Resources.Unknown.
        /// </summary>
        private string GetCounterDescription(CounterType counterType)
        {
            switch (counterType)
            {
                case CounterType.NonGenuineCustom:                    
                    return Resources.CounterNonGenuineCustom;                   
                case CounterType.GenuineCustom:
                    return Resources.CounterGenuineCustom;                 
                case CounterType.NonGenuineEliteSo:                    
                    return Resources.CounterNonGenuineEliteSo;
                case CounterType.KeyRolling:
                    return Resources.CounterKeyRolling;
                case CounterType.NonGenuineSo:
                    return Resources.CounterNonGenuineSo;
                case CounterType.GenuineSoCredential:
                    return Resources.CounterGenuineSoCredential;
                case CounterType.GenuineEliteSoCredential:
                    return Resources.CounterGenuineEliteSoCredential;
                default:
                    return Resources.Unknown;
            }
        }

        public override string ToString()
        {
            // Lets UI lists that call ToString show the plugin name.
            return PluginName;
        }
    }
}
