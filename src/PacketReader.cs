/*
 * Reads typed values in order from a received packet byte array through a BinaryReader.
 * DeSerializeStart must be called with the packet before any Read method; each Read advances the
 * shared position, so calls must follow the sender's field order. Strings are UTF-16
 * (Encoding.Unicode), two bytes per character.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

public class PacketReader {
    private MemoryStream memStream;
    private BinaryReader br;

    public PacketReader() {
    }
    public void DeSerializeStart(Byte[] pPacket) {
        memStream = new MemoryStream(pPacket);
        br = new BinaryReader(memStream);
    }

    public Boolean ReadBoolean() {
        return br.ReadBoolean();
    }
    public Byte ReadByte() {
        return br.ReadByte();
    }
    public Byte[] ReadBytes(int count) {
        return br.ReadBytes(count);
    }
    public Int16 ReadInt16() {
        return br.ReadInt16();
    }
    public UInt16 ReadUInt16() {
        return br.ReadUInt16();
    }
    public UInt32 ReadUInt32() {
        return br.ReadUInt32();
    }
    public Int32 ReadInt32() {
        return br.ReadInt32();
    }
    public Double ReadDouble() {
        return br.ReadDouble();
    }
    public float ReadFloat() {
        return br.ReadSingle();
    }
    /// <summary>
    /// The UInt16 prefix is a byte count, not a character count, so a length of 10 decodes 5 UTF-16
    /// characters.
    /// </summary>
    public String ReadString() {
        UInt16 len = br.ReadUInt16();
        Encoding utf8 = Encoding.Unicode;
        return utf8.GetString(br.ReadBytes(len), 0, len);
    }
    public String ReadFixedString(int nLength) {
        // nLength is in bytes; the decoded text is cut at the first null character and trimmed.
        return ExtendedTrim(Encoding.Unicode.GetString(br.ReadBytes(nLength), 0, nLength));
    }
    public Guid ReadGuid() {
        return new Guid(br.ReadBytes(16));
    }
    public void DeSerializeEnd() {
    }

    /// <summary>
    /// Keeps text up to and including the first '\0', then strips trailing nulls and surrounding
    /// whitespace. For example, "ab\0xy" becomes "ab".
    /// </summary>
    private string ExtendedTrim(string source) {
        string s1 = source;
        int num1 = s1.IndexOf('\0');
        if (num1 > -1) {
            s1 = source.Substring(0, num1 + 1);
        }
        return s1.TrimEnd(new char[1]).Trim();
    }
}
