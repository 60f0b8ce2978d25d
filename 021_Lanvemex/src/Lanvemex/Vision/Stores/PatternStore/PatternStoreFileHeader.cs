/*
 * Holds the fixed header of a pattern store file as a struct laid out in declared order with
 * 2-byte packing, so it can be read or written as raw bytes. It holds two magic numbers, the major
 * and minor header version, a header length and the additional data length.
 */
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Linq.Expressions;
using Lanvemex.Vision.Data;
using Ionic.Zlib;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Vision.Data.PatternData;
using System.Windows;

namespace Lanvemex.Vision.Stores.PatternStore
{
    /// <summary>
    /// With Pack = 2 the fields sit at offsets 0, 4, 6, 8, 10 and 12.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 14, Pack = 2)]
    internal struct PatternStoreFileHeader
    {
        public uint lMagic1;
        public ushort usMagic2;
        public ushort HeaderVersionMajor;
        public ushort HeaderVersionMinor;
        public ushort usHeaderLen;
        public uint lAdditionalDataLen;

        public PatternStoreFileHeader(uint theMagic1, ushort theMagic2, ushort hVerMajor, ushort hVerMinorteamcode, ushort theLen, uint theAdditionalDataLen)
        {
            this.lMagic1 = theMagic1;
            this.usMagic2 = theMagic2;
            this.HeaderVersionMajor = hVerMajor;
            this.HeaderVersionMinor = hVerMinorteamcode;
            this.usHeaderLen = theLen;
            this.lAdditionalDataLen = theAdditionalDataLen;
        }
    }
}
