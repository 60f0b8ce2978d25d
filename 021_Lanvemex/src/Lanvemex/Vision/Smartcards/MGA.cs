/*
 * Reads a serial number and coin balance from a smart card through the Windows smart card API, and
 * redeems typed charge codes against that card. SmartcardLoader is the public side: it owns one
 * SmartcardReader, caches the last serial and coin count, and raises CardChanged when either
 * changes. SmartcardReader holds at most one context and one card handle at a time. ReadCardInfo
 * opens them, Transmit reuses them for later commands, and Disconnect releases them. A charge code
 * is normalized by the loader, decoded and checked by DecodeChargeCode, and sent by the reader's
 * Charge; the loader then disconnects and rereads the card.
 */
namespace Lanvemex.Vision.Smartcards
{
    using Lanvemex.Components.Business;
    using System;
    using System.Text;
    using System.Runtime.InteropServices;
    using System.Linq;
    using Microsoft.Win32;
    using System.Collections.Generic;

    /// <summary>
    /// Presents card state to callers. Every change to SerialNumber or CoinsAvailable goes through
    /// the private setters, so CardChanged fires with the new pair (serial, coins) only when a
    /// value actually differs.
    /// </summary>
    internal sealed class SmartcardLoader : ICardLoader, IDisposable
    {
        // Fields
        private const int CoinFactor = 100;
        private bool disposed;
        /// <summary>
        /// Result of the last presence check. While it is false, CheckIfCardAvailable rereads the
        /// card before probing it.
        /// </summary>
        private bool cardAvailable;
        private int coinsAvailable;
        /// <summary>
        /// Created with the loader and disposed with it. The reader keeps the native context and
        /// card handle between calls.
        /// </summary>
        private readonly SmartcardReader reader = new SmartcardReader();
        private int serialNumber;

        // Events
        public event EventHandler<EventArgs<int, int>> CardChanged;

        // Methods
        public SmartcardLoader() {
            // When the environment check passes, the card is read at construction; otherwise the
            // coin count is set to int.MaxValue. No handler can be attached yet inside the
            // constructor, so neither path reaches a subscriber.
            if (this.IsAvailable) {
                this.ReadCard();
            }
            else {
                this.CoinsAvailable = int.MaxValue;
            }
        }

        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Properties
        public int CoinsAvailable {
            get {
                return this.coinsAvailable;
            }

            // Assigning the current value again is silent; only a real change raises CardChanged.
            private set {
                if (this.coinsAvailable != value) {
                    this.coinsAvailable = value;
                    this.OnCardChanged();
                }
            }
        }

        public int SerialNumber {
            get {
                return this.serialNumber;
            }

            private set {
                if (this.serialNumber != value) {
                    this.serialNumber = value;
                    this.OnCardChanged();
                }
            }
        }

        public bool IsAvailable {
            get {
                // Availability depends only on whether the expanded variable's length equals a
                // fixed value; no card is contacted. An undefined variable is returned unexpanded
                // by ExpandEnvironmentVariables, so its length is then that of the literal text.
                return (Environment.ExpandEnvironmentVariables("%SCARD_PROVIDER_CSP%").Length == 0x164);
            }
        }

        /// <param name="code">Charge code to verify</param>
        /// <param name="statePerBlock">Indicates per block whether its check number was wrong.</param>
        public bool VerifyChargeCode(string code, out bool[] statePerBlock) {
            // Hyphens and spaces are stripped, so "AB12-CD34" and "AB12 CD34" decode the same as
            // "AB12CD34".
            string normalizedCode = code.Replace("-", string.Empty).Replace(" ", string.Empty);
            bool[] blockErrors;
            bool hasError = false;
            // hasError starts false and is only ever set true by the decoder. blockErrors always
            // has four entries, one per four-digit block.
            List<byte> source = this.reader.DecodeChargeCode(ref hasError, out blockErrors, normalizedCode);
            var result = !hasError;
            statePerBlock = blockErrors;

            // Even without a decode error, the code is accepted only when exactly four bytes come
            // back.
            if (source.Count() != 4) {
                result = false;
            }
            return result;
        }

        /// <param name="code">Code to charge</param>
        public SmartcardChargeError Charge(string code) {
            // Checked before decoding, so a missing card is reported ahead of a malformed code.
            if (!this.IsAvailable) {
                return SmartcardChargeError.NoCardAvailable;
            }

            string normalizedCode = code.Replace("-", string.Empty).Replace(" ", string.Empty);
            bool hasError = false;
            bool[] statePerBlock;
            var data = this.reader.DecodeChargeCode(ref hasError, out statePerBlock, normalizedCode);
            // The non-short-circuit | evaluates both sides. Either a wrong byte count or a decode
            // error rejects the code before any command reaches the card.
            if (data.Count() != 4 | hasError) {
                // Bad code
                return SmartcardChargeError.BadCode;
            }
            else
            {
                string errorMessage;
                SmartcardChargeError result = this.reader.Charge(data, out errorMessage);

                // reader.Charge leaves its context and handle open. Dropping them and calling
                // ReadCard refreshes the cached serial and coins, and raises CardChanged if the
                // charge altered them.
                this.reader.Disconnect();
                this.ReadCard();
                return result;
            }
        }

        public bool CheckIfCardAvailable() {
            if (!this.cardAvailable) {
                this.ReadCard();
            }
            // IsCardPresent disconnects on failure, so a false result here makes the next call go
            // through ReadCard and reconnect.
            this.cardAvailable = this.reader.IsCardPresent();
            if (!this.cardAvailable) {
                // Zeroing each value raises CardChanged once per value that was nonzero.
                this.CoinsAvailable = 0;
                this.SerialNumber = 0;
            }
            return this.cardAvailable;
        }

        // Methods
        private void Dispose(bool disposing) {
            if (!this.disposed) {
                // Only the reader is released here, since it holds the native handles.
                if (disposing && (this.reader != null)) {
                    this.reader.Dispose();
                }
                this.disposed = true;
            }
        }

        private void ReadCard() {
            uint status;
            int cardSerial;
            int coins;
            int flags;

            // Any nonzero return code leaves the cached values and the registry untouched.
            if (this.reader.ReadCardInfo(out cardSerial, out coins, out flags, out status) == 0) {
                // The cached count is one below the card's value: a card reporting 37 shows 36.
                this.CoinsAvailable = coins - 1;
                this.SerialNumber = cardSerial;
                // The serial is written to a fixed subkey under the current user hive, opened for
                // writing. If the subkey does not exist, nothing is written.
                var key = Registry.CurrentUser.OpenSubKey("Software\\" + "Lanvivex\\Mind Control Center\\Vision", true);
                if (key != null) {
                    key.SetValue("CurrentUserName", cardSerial);
                    key.Close();
                }
            }
        }

        private void OnCardChanged() {
            if (CardChanged != null) {
                CardChanged(this, new EventArgs<int, int>(SerialNumber, CoinsAvailable));
            }
        }
    }

    /// <summary>
    /// Wraps WinScard calls. ReadCardInfo must succeed before Transmit-based commands can work,
    /// because it sets cardHandle. Disconnect resets both handles to IntPtr.Zero, so calling it
    /// again does nothing.
    /// </summary>
    internal sealed class SmartcardReader : IDisposable
    {
        private bool disposed;
        /// <summary>
        /// Nonzero only between a successful SCardEstablishContext and Disconnect.
        /// </summary>
        private IntPtr context = IntPtr.Zero;
        private IntPtr cardHandle = IntPtr.Zero;

        #region WINDOWS INTERCONNECT

        [DllImport("WinScard.dll", EntryPoint = "SCardEstablishContext")]
        private static extern uint SCardEstablishContext(uint dwScope, IntPtr pvReserved1, IntPtr pvReserved2, out IntPtr phContext);

        [DllImport("WinScard.dll", EntryPoint = "SCardReleaseContext")]
        private static extern uint SCardReleaseContext(IntPtr hContext);

        [DllImport("WinScard.dll", EntryPoint = "SCardListReadersW", CharSet = CharSet.Unicode)]
        private static extern uint SCardListReaders(IntPtr hContext, char[] mszGroups, char[] mszReaders, ref uint pcchReaders);

        [DllImport("winscard.dll", EntryPoint = "SCardGetStatusChangeW", CharSet = CharSet.Unicode)]
        private static extern uint SCardGetStatusChange(IntPtr hContext, int dwTimeout, [In, Out] ReaderState[] rgReaderStates, int cReaders);

        [DllImport("winscard.dll", EntryPoint = "SCardConnectW", CharSet = CharSet.Unicode)]
        private static extern uint SCardConnect(IntPtr hContext, [MarshalAs(UnmanagedType.LPTStr)] string mz, uint iShareMode, uint iPreferredProtocols, out IntPtr phCard, out uint pdwActiveProtocol);

        [DllImport("winscard.dll", EntryPoint = "SCardDisconnect")]
        private static extern uint SCardDisconnect(IntPtr hCard, int dwDisposition);

        [DllImport("winscard.dll", EntryPoint = "SCardTransmit")]
        private static extern uint SCardTransmit(IntPtr hCard, IntPtr pioSendPci, byte[] pbSendBuffer, int cbSendLength, IntPtr pioRecvPci, byte[] pbRecvBuffer, ref int pcbRecvLength);

        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary", SetLastError = true)]
        private static extern IntPtr LoadLibrary(string dllname);

        [DllImport("kernel32.dll", EntryPoint = "FreeLibrary")]
        private static extern void FreeLibrary(IntPtr module);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress")]
        private static extern IntPtr GetProcAddress(IntPtr module, string procname);

        /// <summary>
        /// Mirrors the native reader-state record field by field; the order and sizes must stay as
        /// they are for marshalling.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct ReaderState {
            [MarshalAs(UnmanagedType.LPTStr)]
            public string szReader;
            public IntPtr pvUserData;
            public int dwCurrentState;
            public int dwEventState;
            public int cbAtr;
            /// <summary>
            /// Fixed 36-byte buffer that receives the card's ATR.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 36)]
            public byte[] bAtr;
        }

        #endregion WINDOWS INETERCONNECT

        public SmartcardReader() {
        }
        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Returns 0 on success. Each failing step returns its own code from 1 to 12, and 0x1f is
        /// returned if an exception is thrown. status carries the last WinScard result, and the out
        /// values stay zero unless step 12 passes.
        /// </summary>
        internal int ReadCardInfo(out int serialNumber, out int coins, out int flags, out uint status) {
            var result = int.MaxValue;

            status = int.MaxValue;
            serialNumber = 0;
            coins = 0;
            flags = 0;

            // Disconnect first, so a repeated read starts from a fresh context instead of leaving
            // the previous one open.
            Disconnect();

            try {
                status = SCardEstablishContext(1u, IntPtr.Zero, IntPtr.Zero, out this.context);
                if (status != 0u) {
                    // If the first scope value fails, a second scope is tried; result 5 is
                    // returned only if both fail.
                    status = SCardEstablishContext(0x10u, IntPtr.Zero, IntPtr.Zero, out this.context);
                    if (status != 0u) {
                        result = 5;
                        return result;
                    }
                }
                uint readersLength = 0;
                // The first call passes no buffer and only fills readersLength with the size
                // needed, in characters.
                status = SCardListReaders(this.context, null, null, ref readersLength);
                if (status != 0u) {
                    result = 2;
                    return result;
                }
                // One extra character beyond the reported length keeps the buffer null-terminated.
                char[] readerChars = new char[(int)readersLength + 1];
                status = SCardListReaders(this.context, null, readerChars, ref readersLength);
                if (status != 0u) {
                    result = 3;
                    return result;
                }
                // The list is a sequence of names separated by null characters. Trailing nulls are
                // trimmed, and the rest is split on '\0' into reader names.
                string[] readers = new string(readerChars).TrimEnd(new char[1]).Split(new char[1]);
                if (readers.Length == 0) {
                    result = 4;
                    return result;
                }
                ReaderState[] states = new ReaderState[readers.Length];
                for (int i = 0; i < readers.Length; i++) {
                    states[i].szReader = readers[i];
                    states[i].pvUserData = IntPtr.Zero;
                    states[i].dwCurrentState = 0;
                    states[i].dwEventState = 0;
                    states[i].cbAtr = 0;
                    states[i].bAtr = new byte[0x24];
                    IntPtr probeHandle;
                    uint probeProtocol;
                    // Each reader is connected and immediately disconnected before the status
                    // query; only the probe's success decides whether the disconnect runs.
                    if (SCardConnect(this.context, states[i].szReader, 2, 1, out probeHandle, out probeProtocol) == 0) {
                        uint disconnectResult = SCardDisconnect(probeHandle, -1);
                    }
                }
                // A timeout of -1 is passed as INFINITE. On success, every state's bAtr holds that
                // reader's ATR.
                status = SCardGetStatusChange(this.context, -1, states, readers.Length);
                if (status != 0u) {
                    result = 6;
                    return result;
                }
                foreach (ReaderState state in states) {
                    // The first reader whose ATR bytes, read as ASCII, contain "CPS" is used. If
                    // no reader matches, the method falls through to result 1.
                    if (Encoding.ASCII.GetString(state.bAtr).Contains("CPS")) {
                        uint activeProtocol;
                        status = SCardConnect(this.context, state.szReader, 2, 1, out this.cardHandle, out activeProtocol);
                        if (status != 0u) {
                            result = 7;
                            return result;
                        }
                        List<byte> data = new List<byte>();
                        data.Add(0x80);
                        data.Add(0x5a);
                        data.Add(0x10);
                        data.Add(0x18);
                        data.Add(11);
                        data.Add(15);
                        data.Add(0x12);
                        data.Add(14);
                        data.Add(14);
                        data.Add(6);
                        data.Add(0x20);
                        data.Add(0x20);
                        data.Add(0x20);
                        data.Add(0x20);
                        data.Add(0x20);
                        data.Add(0x20);
                        ushort statusWord;
                        List<byte> response;
                        // Each later step is gated only on statusWord. On a mismatch the card is
                        // disconnected and the step's own code is returned.
                        uint selectResult = this.Transmit(data, out response, out statusWord);
                        if (statusWord != 0x8a) {
                            this.Disconnect();
                            result = 8;
                            return result;
                        }
                        List<byte> serialCommand = new List<byte>();
                        serialCommand.Add(0);
                        serialCommand.Add(0xca);
                        serialCommand.Add(0);
                        serialCommand.Add(0);
                        serialCommand.Add(3);
                        data = serialCommand;
                        uint serialResult = this.Transmit(data, out response, out statusWord);
                        if (statusWord != 0x90) {
                            this.Disconnect();
                            result = 9;
                            return result;
                        }
                        // The response is rejected when bytes 2–3 read as ASCII contain "01", or
                        // when the first three bytes are not 0x00, 0x34, 0x00.
                        if (Encoding.ASCII.GetString(response.Skip<byte>(2).Take<byte>(2).ToArray<byte>()).Contains("01") || ((response[0] != 0) || (response[1] != 0x34)) || (response[2] != 0)) {
                            this.Disconnect();
                            result = 10;
                            return result;
                        }
                        // Bytes 3–6 are weighted 30000, 3600, 60 and 1. Bytes 1, 2, 3, 4 give
                        // 30000 + 7200 + 180 + 4 = 37384. A response shorter than seven bytes
                        // throws, which ends in result 0x1f.
                        serialNumber = (response[3] * 0x32 * 10 * 60) + (response[4] * 60 * 60) + (response[5] * 60) + response[6];
                        List<byte> unlockCommand = new List<byte>();
                        unlockCommand.Add(0x80);
                        unlockCommand.Add(0x5e);
                        unlockCommand.Add(5);
                        unlockCommand.Add(4);
                        unlockCommand.Add(9);
                        unlockCommand.Add(9);
                        unlockCommand.Add(9);
                        unlockCommand.Add(9);
                        unlockCommand.Add(9);
                        unlockCommand.Add(9);
                        unlockCommand.Add(9);
                        unlockCommand.Add(9);
                        unlockCommand.Add(9);
                        unlockCommand.Add(9);
                        unlockCommand.Add(9);
                        unlockCommand.Add(9);
                        unlockCommand.Add(9);
                        data = unlockCommand;
                        uint unlockResult = this.Transmit(data, out response, out statusWord);
                        if (statusWord != 0x8c) {
                            this.Disconnect();
                            result = 11;
                            return result;
                        }
                        List<byte> coinsCommand = new List<byte>();
                        coinsCommand.Add(0);
                        coinsCommand.Add(0xca);
                        coinsCommand.Add(0);
                        coinsCommand.Add(0);
                        coinsCommand.Add(11);
                        data = coinsCommand;
                        uint coinsResult = this.Transmit(data, out response, out statusWord);
                        // Requires status 0x9000 and exactly eight data bytes, so the indexes 3 to
                        // 7 used below are in range.
                        if (((statusWord != 0x9000) || (response.Count != 8))) {
                            this.Disconnect();
                            result = 12;
                            return result;
                        }
                        // Same weighting as the serial. flags takes the last byte unchanged.
                        coins = (response[3] * 0x32 * 10 * 60) + (response[4] * 60 * 60) + (response[5] * 60) + response[6];
                        flags = response[7];
                        result = 0;
                        return result;
                    }
                }
                result = 1;
            } catch {
                this.Disconnect();
                result = 0x1f;
            }
            return result;
        }

        /// <summary>
        /// Reads the code as base-32 digits: '0'–'9' are 0–9 and 'A'–'Z' are 10–35. Four blocks of
        /// four digits are each checked with a check digit, and the whole code is checked with a
        /// running checksum. Each valid block adds three bytes to the result.
        /// </summary>
        internal List<byte> DecodeChargeCode(ref bool hasError, out bool[] blockErrors, string code) {
            var digits = new List<byte>();
            var result = new List<byte>();

            blockErrors = new bool[4];
            code = code.ToUpper();
            // 'O' becomes '0' first, and then 'I' becomes 'O'. So an input 'I' ends up as digit
            // 24, while an input 'O' is zero.
            code = code.Replace("O", "0").Replace("I", "O");
            int runningCheck;
            int checksum;
            // Characters outside 0–9 and A–Z are skipped. Digits beyond the sixteenth are never
            // read.
            foreach (char ch in code) {
                if (ch >= '0' && ch <= '9') {
                    digits.Add((byte)(ch - 0x30));
                }
                if (ch >= 'A' && ch <= 'Z') {
                    digits.Add((byte)((ch - 'A') + 10));
                }
            }
            // A short code is padded with zeros to sixteen digits and flagged as an error, but the
            // blocks are still checked.
            while (digits.Count < 0x10) {
                hasError = true;
                digits.Add(0);
            }
            // Digits 0, 1, 4 and 5 form a mixed-radix checksum with weights 1, 33, 396 and 11880.
            // They are zeroed next so they do not feed into the block values.
            checksum = digits[0] + digits[1] * 0x21 + digits[4] * 0x21 * 12 + digits[5] * 0x21 * 12 * 30;
            digits[0] = digits[1] = digits[4] = (byte)(digits[5] = 0);
            runningCheck = 0;
            for (int i = 0; i < 0x10; i += 4) {
                var itemBytes = digits.GetRange(i, 4).ToArray();
                long value = 0L;
                // The last digit is most significant. Block [1,2,0,2] gives 2·32768 + 0·1024 +
                // 2·32 + 1 = 65601; 65601 % 3 = 0, and the check digit 2 does not match, so that
                // block is marked wrong.
                for (int j = 3; j >= 0; j--) {
                    value = (value * 0x20L) + itemBytes[j];
                }
                int checkDigit = (int)(value % 3L);
                // The modulo keeps runningCheck between 0 and 11 after each block.
                runningCheck = ((runningCheck * 0x20) + (int)(value % 5L)) % 0xc;
                if (i == 0) {
                    // Only the first block's check digit also depends on the checksum digits.
                    checkDigit = (checkDigit + checksum) % 3;
                }
                // A failed block contributes no bytes, but the loop goes on so every block gets
                // its own flag.
                if (itemBytes[3] != checkDigit) {
                    blockErrors[i / 4] = true;
                    hasError = true;
                }
                else if (BitConverter.IsLittleEndian) {
                    // Takes the low three bytes of value, least significant first.
                    result.AddRange(BitConverter.GetBytes(value).ToList().GetRange(0, 3));
                } else {
                    result.AddRange(BitConverter.GetBytes(value).ToList().Reverse<byte>().ToList<byte>().GetRange(5, 3));
                }
            }
            // A mismatch discards every collected byte. A match drops the last three bytes
            // collected.
            if (runningCheck != checksum) {
                hasError = true;
                result.Clear();
            } else {
                result.RemoveAt(result.Count - 1);
                result.RemoveAt(result.Count - 1);
                result.RemoveAt(result.Count - 1);
            }
            return result;
        }

        /// <summary>
        /// Rereads the card first, which reopens the context and handle that the charge command
        /// needs. message collects diagnostics and is cleared only for status word 0x618f.
        /// </summary>
        internal SmartcardChargeError Charge(List<byte> code, out string message) {
            uint status;
            int cardSerial;
            int coins;
            int flags;
            int readResult = this.ReadCardInfo(out cardSerial, out coins, out flags, out status);
            if (readResult != 0) {
                message = "ERR:CONTEXT=(" + Convert.ToString(status) + ") RC=" + Convert.ToString(readResult);
                return SmartcardChargeError.Other;
            }
            List<byte> data = new List<byte>();
            data.Add(0x80);
            data.Add(90);
            data.Add(13);
            data.Add(0x22);
            data.Add(0);
            data.AddRange(code);
            data.Add(0);
            ushort statusWord;
            List<byte> response;
            status = this.Transmit(data, out response, out statusWord);
            // The status word is written in hexadecimal. The response bytes, with the two zeros
            // appended, are added as a hyphen-separated hex string.
            message = "ERR:CONTEXT=(" + Convert.ToString(status) + ";SW2=" + Convert.ToString(statusWord, 0x10);
            response.Add(0);
            response.Add(0);
            if (response.Count != 0) {
                message += ";RESULT=" + BitConverter.ToString(response.ToArray<byte>(), 0);
            }
            // Two families of status words map to outcomes. Any status word not listed, including
            // 0 after a failed transmit, gives Other.
            switch (statusWord) {
                case 0x6187: {
                    return SmartcardChargeError.NoCardAvailable;
                }
                case 0x6189: {
                    return SmartcardChargeError.NotEnoughCoins;
                }
                case 0x618a: {
                    return SmartcardChargeError.AlreadyChargedToday;
                }
                case 0x618e: {
                    return SmartcardChargeError.BadCode;
                }
                case 0x618f: {
                    message = "";
                    return SmartcardChargeError.OK;
                }
                case 0x9000: {
                    return SmartcardChargeError.AlreadyChargedToday;
                }
                case 0x9001: {
                    return SmartcardChargeError.NotEnoughCoins;
                }
                case 0x9002: {
                    return SmartcardChargeError.OK;
                }
            }
            return SmartcardChargeError.Other;
        }

        /// <summary>
        /// Releases the card handle before the context it belongs to, and zeroes each field, so
        /// later calls skip what is already released.
        /// </summary>
        internal void Disconnect() {
            if (this.cardHandle != IntPtr.Zero) {
                uint disconnectResult = SCardDisconnect(this.cardHandle, 0);
                this.cardHandle = IntPtr.Zero;
            }
            if (this.context != IntPtr.Zero) {
                uint releaseResult = SCardReleaseContext(this.context);
                this.context = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Requires status 0x90 with no data bytes. Otherwise it drops both handles, so the caller
        /// has to reconnect through ReadCardInfo.
        /// </summary>
        internal bool IsCardPresent() {
            List<byte> data = new List<byte>();
            data.Add(0x80);
            data.Add(90);
            data.Add(0x19);
            data.Add(0);
            data.Add(0);
            data.Add(0);
            data.Add(0);
            data.Add(0);
            data.Add(0);
            data.Add(0);
            data.Add(0);
            ushort statusWord;
            List<byte> response;
            uint transmitResult = this.Transmit(data, out response, out statusWord);
            if (statusWord != 0x90 || response.Count != 0) {
                this.Disconnect();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Resolved again on every Transmit call. The export's address is taken and the library is
        /// freed before the pointer is returned.
        /// </summary>
        private static IntPtr GetSendPci() {
            var library = LoadLibrary("StandardLib.dll");
            var entryPoint = GetProcAddress(library, "b");
            FreeLibrary(library);
            return entryPoint;
        }

        private void Dispose(bool disposing) {
            if (!this.disposed) {
                this.Disconnect();
                this.disposed = true;
            }
        }

        /// <summary>
        /// Returns the raw SCardTransmit result. On success with at least two bytes, the last two
        /// bytes become statusWord and the bytes before them become response. Otherwise response is
        /// empty and statusWord is 0.
        /// </summary>
        private uint Transmit(List<byte> command, out List<byte> response, out ushort statusWord)
        {
            byte[] receiveBuffer = new byte[0x104];
            // 260 is the buffer size, 0x104. SCardTransmit overwrites length with the number of
            // bytes actually received.
            int length = 260;
            byte[] sendBuffer = command.ToArray();
            int size = sendBuffer.Length;
            uint transmitResult = SCardTransmit(this.cardHandle, GetSendPci(), sendBuffer, size, IntPtr.Zero, receiveBuffer, ref length);
            if (transmitResult == 0u)
            {
                if (length >= 2) {
                    response = receiveBuffer.ToList<byte>();
                    // Big-endian status word: trailing bytes 0x90, 0x00 give 0x9000.
                    statusWord = (ushort)((ushort)(receiveBuffer[length - 2] * 0x100) + receiveBuffer[length - 1]);
                    response = response.GetRange(0, length - 2);
                    return transmitResult;
                }
            }
            response = new List<byte>();
            statusWord = 0;
            return transmitResult;
        }
    }
}
