/*
 * Writes length-prefixed game packets with a six-byte header into the network manager's buffer:
 * size, encryption type, a second byte, and checksum, followed by a UInt16 protocol type.
 * SerializeStart writes placeholders, the Serialize overloads append payload fields, and
 * SerializeEnd or SerializeDirectBuffer seeks back to offset 0 to fill in the header and then
 * hands the packet to the manager. SetNetworkManager must run first, and exactly one finishing
 * call should follow each SerializeStart.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using UnityEngine;

public class PacketWriter
{
    private GameNetworkManager m_NetManager;

    private BinaryWriter bw;

    private long lsizePos;
    private long lcheckSumPos;
    private long lEncrpytPos;
    private long lSequencePos;

    private Byte btEncrptType;

    public PacketWriter() 
    {
    }

    public void SetNetworkManager(GameNetworkManager networkManager)
    {
        m_NetManager = networkManager;
    }

    /// <summary>
    /// Resets the encryption type to AES for every packet, so SetEncrpt must be called after this
    /// to take effect.
    /// </summary>
    public void SerializeStart(PROTOCAL_TYPE packetType) {
        btEncrptType = (Byte)PACKET_ENCRYPT_TYPE.pET_AES;
        bw = m_NetManager.PacketStart();

        Byte btEncrpt = 0;
        UInt16 u16CheckSum = 0;

        lsizePos = bw.BaseStream.Position;
        // Two-byte placeholder for the total size, rewritten when the packet is finished.
        bw.Write(u16CheckSum);

        lEncrpytPos = bw.BaseStream.Position;
        bw.Write(btEncrpt);

        lSequencePos = bw.BaseStream.Position;
        bw.Write(btEncrpt);

        lcheckSumPos = bw.BaseStream.Position;
        bw.Write(u16CheckSum);

        // Payload starts right after this protocol type.
        bw.Write((UInt16)packetType);
    }
    public void SetEncrpt(PACKET_ENCRYPT_TYPE pETType) {
        btEncrptType = (Byte)pETType;
    }
    public void Serialize(Boolean val) {
        bw.Write(val);
    }
    public void Serialize(Byte val) {
        bw.Write(val);
    }
    public void Serialize(UInt16 val) {
        bw.Write(val);
    }
    public void Serialize(float val) {
        bw.Write(val);
    }
    public void Serialize(UInt32 val) {
        bw.Write(val);
    }
    public void Serialize(Int32 val) {
        bw.Write(val);
    }
    public void Serialize(Guid val) {
        bw.Write(val.ToByteArray(), 0, val.ToByteArray().Length);
    }
    public void Serialize(String val) {
        // Prefix is the UTF-16 byte count, twice the character count, matching what
        // PacketReader.ReadString expects.
        bw.Write((UInt16)(val.Length*2));
        Byte[] data = new Byte[val.Length*2];
        Encoding.Unicode.GetBytes(val, 0, val.Length, data, 0);
        bw.Write(data, 0, data.Length);
    }

    public void SerializeEnd() {
        try
        {
            UInt16 u16CheckSum = 0;
            // The current position is the packet's full length only because the header was written
            // from offset 0; the header rewrite below also assumes it starts there.
            UInt16 u16Size = (UInt16)bw.BaseStream.Position;
            Byte btEncrpt = 0;

            //< 사이즈 정보를 업데이트를 해준다. 0번째 포지션에..
            bw.Seek(0, SeekOrigin.Begin);
            // Header fields are rewritten in the same order as the placeholders: size, encryption
            // type, zero, zero checksum. The position is then restored to the end so the flush and
            // PacketEnd see the whole packet.
            bw.Write(u16Size);
            bw.Write(btEncrptType);
            bw.Write(btEncrpt);
            bw.Write(u16CheckSum);

            //< 머리를 넣어줬기 때문에 원래 위치로 돌아가는 것이 목저ㄱ
            bw.BaseStream.Position = u16Size;

            bw.Flush();
            m_NetManager.PacketEnd();
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message+" source:"+e.Source);
        }
    }
    public void SerializeDirectBuffer()
    {
        try
        {
            UInt16 u16CheckSum = 0;
            UInt16 u16Size = 0;
            Byte btEncrpt = 0;
            long lStartPosition = bw.BaseStream.Position;

            // Unlike SerializeEnd, the manager computes the checksum, final size and encryption
            // byte from the buffer written so far before the header is rewritten.
            m_NetManager.PacketEncrpt(btEncrptType, lStartPosition, out u16CheckSum, out u16Size, out btEncrpt);

            //< 사이즈 정보를 업데이트를 해준다. 0번째 포지션에..
            bw.Seek(0, SeekOrigin.Begin);
            bw.Write(u16Size);
            bw.Write(btEncrptType);
            bw.Write(btEncrpt);
            bw.Write(u16CheckSum);

            //< 머리를 넣어줬기 때문에 원래 위치로 돌아가는 것이 목저ㄱ
            bw.BaseStream.Position = u16Size;

            bw.Flush();
            // Uses the direct send path and then bumps the manager's send counter; exceptions on
            // either path are only logged.
            m_NetManager.PacketEndDirect();
            m_NetManager.IncSendCount();
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message+" source:"+e.Source);
        }
    }
}
