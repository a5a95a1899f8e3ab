/*
 * Declares the value sets for DESFire data transmission modes, file types, key slots, key change
 * rules and access key choices; no logic or shared state.
 */
using System.Windows.Forms;
using System.Drawing.Design;
using System.Xml.Serialization;

namespace ELBETO.UniversalProgrammer.DESFireUniversalPlugin
{
    public enum DESFireDataTransmissionType
    {
        Clear,
        MAC,
        TripleDES
    }

    public enum DESFireFileType
    {
        StandardDataFile,
        BackupDataFile,
        ValueFile,
        RecordFile
    }

    /// <summary>
    /// Members take default sequential int values: ApplicationMaster is 0, Key1 through Key13 are 1
    /// through 13, and PiccMaster is 14.
    /// </summary>
    public enum DESFireKeyType : int
    {
        ApplicationMaster,
        Key1,
        Key2,
        Key3,
        Key4,
        Key5,
        Key6,
        Key7,
        Key8,
        Key9,
        Key10,
        Key11,
        Key12,
        Key13,
        PiccMaster
    }

    /// <summary>
    /// Sequential int values: MasterKey is 0, Key1 through Key13 are 1 through 13, KeyToBeChanged
    /// is 14 and KeyChangeNotAllowed is 15.
    /// </summary>
    public enum DESFireKeyChangeMode : int
    {
        MasterKey,
        Key1,
        Key2,
        Key3,
        Key4,
        Key5,
        Key6,
        Key7,
        Key8,
        Key9,
        Key10,
        Key11,
        Key12,
        Key13,
        KeyToBeChanged,
        KeyChangeNotAllowed
    }

    public enum ElbetoAccessAppKeyType
    {
        Default,
        Custom,
        ElbetoControlledKeys
    }
}
