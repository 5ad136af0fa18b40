/*
 * Holds a block of PCM bytes with its length, channel count and rate.
 */
namespace Zalvovo.Engine.CsVorbis
{
    public struct PCMChunk
    {
        public byte[] Bytes;
        public int Length;
        public int Channels;
        public int Rate;
    }
}
