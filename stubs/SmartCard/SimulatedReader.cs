// Stand-in for the smart-card and SAM library's reader: a simulated reader, its SAM and the card in
// its field, all read from a text file of name=value lines whose path is the reader name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using ElbetoGlobal.Asn1.Messaging.Artemis;
using ElbetoGlobal.Asn1.Messaging.Artemis.Support;

namespace ElbetoGlobal.Smartcard.Reader.Artemis.Configuration
{
    public static class DispatcherFactory
    {
        public static ArtemisDispatcher BuildDispatcher(string readerName)
        {
            return new ArtemisDispatcher(readerName);
        }
    }

    public class ArtemisDispatcher : IDisposable
    {
        private readonly string _readerName;

        internal ArtemisDispatcher(string readerName)
        {
            _readerName = readerName;
        }

        public CardEdge.Artemis.ArtemisSam GetArtemisSam()
        {
            return new CardEdge.Artemis.ArtemisSam(_readerName);
        }

        public void Dispose()
        {
        }
    }
}

namespace ElbetoGlobal.Smartcard.CardEdge.Artemis
{
    /// <summary>
    /// The SAM of the simulated reader. Its file is read when it is first asked something.
    /// </summary>
    public class ArtemisSam : IDisposable
    {
        private readonly string _readerName;
        private Dictionary<string, string> _settings;

        internal ArtemisSam(string readerName)
        {
            _readerName = readerName;
        }

        public bool FieldOn { get; private set; } = true;

        public bool AutonomousMode { get; private set; } = true;

        /// <summary>
        /// The reader file's settings, read when the SAM is first asked something.
        /// </summary>
        private Dictionary<string, string> Values
        {
            get
            {
                if (_settings == null)
                {
                    if (!File.Exists(_readerName))
                        throw new ArtemisMessageException(ErrorCode.FromInt(2), "Reader not found: " + _readerName);
                    _settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    foreach (var item in Stubs.NameValueFile.Read(_readerName))
                        _settings[item.Key] = item.Value;
                }
                return _settings;
            }
        }

        internal string Setting(string name)
        {
            string value;
            return Values.TryGetValue(name, out value) ? value : null;
        }

        internal IEnumerable<KeyValuePair<string, string>> Settings(string prefix)
        {
            foreach (var item in Values)
                if (item.Key.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                    yield return new KeyValuePair<string, string>(item.Key.Substring(prefix.Length), item.Value);
        }

        internal void TurnOnField()
        {
            FieldOn = true;
        }

        public void SuspendAutonomousMode()
        {
            AutonomousMode = false;
        }

        public void TurnOffField()
        {
            FieldOn = false;
        }

        public void Dispose()
        {
        }
    }

    public static class SamManager
    {
        /// <summary>
        /// Handles the SAM's out-of-memory errors; true when the error was one and was handled.
        /// </summary>
        public static bool ProcessOutOfMemoryExceptions(ArtemisMessageException ae, string readerName)
        {
            return ae.ErrorCode == ErrorCode.OutOfMemory;
        }
    }
}

namespace ElbetoGlobal.Smartcard.CardEdge.Artemis.Interpreter
{
    public enum ApplicationManagerStatus
    {
        Success,
        AssemblyNotFound
    }

    public class ApplicationManagerException : Exception
    {
        public ApplicationManagerException(ApplicationManagerStatus status, string message) : base(message)
        {
            Status = status;
        }

        public ApplicationManagerStatus Status { get; private set; }
    }

    public class ResidentAssemblyInfo
    {
        public string Name { get; set; }

        public Version Version { get; set; }
    }

    /// <summary>
    /// Lists the applets resident on the SAM; the simulated SAM has the one its AppletVersion line names.
    /// </summary>
    public class ApplicationManager
    {
        private readonly CardEdge.Artemis.ArtemisSam _sam;

        public ApplicationManager(CardEdge.Artemis.ArtemisSam sam)
        {
            _sam = sam;
        }

        public bool IsAssemblyPresent(string name, out ResidentAssemblyInfo info)
        {
            var version = _sam.Setting("AppletVersion");
            if (name != "desfireprogrammerapp" || version == null)
                throw new ApplicationManagerException(ApplicationManagerStatus.AssemblyNotFound, "Assembly not found: " + name);
            info = new ResidentAssemblyInfo { Name = name, Version = Version.Parse(version) };
            return true;
        }
    }
}

namespace ElbetoGlobal.Asn1.Messaging.Artemis.Support
{
    /// <summary>
    /// An error code of the SAM's messages; two codes are equal when their values are.
    /// </summary>
    public sealed class ErrorCode : IEquatable<ErrorCode>
    {
        public static readonly ErrorCode OutOfMemory = FromInt(3);

        private ErrorCode(int value)
        {
            Value = value;
        }

        public int Value { get; private set; }

        public static ErrorCode FromInt(int value)
        {
            return new ErrorCode(value);
        }

        public bool Equals(ErrorCode other)
        {
            return !ReferenceEquals(other, null) && other.Value == Value;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ErrorCode);
        }

        public override int GetHashCode()
        {
            return Value;
        }

        public static bool operator ==(ErrorCode a, ErrorCode b)
        {
            return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);
        }

        public static bool operator !=(ErrorCode a, ErrorCode b)
        {
            return !(a == b);
        }

        public override string ToString()
        {
            return Value.ToString(CultureInfo.InvariantCulture);
        }
    }
}

namespace ElbetoGlobal.Asn1.Messaging.Artemis
{
    public class ArtemisMessageException : Exception
    {
        public ArtemisMessageException(Support.ErrorCode errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        public Support.ErrorCode ErrorCode { get; private set; }
    }
}
