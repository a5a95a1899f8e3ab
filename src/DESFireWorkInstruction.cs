using System;
using ELBETO.PACSFormat;
using ELBETO.UniversalProgrammer.Base;

namespace ELBETO.UniversalProgrammer.DESFireUniversalPlugin
{
    /// <summary>
    /// A DESFire work instruction, created ready for the wizard: a new key set and memory map, an
    /// empty format and no custom data.
    /// </summary>
    [Serializable]
    public class DESFireWorkInstruction : IWorkOrderInstruction
    {
        public WorkInstructionType InstructionType { get; set; }

        public DataType DataType { get; set; }

        public CredentialType CredentialType { get; set; }

        public Format FormatInfo { get; set; } = new Format();

        public CustomDataInfo CustomInfo { get; set; } = new CustomDataInfo(string.Empty, 0, DBNull.Value);

        public IMemoryMapConfig MemoryMapConfig { get; set; } = new DESFireMemMap();

        public IKeySet KeySet { get; set; } = new DESFireKeySet();

        public bool AllowOverwriteExistingData { get; set; }

        public bool ReadCSNOnly { get; set; }
    }
}
