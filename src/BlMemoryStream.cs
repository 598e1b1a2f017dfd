/*
 * Serializes values into a growable byte buffer and reads them back in the same layout: bool takes
 * 1 byte, int and float 4, long and double 8, all little-endian, and a string is an int byte count
 * followed by UTF-8 bytes. One position serves both writing and reading, so data written into a
 * new stream needs SeekToBegin before it is read. A stream built from bytes reads its own copy of
 * them.
 */
using System;
using System.Text;

public class BlMemoryStream {
    private byte[] m_buffer;
    /// <summary>
    /// Count of bytes holding data; m_buffer may be larger, and only the first m_length bytes count
    /// for reads and ToArray.
    /// </summary>
    private int m_length;
    private int m_position;

    public BlStreamType StreamType { get; set; }

    public BlMemoryStream() {
        m_buffer = new byte[64];
        StreamType = BlStreamType.WriteType;
    }

    public BlMemoryStream(byte[] data) {
        m_buffer = (byte[])data.Clone();
        m_length = data.Length;
        StreamType = BlStreamType.ReadType;
    }

    public void SeekToBegin() {
        m_position = 0;
    }

    public byte[] ToArray() {
        byte[] data = new byte[m_length];
        Array.Copy(m_buffer, data, m_length);
        return data;
    }

    public void Write(bool value) { WriteBits(value ? 1UL : 0UL, 1); }
    /// <summary>
    /// Only the low four bytes are written, so -1 becomes FF FF FF FF and ReadInt's cast gives -1
    /// back.
    /// </summary>
    public void Write(int value) { WriteBits((ulong)value, 4); }
    public void Write(long value) { WriteBits((ulong)value, 8); }
    public void Write(float value) { WriteBits((ulong)BitConverter.SingleToInt32Bits(value), 4); }
    public void Write(double value) { WriteBits((ulong)BitConverter.DoubleToInt64Bits(value), 8); }

    public void Write(string value) {
        // A null string is written like an empty one: a zero count and no bytes.
        byte[] bytes = Encoding.UTF8.GetBytes(value ?? "");
        // The count is in bytes, not characters: "é" writes 2.
        Write(bytes.Length);
        Array.Copy(bytes, 0, m_buffer, Take(bytes.Length), bytes.Length);
    }

    public bool ReadBool() { return ReadBits(1) != 0; }
    public int ReadInt() { return (int)ReadBits(4); }
    public long ReadLong() { return (long)ReadBits(8); }
    public float ReadFloat() { return BitConverter.Int32BitsToSingle((int)ReadBits(4)); }
    public double ReadDouble() { return BitConverter.Int64BitsToDouble((long)ReadBits(8)); }

    public string ReadString() {
        int count = ReadInt();
        // The count has already been read, so on a bad count the position stays just after it and
        // nothing else is consumed.
        if (count <= 0 || m_position + count > m_length) {
            return "";
        }
        m_position += count;
        return Encoding.UTF8.GetString(m_buffer, m_position - count, count);
    }

    // Reserves count bytes at the position, growing the buffer, and returns where they start.
    private int Take(int count) {
        int start = m_position;
        if (start + count > m_buffer.Length) {
            // Capacity at least doubles: with 64 bytes and the position at 60, an 8-byte write
            // grows it to 128.
            Array.Resize(ref m_buffer, Math.Max(m_buffer.Length * 2, start + count));
        }
        m_position += count;
        // Writing after SeekToBegin overwrites in place and never shrinks the length.
        m_length = Math.Max(m_length, m_position);
        return start;
    }

    private void WriteBits(ulong value, int count) {
        int start = Take(count);
        for (int i = 0; i < count; i++) {
            // Low byte first: 0x01020304 is stored as 04 03 02 01.
            m_buffer[start + i] = (byte)(value >> (8 * i));
        }
    }

    // Little-endian; reading past the end gives 0 (a stream nothing was written to reads as defaults).
    private ulong ReadBits(int count) {
        ulong value = 0;
        if (m_position + count > m_length) {
            // A short read jumps to the end, so every later read also gives 0.
            m_position = m_length;
            return value;
        }
        for (int i = 0; i < count; i++) {
            value |= (ulong)m_buffer[m_position + i] << (8 * i);
        }
        m_position += count;
        return value;
    }
}
