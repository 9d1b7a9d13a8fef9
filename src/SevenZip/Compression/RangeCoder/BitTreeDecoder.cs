/*
 * Decodes a fixed-width symbol one bit at a time with the range coder. It uses a binary tree of
 * adaptive bit probabilities stored heap-style: node m has children 2m and 2m+1, and index 0 is
 * unused. Decode reads the most significant bit first and ReverseDecode the least significant
 * first. The static overload walks a slice of a shared array that starts at startIndex. Init must
 * run before decoding.
 */
using System.Text;
 
namespace SevenZip.Compression.RangeCoder
{
  internal struct BitTreeDecoder
  {
    private BitDecoder[] Models;
    private int NumBitLevels;
 
    public BitTreeDecoder(int numBitLevels)
    {
      this.NumBitLevels = numBitLevels;
      this.Models = new BitDecoder[1 << numBitLevels];
    }
 
    public void Init()
    {
      // Starts at 1 because node 0 is never read.
      for (uint index = 1; index < (1 << NumBitLevels); ++index)
        Models[index].Init();
    }
 
    public uint Decode(Decoder rangeDecoder)
    {
      uint m = 1;
      for (int bitIndex = NumBitLevels; bitIndex > 0; bitIndex--)
        m = (m << 1) + Models[m].Decode(rangeDecoder);
      // The leading 1 marker is removed. With 3 levels and bits 1,1,0, m goes 1→3→7→14, and 14−8
      // gives 6.
      return m - ((uint)1 << NumBitLevels);
    }
 
    public uint ReverseDecode(Decoder rangeDecoder)
    {
      uint m = 1;
      uint symbol = 0;
      for (int bitIndex = 0; bitIndex < NumBitLevels; bitIndex++)
      {
        uint bit = Models[m].Decode(rangeDecoder);
        m <<= 1;
        m += bit;
        // Bit i lands at position i. With bits 1,1,0 this gives 3, while Decode gives 6 for the
        // same bits.
        symbol |= (bit << bitIndex);
      }
      return symbol;
    }
 
    public static uint ReverseDecode(BitDecoder[] Models, uint startIndex,
        Decoder rangeDecoder, int NumBitLevels)
    {
      uint m = 1;
      uint symbol = 0;
      for (int bitIndex = 0; bitIndex < NumBitLevels; bitIndex++)
      {
        uint bit = Models[startIndex + m].Decode(rangeDecoder);
        m <<= 1;
        m += bit;
        symbol |= (bit << bitIndex);
      }
      return symbol;
    }
  }
}
