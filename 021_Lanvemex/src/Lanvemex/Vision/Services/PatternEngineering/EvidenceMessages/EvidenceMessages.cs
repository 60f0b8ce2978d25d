/*
 * Defines the concrete evidence messages that report problems found while checking Sintral lines,
 * knit elements and yarn carrier setups, along with a small deterministic string hash. Each
 * message class fixes its category, message type and text template in its constructor, puts the
 * value for the template's {0} placeholder into Arguments, and marks whether it is an error. A
 * message is complete once constructed, and its line or element name has only a private setter.
 * The line-based messages share one shape and differ only in type and text, while the knit element
 * messages also record the object that raised them and the affected region or regions.
 * StableStringHash stands apart and is not used by the messages here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Services.PatternEngineering.EvidenceMessages
{
    /// <summary>
    /// Error for a Sintral line whose takedown WMK+C value is outside its allowed range; the
    /// line-based classes that follow are built the same way and differ only in message type and
    /// text.
    /// </summary>
    public sealed class TakedownValueOutOfRangeMessage : EvidenceMessage
    {
        /// <summary>
        /// The template is stored unformatted in MessageText, and its {0} is matched by the single
        /// entry in Arguments, so the two must stay in step if the text gains placeholders.
        /// </summary>
        private const string MessageFormat = "Line {0}: Takedown WMK+C value out of range";
        private ushort line;

        public TakedownValueOutOfRangeMessage(ushort line)
            : base("", SintralMessageType.TakedownValueOutOfRange, null)
        {
            Arguments = new object[] { line };
            Line = line;
            MessageText = MessageFormat;
            IsError = true;
        }

        /// <summary>
        /// The private setter fixes the line recorded at construction, and ushort limits it to 0
        /// through 65535.
        /// </summary>
        public ushort Line
        {
            get
            {
                return line;
            }
            private set
            {
                line = value;
            }
        }
    }

    /// <summary>
    /// Error for a line whose cycle index is outside its range.
    /// </summary>
    public sealed class CycleIndexOutOfRangeMessage : EvidenceMessage
    {
        private const string MessageFormat = "Line {0}: Cycle index out of range";
        private ushort line;

        public CycleIndexOutOfRangeMessage(ushort line)
            : base("", SintralMessageType.CycleIndexOutOfRange, null)
        {
            Arguments = new object[] { line };
            Line = line;
            MessageText = MessageFormat;
            IsError = true;
        }

        public ushort Line
        {
            get
            {
                return line;
            }
            private set
            {
                line = value;
            }
        }
    }

    /// <summary>
    /// Error for a line whose cycle value is outside its range.
    /// </summary>
    public sealed class CycleValueOutOfRangeMessage : EvidenceMessage
    {
        private const string MessageFormat = "Line {0}: Cycle value out of range";
        private ushort line;

        public CycleValueOutOfRangeMessage(ushort line)
            : base("", SintralMessageType.CycleValueOutOfRange, null)
        {
            Arguments = new object[] { line };
            Line = line;
            MessageText = MessageFormat;
            IsError = true;
        }

        public ushort Line
        {
            get
            {
                return line;
            }
            private set
            {
                line = value;
            }
        }
    }
    
    /// <summary>
    /// Error for a line that contains more than one left-right separation symbol.
    /// </summary>
    public sealed class MultipleSeparationSymbolsMessage : EvidenceMessage
    {
        private const string MessageFormat = "Line {0}: More than one left-right separation symbol found";
        private ushort line;

        public MultipleSeparationSymbolsMessage(ushort line)
            : base("", SintralMessageType.MultipleSeparationSymbols, null)
        {
            Arguments = new object[] { line };
            Line = line;
            MessageText = MessageFormat;
            IsError = true;
        }

        public ushort Line
        {
            get
            {
                return line;
            }
            private set
            {
                line = value;
            }
        }
    }

    /// <summary>
    /// Error for a line whose key is absent from the NP table.
    /// </summary>
    public sealed class NpKeyNotFoundMessage : EvidenceMessage
    {
        private const string MessageFormat = "Line {0}: Key not found in NP table";
        private ushort line;

        public NpKeyNotFoundMessage(ushort line)
            : base("", SintralMessageType.NpKeyNotFound, null)
        {
            Arguments = new object[] { line };
            Line = line;
            MessageText = MessageFormat;
            IsError = true;
        }

        public ushort Line
        {
            get
            {
                return line;
            }
            private set
            {
                line = value;
            }
        }
    }
    
    /// <summary>
    /// Error for a line whose key is absent from the MSEC table.
    /// </summary>
    public sealed class MsecKeyNotFoundMessage : EvidenceMessage
    {
        private const string MessageFormat = "Line {0}: Key not found in MSEC table";
        private ushort line;

        public MsecKeyNotFoundMessage(ushort line)
            : base("", SintralMessageType.MsecKeyNotFound, null)
        {
            Arguments = new object[] { line };
            Line = line;
            MessageText = MessageFormat;
            IsError = true;
        }

        public ushort Line
        {
            get
            {
                return line;
            }
            private set
            {
                line = value;
            }
        }
    }
    
    /// <summary>
    /// Error for a line whose key is absent from the WMF table.
    /// </summary>
    public sealed class WmfKeyNotFoundMessage : EvidenceMessage
    {
        private const string MessageFormat = "Line {0}: Key not found in WMF table";
        private ushort line;

        public WmfKeyNotFoundMessage(ushort line)
            : base("", SintralMessageType.WmfKeyNotFound, null)
        {
            Arguments = new object[] { line };
            Line = line;
            MessageText = MessageFormat;
            IsError = true;
        }

        public ushort Line
        {
            get
            {
                return line;
            }
            private set
            {
                line = value;
            }
        }
    }
    
    /// <summary>
    /// Error for a line whose key is absent from the cycle table.
    /// </summary>
    public sealed class CycleKeyNotFoundMessage : EvidenceMessage
    {
        private const string MessageFormat = "Line {0}: Key not found in cycle table";
        private ushort line;

        public CycleKeyNotFoundMessage(ushort line)
            : base("", SintralMessageType.CycleKeyNotFound, null)
        {
            Arguments = new object[] { line };
            Line = line;
            MessageText = MessageFormat;
            IsError = true;
        }

        public ushort Line
        {
            get
            {
                return line;
            }
            private set
            {
                line = value;
            }
        }
    }

    /// <summary>
    /// Error for a line that lacks a required equal sign.
    /// </summary>
    public sealed class EqualSignRequiredMessage : EvidenceMessage
    {
        private const string MessageFormat = "Line {0}: Equal sign required";
        private ushort line;

        public EqualSignRequiredMessage(ushort line)
            : base("", SintralMessageType.EqualSignRequired, null)
        {
            Arguments = new object[] { line };
            Line = line;
            MessageText = MessageFormat;
            IsError = true;
        }

        public ushort Line
        {
            get
            {
                return line;
            }
            private set
            {
                line = value;
            }
        }
    }
    
    /// <summary>
    /// Error for a line holding more than one key definition.
    /// </summary>
    public sealed class MultipleKeyDefinitionsMessage : EvidenceMessage
    {
        private const string MessageFormat = "Line {0}: Only one key definintion in line allowed";
        private ushort line;

        public MultipleKeyDefinitionsMessage(ushort line)
            : base("", SintralMessageType.MultipleKeyDefinitions, null)
        {
            Arguments = new object[] { line };
            Line = line;
            MessageText = MessageFormat;
            IsError = true;
        }

        public ushort Line
        {
            get
            {
                return line;
            }
            private set
            {
                line = value;
            }
        }
    }
    
    /// <summary>
    /// Error for a line with an invalid track number.
    /// </summary>
    public sealed class InvalidTrackNumberMessage : EvidenceMessage
    {
        private const string MessageFormat = "Line {0}: Invalid tracknumber";
        private ushort line;

        public InvalidTrackNumberMessage(ushort line)
            : base("", SintralMessageType.InvalidTrackNumber, null)
        {
            Arguments = new object[] { line };
            Line = line;
            MessageText = MessageFormat;
            IsError = true;
        }

        public ushort Line
        {
            get
            {
                return line;
            }
            private set
            {
                line = value;
            }
        }
    }

    /// <summary>
    /// Error that refers to no line, so it has no Line property.
    /// </summary>
    public sealed class NoSintralFunctionMessage : EvidenceMessage
    {
        private const string MessageFormat = "No sintral function found";

        public NoSintralFunctionMessage()
            : base("", SintralMessageType.NoSintralFunction, null)
        {
            // The template has no placeholder, so Arguments is an empty array rather than null.
            Arguments = new object[0];
            MessageText = MessageFormat;
            IsError = true;
        }
    }
    
    /// <summary>
    /// Error for a knit element that has no region using the '1x1' technique; the German text names
    /// the element through {0}.
    /// </summary>
    public sealed class MissingOneByOneRegionMessage : EvidenceMessage
    {
        private const string MessageFormat = "Keine Region mit Stricktechnik '1x1' im Strickelement {0} gefunden";
        private string keName;
        
        /// <summary>
        /// Single-region overload: sender is held through a WeakReference so the message does not
        /// keep the raising object alive, and readers must use TryGetTarget to reach it; reg goes
        /// to RegionName.
        /// </summary>
        public MissingOneByOneRegionMessage(string keName, object sender, string reg)
            : base("Strickelement_Tech", KnitElementMessageType.MissingOneByOneRegion, null)
        {
            Arguments = new object[] { keName };
            KeName = keName;
            MessageText = MessageFormat;
            IsError = true;
            Sender = new WeakReference<object>(sender);
            RegionName = reg;
        }
        
        /// <summary>
        /// Multi-region overload: ToArray copies the sequence at construction, so later changes to
        /// the caller's collection do not reach RegionNames, and a null sequence throws
        /// ArgumentNullException. This overload does not set RegionName, just as the other does not
        /// set RegionNames.
        /// </summary>
        public MissingOneByOneRegionMessage(string keName, object sender, IEnumerable<string> errorregs)
            : base("Strickelement_Tech", KnitElementMessageType.MissingOneByOneRegion, null)
        {
            Arguments = new object[] { keName };
            KeName = keName;
            MessageText = MessageFormat;
            IsError = true;
            Sender = new WeakReference<object>(sender);
            RegionNames = errorregs.ToArray();
        }

        public string KeName { get => keName; private set => keName = value; }
    }
    
    /// <summary>
    /// Same as the '1x1' message, but for a knit element missing a region with the 'Alle Nadeln'
    /// (all needles) technique.
    /// </summary>
    public sealed class MissingAllNeedlesRegionMessage : EvidenceMessage
    {
        private const string MessageFormat = "Keine Region mit Stricktechnik 'Alle Nadeln' im Strickelement {0} gefunden";
        private string keName;
        
        public MissingAllNeedlesRegionMessage(string keName, object sender, string reg)
            : base("Strickelement_Tech", KnitElementMessageType.MissingAllNeedlesRegion, null)
        {
            Arguments = new object[] { keName };
            KeName = keName;
            MessageText = MessageFormat;
            IsError = true;
            Sender = new WeakReference<object>(sender);
            RegionName = reg;
        }
        
        public MissingAllNeedlesRegionMessage(string keName, object sender, IEnumerable<string> errorregs)
            : base("Strickelement_Tech", KnitElementMessageType.MissingAllNeedlesRegion, null)
        {
            Arguments = new object[] { keName };
            KeName = keName;
            MessageText = MessageFormat;
            IsError = true;
            Sender = new WeakReference<object>(sender);
            RegionNames = errorregs.ToArray();
        }

        public string KeName { get => keName; private set => keName = value; }
    }
    
    /// <summary>
    /// A warning rather than an error, since IsError is false; the text tells the user that the
    /// chosen machine or its configuration has invalid yarn carrier positions and that the carriers
    /// are moved to the magazine, but no carriers are moved here.
    /// </summary>
    public sealed class InvalidYarnCarrierPositionsMessage : EvidenceMessage
    {
        private const string MessageFormat = "Für die ausgewählte Maschine bzw. deren Konfiguration sind ungültige Fadenführerpositionen vorhanden. Die Fadenführer werden ins Magazin geschoben.";

        public InvalidYarnCarrierPositionsMessage()
            : base("", YarnCarrierMessageType.InvalidYarnCarrierPositions, null)
        {
            Arguments = new object[0];
            MessageText = MessageFormat;
            IsError = false;
        }
    }
    
    /// <summary>
    /// Produces a 32-bit hash that depends only on the string's characters, so unlike
    /// string.GetHashCode, which on .NET Core is randomized per process, it gives the same value in
    /// every run.
    /// </summary>
    internal sealed class StableStringHash 
    {
        internal static uint Compute(string text) //Static hashcode method 
        {
            uint hash = 0;
 
            // null yields 0, while an empty string skips the loop and yields the seed 5081, so the
            // two stay distinct.
            if (text != null) 
            { 
                hash = 5081; 
                // The step of 2 reads only characters at even indexes 0, 2, 4 and so on;
                // characters at odd indexes never affect the result, so "AB" and "AC" hash alike.
                for (int i = 0; i < text.Length; i = i + 2)
                { 
                    // Each step XORs the UTF-16 code unit into the hash and multiplies by 27191,
                    // wrapping modulo 2^32 in the default unchecked context. For "A" (65): 5081 ^
                    // 65 = 5016, and 5016 * 27191 = 136390056, which is also the hash of "AB".
                    hash = (text[i] ^ hash) * 27191; 
                }
            }
            return hash;
        }
    }
}
