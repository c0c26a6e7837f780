// Stands in for the sensor library's checksum code shared with the firmware tools (SharedSource)
// and its firmware-file entry point Crc.Crc.CrcFw.
namespace SharedSource
{
    public static class Crc16
    {
        /// <summary>CRC-16 (polynomial 0xA001, start 0xFFFF) over count bytes from offset.</summary>
        public static ushort Compute(byte[] data, int offset, int count)
        {
            ushort crc = 0xFFFF;
            for (var i = offset; i < offset + count; i++)
            {
                crc ^= data[i];
                for (var bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }
    }
}

namespace Crc
{
    public static class Crc
    {
        /// <summary>Checksum of a firmware file (its own checksum bytes zeroed).</summary>
        public static ushort CrcFw(byte[] data, int offset, int count) => SharedSource.Crc16.Compute(data, offset, count);
    }
}
