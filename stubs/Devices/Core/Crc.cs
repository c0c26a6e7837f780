// Stands in for the sensor library's checksum helper used on firmware files (Crc.Crc.CrcFw).
namespace Crc
{
    public static class Crc
    {
        /// <summary>CRC-16 (polynomial 0xA001, start 0xFFFF) over count bytes from offset.</summary>
        public static ushort CrcFw(byte[] data, int offset, int count)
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
