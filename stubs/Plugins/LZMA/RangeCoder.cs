// Stand-in for the LZMA SDK's range decoder (SevenZip.Compression.RangeCoder), of which the first
// commit holds only BitTreeDecoder: the binary range decoder and its adaptive bit model, with the
// members that BitTreeDecoder and BitDecoder use.
using System.IO;

namespace SevenZip.Compression.RangeCoder
{
    internal class Decoder
    {
        public const uint kTopValue = 1u << 24;
        public uint Range;
        public uint Code;
        public Stream Stream;

        /// <summary>Reads the five-byte header: a zero byte, then the first four code bytes.</summary>
        public void Init(Stream stream)
        {
            Stream = stream;
            Code = 0;
            Range = 0xFFFFFFFF;
            for (int i = 0; i < 5; i++) Code = (Code << 8) | (byte)Stream.ReadByte();
        }

        public void ReleaseStream()
        {
            Stream = null;
        }

        /// <summary>Shifts in a byte while the range is too small to split.</summary>
        public void Normalize()
        {
            while (Range < kTopValue)
            {
                Code = (Code << 8) | (byte)Stream.ReadByte();
                Range <<= 8;
            }
        }
    }

    /// <summary>An adaptive probability (11 bits) that the next bit is 0.</summary>
    internal struct BitDecoder
    {
        public const int kNumBitModelTotalBits = 11;
        public const uint kBitModelTotal = 1u << kNumBitModelTotalBits;
        private const int kNumMoveBits = 5;
        private uint Prob;

        public void Init()
        {
            Prob = kBitModelTotal >> 1;
        }

        public uint Decode(Decoder rangeDecoder)
        {
            uint bound = (rangeDecoder.Range >> kNumBitModelTotalBits) * Prob;
            uint bit;
            if (rangeDecoder.Code < bound)
            {
                rangeDecoder.Range = bound;
                Prob += (kBitModelTotal - Prob) >> kNumMoveBits;
                bit = 0;
            }
            else
            {
                rangeDecoder.Range -= bound;
                rangeDecoder.Code -= bound;
                Prob -= Prob >> kNumMoveBits;
                bit = 1;
            }
            rangeDecoder.Normalize();
            return bit;
        }
    }
}
