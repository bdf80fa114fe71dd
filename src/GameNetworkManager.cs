/*
 * Keeps one TCP connection to a game server and frames, encrypts and checks packets in both
 * directions; the address comes from a comma-separated config line or from ChangeServerInfo.
 * Callers write a packet through the writer from PacketStart. They then send it at once with
 * PacketEndDirect, or queue it with PacketEnd in a ring buffer that PacketSend drains one packet
 * per ReadSocket call once SetConnectComplete(true) has been called. Each successful connect
 * resets both sequence counters and sends the _NETCONNECT handshake carrying a fresh AESCipher
 * key. Update reads bytes into m_RecvBuffer, and ProcessCommand splits them into whole packets,
 * checks sequence and checksum, and hands payloads to the INetworkExtend delegate.
 */
using System.IO;
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Runtime.InteropServices;
using UnityEngine;
using com.lanralin.crypt;

public class GameNetworkManager
{
    /// <summary>
    /// Size of the receive buffer and the send ring buffer; ReadSocket asks for at most MAX_BUFFER
    /// - m_Offset bytes, so this also caps how much unparsed data can pile up.
    /// </summary>
    private const int MAX_BUFFER = 20480;		// 80 * 256
    private const int MAX_READ_SIZE = 1024;		// 상대방 Read Size
    /// <summary>
    /// Both sequence counters run 1..200 and wrap from 200 back to 1, so a valid sequence byte is
    /// never 0.
    /// </summary>
    private const int MAX_PACKET_SEQUENCE = 200;
    /// <summary>
    /// Header layout: size (2), encrypt type (1), sequence (1), checksum (2), packet type (2). The
    /// size field counts these 8 bytes, and checksum and encryption cover only the bytes after
    /// them.
    /// </summary>
    private const ushort usHeaderSize = 8;
    /// <summary>
    /// Parsed by System.Guid into 16 bytes and written into the handshake packet.
    /// </summary>
    private const string strUUID = "A2A320D1-D4E4-4652-AC8A-F36954DAD286";

    enum E_NETWORK_ADDRESS_TYPE : int
    {
        eNT_IPADDRESS,
        eNT_DOMAIN
    }

    // for TCP Connection
    private TcpClient m_TCPClient;
    private NetworkStream m_NetworkStream;

    // Send packet control variables
    private MemoryStream m_SendStream;
    private bool m_bConnecting;
    private bool m_bConnected;
    private bool m_bConnectComplete;
    /// <summary>
    /// Holds received bytes not yet parsed; m_Offset is how many of them are valid, always starting
    /// at index 0.
    /// </summary>
    private byte[] m_RecvBuffer = new byte[MAX_BUFFER];
    private int m_Offset;
    /// <summary>
    /// Holds the one packet being built, through m_SendStream; Disconnect replaces it with a
    /// MAX_BUFFER-sized array.
    /// </summary>
    private byte[] m_SendBuffer = new byte[MAX_READ_SIZE * 4];
    /// <summary>
    /// Queued packets lie back to back from index 0 of m_SendRingBuffer, and m_SendOffset is their
    /// total byte count.
    /// </summary>
    private MemoryStream m_SendRingStream;      // send ringqueue
    private int m_SendOffset;
    private byte[] m_SendRingBuffer = new byte[MAX_BUFFER];
    /// <summary>
    /// PacketSend copies the next queued packet here, encrypts its payload and rewrites its header
    /// before writing it to the socket.
    /// </summary>
    private byte[] m_SendTempBuffer = new byte[MAX_READ_SIZE * 4];
    private string m_ServerAddress;
    private int m_ServerPort;
    private GameNetworkManager.E_NETWORK_ADDRESS_TYPE m_eAdressType;

    /// <summary>
    /// Counts of sent and received packets since the last ResetCounter; they supply the expected
    /// sequence numbers and the XOR keys.
    /// </summary>
    private int m_SendCount;
    private int m_RecvCount;
    private int m_RecvByte;

    private MonoBehaviourExtend m_CallBackObject;
    private INetworkExtend m_Interface;

    /// <summary>
    /// Signaled by ConnectCallback so that the wait in ConnectWithCallBack ends as soon as the
    /// attempt finishes, whether or not it succeeded.
    /// </summary>
    private ManualResetEvent m_TimeoutObject = new ManualResetEvent(false);

    /// <summary>
    /// Replaced on every handshake by _NETCONNECT.
    /// </summary>
    private AESCipher m_Cipher;

    public GameNetworkManager()
    {
    }

    ~GameNetworkManager()
    {
        Disconnect();
    }

    public bool isConnected() { return m_bConnected; }

    /// <summary>
    /// Expects "type,address,port", where type 0 keeps the address as given and type 1 resolves it
    /// with DomainToIP. With fewer than three fields the array index throws, and a non-numeric type
    /// or port makes int.Parse throw. An undefined type number leaves the raw address string in
    /// place.
    /// </summary>
    public bool LoadConfig(string text)
    {
        if (text == null)
        {
            Debug.Log("GameConfig Data Load Failed!!");
            return false;
        }

        string[] strLineArr = text.Split(new char[] { ',' });

        m_eAdressType = (E_NETWORK_ADDRESS_TYPE)(int.Parse(strLineArr[0]));
        m_ServerAddress = strLineArr[1];

        switch (m_eAdressType)
        {
            case E_NETWORK_ADDRESS_TYPE.eNT_DOMAIN:
                {
                    // Becomes string.Empty when resolution fails or finds no address.
                    m_ServerAddress = DomainToIP(m_ServerAddress);
                }
                break;
            case E_NETWORK_ADDRESS_TYPE.eNT_IPADDRESS:
                {
                    m_ServerAddress = strLineArr[1];
                }
                break;
        }

        m_ServerPort = int.Parse(strLineArr[2]);

        return true;
    }

    /// <summary>
    /// Returns the text form of the first entry in the resolved address list. It returns
    /// string.Empty if resolving throws or if the list is empty.
    /// </summary>
    private string DomainToIP(string strDomain)
    {
        IPHostEntry hostInfo;

        try
        {
            hostInfo = Dns.Resolve(strDomain);
        }
        catch (Exception e)
        {
            Debug.Log("\tUnable to resolve host: " + e.Message);
            return string.Empty;
        }

        for (int i = 0; i < hostInfo.AddressList.Length; ++i)
        {
            IPAddress aux = hostInfo.AddressList[i];
            return aux.ToString();
        }

        return string.Empty;
    }

    /// <summary>
    /// IPAddress(long) reads the value in network byte order, so on a little-endian device
    /// 0x0100007F gives 127.0.0.1. The change takes effect only on the next connect.
    /// </summary>
    public void ChangeServerInfo(UInt32 uiBinaryAddress, ushort usPort)
    {
        IPAddress ipAddress = new IPAddress(uiBinaryAddress);

        m_ServerAddress = ipAddress.ToString();
        m_ServerPort = usPort;

        ipAddress = null;
    }

    /// <summary>
    /// Called before every handshake and by Disconnect. The first packet sent after a connect then
    /// carries sequence 1, and the first one received must carry 1.
    /// </summary>
    private void ResetCounter()
    {
        m_SendCount = 0;
        m_RecvCount = 0;
    }

    /// <summary>
    /// Must run before PacketStart or PacketEnd, because it creates the streams over the send
    /// buffers. The ServerData resource is loaded only in the editor, when IP download is skipped,
    /// or in the full version; otherwise the address and port stay unset until LoadConfig or
    /// ChangeServerInfo supplies them.
    /// </summary>
    public bool Initialize()
    {
        m_SendStream = new MemoryStream(m_SendBuffer);
        m_SendRingStream = new MemoryStream(m_SendRingBuffer);

        if (GlobalData.GetAssetPatchManager().isSkipIPDown() || Application.isEditor || 
            GlobalData.GetAssetPatchManager().isFullVersion())
        {
            TextAsset textConfig = Resources.Load("ServerData") as TextAsset;
            if (textConfig == null)
            {
                Debug.Log("GameConfig Data Load Failed!!");
                return false;
            }

            return LoadConfig(textConfig.text);
        }

        return true;
    }

    /// <summary>
    /// Rewinds the shared send stream, so the previous packet's bytes get overwritten. Finish each
    /// packet with PacketEnd or PacketEndDirect before starting the next, since both take the
    /// packet length from the stream's Position.
    /// </summary>
    public BinaryWriter PacketStart()
    {
        m_SendStream.Seek(0, SeekOrigin.Begin);
        return new BinaryWriter(m_SendStream);
    }

    /// <summary>
    /// Writes bytes 0..Position to the socket exactly as they are, with no header fill or
    /// encryption, so the caller must already have written a complete header, as _NETCONNECT does.
    /// The send counter is not advanced here.
    /// </summary>
    public void PacketEndDirect()
    {
        if (m_bConnected == false)
            return;

        m_NetworkStream.Write(m_SendBuffer, 0, (int)(m_SendStream.Position));
        m_SendStream.Flush();

        m_Interface.OnSend();
    }

    /// <summary>
    /// Appends the raw packet to the ring stream without checking the connection; PacketSend later
    /// encrypts it and fills its header. The MemoryStream sits on a fixed 20480-byte array and
    /// cannot grow, so a write past that length throws.
    /// </summary>
    public void PacketEnd()
    {
        m_SendRingStream.Write(m_SendBuffer, 0, (int)(m_SendStream.Position));

        m_SendOffset += (int)(m_SendStream.Position);
        m_SendStream.Flush();
    }

    public void SetNetDelegate(INetworkExtend Interface)
    {
        m_Interface = Interface;
    }

    /// <summary>
    /// Runs on a thread-pool thread. m_bConnected is set only if EndConnect succeeds, and the
    /// finally block always signals m_TimeoutObject so the waiting caller wakes even on failure.
    /// </summary>
    public void ConnectCallback(IAsyncResult ar)
    {
        try
        {
            m_bConnected = false;
            TcpClient client = ar.AsyncState as TcpClient;

            if (client.Client != null)
            {
                client.EndConnect(ar);
                m_bConnected = true;
            }
        }
        catch
        {
            m_bConnected = false;
        }
        finally
        {
            m_TimeoutObject.Set();
        }
    }

    /// <summary>
    /// On success it sets up the stream and sends the handshake from the callback thread. On
    /// failure or any exception it disconnects and reports OnReDisconnect. m_bConnecting is cleared
    /// on every path, so ReConnectAsync can try again.
    /// </summary>
    public void ReConnectCallBack(IAsyncResult ar)
    {
        try
        {
            m_bConnected = false;
            m_bConnecting = false;
            TcpClient client = ar.AsyncState as TcpClient;

            if (client.Client != null)
            {
                client.EndConnect(ar);
                m_bConnected = true;

                m_NetworkStream = m_TCPClient.GetStream();
                m_TCPClient.ReceiveTimeout = 1000;
                m_TCPClient.SendTimeout = 1000;
                m_TCPClient.Client.Blocking = true;
                
                ResetCounter();
                _NETCONNECT();
            }
            else
            {
                Disconnect();
                m_Interface.OnReDisconnect();
            }
        }
        catch
        {
            Disconnect();
            m_Interface.OnReDisconnect();
        }
        finally
        {
            m_bConnecting = false;
        }
    }

    /// <summary>
    /// Returns immediately, and the outcome arrives through ReConnectCallBack. m_bConnecting stops
    /// a second attempt from starting while one is in flight.
    /// </summary>
    public void ReConnectAsync()
    {
        if (m_bConnecting)
            return;

        if (m_TCPClient != null && m_TCPClient.Client.Connected)
        {
            Debug.LogWarning(" TCP Client Aready Connected!!");
            return;
        }

        m_bConnecting = true;

        m_TCPClient = new TcpClient();
        m_TCPClient.BeginConnect(m_ServerAddress, m_ServerPort, new AsyncCallback(ReConnectCallBack), m_TCPClient);
    }

    /// <summary>
    /// Blocks the caller for up to timeoutMSec. Returns true if already connected, or if the
    /// connect finished in time and succeeded; the handshake is then sent, and the three caught
    /// exception types are kept only in a local. On timeout the client is closed and false is
    /// returned; a finished but failed attempt also returns false, without closing.
    /// </summary>
    public bool ConnectWithCallBack(int timeoutMSec)
    {
        if (m_TCPClient != null && m_TCPClient.Client.Connected)
        {
            Debug.LogWarning(" TCP Client Aready Connected!!");
            return true;
        }

        // Cleared before BeginConnect so that a signal left over from an earlier attempt cannot
        // end this wait early.
        m_TimeoutObject.Reset();

        m_TCPClient = new TcpClient();
        m_TCPClient.BeginConnect(m_ServerAddress, m_ServerPort, new AsyncCallback(ConnectCallback), m_TCPClient);

        if (m_TimeoutObject.WaitOne(timeoutMSec, false))
        {
            if (m_bConnected == true)
            {
                m_NetworkStream = m_TCPClient.GetStream();
                m_TCPClient.ReceiveTimeout = 1000;
                m_TCPClient.SendTimeout = 1000;
                // Read and Write on the stream then block for at most one second before throwing.
                m_TCPClient.Client.Blocking = true;

                string strError = string.Empty;

                try
                {
                    ResetCounter();
                    _NETCONNECT();
                }
                catch (ArgumentNullException ioe)
                {
                    strError = ioe.ToString();
                }
                catch (FormatException fe)
                {
                    strError = fe.ToString();
                }
                catch (OverflowException ofe)
                {
                    strError = ofe.ToString();
                }

                return true;
            }
        }
        else
        {
            m_TCPClient.Close();
            m_TCPClient = null;
        }

        return false;
    }

    /// <summary>
    /// 지정된 서버에 접속한다.
    /// </summary>
    public bool Connect()
    {
        // Synchronous connect. Unlike the callback variants it neither resets the counters nor
        // sends the handshake.
        try
        {
            // TCPClient를 이용하여 Server에 접속한다.
            m_TCPClient = new TcpClient(m_ServerAddress, m_ServerPort);

            // 데이터를 주고 받기 위해 Network Stream을 추출
            m_NetworkStream = m_TCPClient.GetStream();
            m_TCPClient.ReceiveTimeout = 1000;
            m_TCPClient.SendTimeout = 1000;
            m_TCPClient.Client.Blocking = true;
            m_bConnected = true;
        }
        catch (System.Exception)
        {
            m_bConnected = false;
            return false;
        }

        return true;
    }
    /// <summary>
    /// 서버에서 접속을 제거한다.
    /// </summary>
    public void Disconnect()
    {
        // Does nothing unless a client exists and reports connected, which is why callers clear
        // m_bConnected themselves afterwards. It clears the handshake flag and the counters and
        // closes the socket. It also swaps in fresh send and receive buffers, dropping any partly
        // received packet, but the ring stream and m_SendOffset keep their queued packets.
        if (m_TCPClient != null && m_TCPClient.Connected == true)
        {
            m_bConnectComplete = false;
            ResetCounter();

            m_TCPClient.Client.Disconnect(false);
            m_TCPClient.Client.Close();
            m_TCPClient.Close();
            m_bConnected = false;
            m_TCPClient = null;

            m_SendBuffer = null;
            m_SendStream = null;
            m_SendBuffer = new byte[MAX_BUFFER];
            m_SendStream = new MemoryStream(m_SendBuffer);
            m_RecvBuffer = null;
            m_RecvBuffer = new byte[MAX_BUFFER];
            m_Offset = 0;
            m_NetworkStream.Close();
        }
    }

    /// <summary>
    /// Sends only the first queued packet. Its size and encrypt type are read from its header, it
    /// is copied into m_SendTempBuffer, and the rest of the queue is shifted to index 0. Example:
    /// packets of 20 and 30 bytes give m_SendOffset 50 → 30; the 20-byte packet is sent, and the
    /// ring stream is left at position 30 so PacketEnd appends after the remaining packet.
    /// </summary>
    public void PacketSend()
    {
        if (m_SendOffset > 0 && m_NetworkStream.CanWrite == true)
        {
            MemoryStream sendStream = new MemoryStream(m_SendTempBuffer);
            sendStream.Seek(0, SeekOrigin.Begin);

            m_SendRingStream.Seek(0, SeekOrigin.Begin);

            // copy temp stream
            BinaryReader tempReader = new BinaryReader(m_SendRingStream);

            ushort usSize = tempReader.ReadUInt16();
            byte btEncriptType = tempReader.ReadByte();

            byte btSequence = 0;
            ushort usHeaderCheckSum = 0;

            // From here on m_SendOffset counts only the bytes of the packets still queued behind
            // this one.
            m_SendOffset -= usSize;		// skip size value
            // Rewinds so that ReadBytes copies the whole packet, header included.
            m_SendRingStream.Seek(0, SeekOrigin.Begin);

            byte[] datas = tempReader.ReadBytes((int)usSize);
            sendStream.Write(datas, 0, datas.Length);

            if (m_SendOffset > 0)
            {
                // The reader now sits just after the first packet, so this reads exactly the
                // queued remainder.
                byte[] newdata = tempReader.ReadBytes(m_SendOffset);
                System.Buffer.BlockCopy(newdata, 0, m_SendRingBuffer, 0, newdata.Length);
                m_SendRingStream.Seek((long)m_SendOffset, SeekOrigin.Begin);
            }

            ushort usBufferSize = 0;
            PacketEncrpt2(btEncriptType, usSize, out usHeaderCheckSum, out usBufferSize, out btSequence);

            // encrypt finish
            // make header
            BinaryWriter sendWriter = new BinaryWriter(sendStream);
            // The header is rewritten at index 0. The size written is the encrypted payload length
            // plus 8, which under AES can differ from the queued size.
            sendWriter.Seek(0, SeekOrigin.Begin);
            sendWriter.Write(usBufferSize);
            sendWriter.Write(btEncriptType);
            sendWriter.Write(btSequence);
            sendWriter.Write(usHeaderCheckSum);

            try
            {
                // write buffer
                m_NetworkStream.Write(m_SendTempBuffer, 0, usBufferSize);
            }
            catch (System.Exception)
            {
                // Any write failure is treated as a lost connection, and the packet is not
                // retried.
                Debug.LogError("OnDisconnected.....");
                Disconnect();
                m_bConnected = false;
                m_Interface.OnDisconnect();
                return;
            }

            // Advanced only after a successful write, so the counter now equals the sequence just
            // sent.
            IncSendCount();

            m_Interface.OnSend();

            // When the queue is empty the ring stream is rewound so the next PacketEnd starts at
            // index 0.
            if (m_SendOffset == 0)
            {
                m_SendRingStream.Flush();
                m_SendRingStream.Seek(0, SeekOrigin.Begin);
            }
        }
    }

    /// <summary>
    /// Works like PacketEncrpt but on m_SendTempBuffer. It skips the 8 header bytes and takes lSize
    /// - 8 payload bytes. AES output is copied over the payload at index 8, XOR output likewise
    /// with key (byte)(m_SendCount + 1), and any other type leaves the payload as it is.
    /// </summary>
    private void PacketEncrpt2(byte btEncriptType, long lSize, out ushort uiCheckSum, out ushort uiSize, out byte btSequence)
    {
        MemoryStream ms = new MemoryStream(m_SendTempBuffer);
        BinaryReader reader = new BinaryReader(ms);
        ms.Seek(0, SeekOrigin.Begin);

        reader.ReadUInt16();
        reader.ReadUInt16();
        reader.ReadUInt16();
        reader.ReadUInt16();
        byte[] plainDatas = reader.ReadBytes((int)(lSize - usHeaderSize));
        byte[] cipherDatas = null;

        switch (btEncriptType)
        {
            case (byte)PACKET_ENCRYPT_TYPE.pET_AES:
                {
                    cipherDatas = m_Cipher.Encrypt(plainDatas);
                    System.Buffer.BlockCopy(cipherDatas, 0, m_SendTempBuffer, usHeaderSize, cipherDatas.Length);
                }
                break;
            case (byte)PACKET_ENCRYPT_TYPE.pET_XOR:
                {
                    cipherDatas = m_Cipher.DecryptXOR(plainDatas, (byte)(m_SendCount + 1));
                    System.Buffer.BlockCopy(cipherDatas, 0, m_SendTempBuffer, usHeaderSize, cipherDatas.Length);
                }
                break;
            default:
                {
                    cipherDatas = plainDatas;
                }
                break;
        }

        uiCheckSum = 0;
        // uiCheckSum is a ushort, so the byte sum wraps modulo 65536; for example, bytes 0xFF and
        // 0x02 give 0x0101.
        for (int i = 0; i < cipherDatas.Length; i++)
        {
            uiCheckSum += cipherDatas[i];
        }

        uiSize = (ushort)(cipherDatas.Length + usHeaderSize);
        // Matches IncSendCount: at 200 the counter wraps to 1, so the next sequence is 1 rather
        // than 201.
        if (m_SendCount >= MAX_PACKET_SEQUENCE)
        {
            btSequence = 1;
        }
        else
        {
            btSequence = (byte)(m_SendCount + 1);
        }
    }

    /// <summary>
    /// Called each frame through Update. It checks that the peer is still there, sends one queued
    /// packet only after the handshake has completed, then does a single Read appended at m_Offset
    /// and parses what has arrived.
    /// </summary>
    public void ReadSocket()
    {
        if (m_bConnected == false)
            return;

        // m_bConnected stays true after the peer closes, so the socket is polled to find out.
        if (IsConnected() == false)
        {
            Debug.LogWarning("OnDisconnected.....");
            Disconnect();

            m_bConnected = false;
            m_Interface.OnDisconnect();
            return;
        }
        
        if (m_bConnectComplete == true)
        {
            // packet send
            PacketSend();
        }

        if (m_NetworkStream.DataAvailable)
        {
            // packet receiving 
            int readlen = m_NetworkStream.Read(m_RecvBuffer, m_Offset, (MAX_BUFFER - m_Offset));

            ProcessCommand(readlen);
        }
    }

    /// <summary>
    /// Poll(0, SelectRead) is true both when data is waiting and when the peer has closed. A
    /// one-byte Peek tells them apart: 0 bytes means a graceful close, and the peeked data stays
    /// queued for Read. If nothing is readable, the socket counts as connected.
    /// </summary>
    public bool IsConnected()
    {
        if (m_TCPClient == null)
        {
            return false;
        }

        if (m_TCPClient.Client.Poll(0, SelectMode.SelectRead))
        {
            try
            {
                byte[] buff = new byte[1];
                if (m_TCPClient.Client.Receive(buff, SocketFlags.Peek) == 0)
                {
                    buff = null;
                    return false;
                }
                buff = null;
               
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Polls for up to 1000 microseconds in the given mode and returns the opposite of the result.
    /// For SelectRead, a readable socket (data or a close) gives false.
    /// </summary>
    public bool ConnectCheck(SelectMode socket)
    {
        if (m_TCPClient == null)
            return false;

        bool result = m_TCPClient.Client.Poll(1000, socket);

        if (result == true)
        {
            return false;
        }

        return true;
    }

    public void Update()
    {
        ReadSocket();
    }

    /// <summary>
    /// Closes the client without going through Disconnect, so the counters, buffers and handshake
    /// flag keep their values.
    /// </summary>
    private void OnApplicationQuit()
    {
        if (m_TCPClient != null)
        {
            m_TCPClient.Close();
            m_bConnected = false;
        }
    }

    /// <summary>
    /// Adds len to m_Offset and parses from index 0. If the 2-byte size fits in the valid bytes,
    /// the packet is decrypted and dispatched, and any remainder is moved to the front. Example: 30
    /// bytes held with a first packet of 20 dispatches it and moves 10 bytes; if the next size is
    /// 15, those 10 bytes wait for more data.
    /// </summary>
    public void ProcessCommand(int len)
    {
        MemoryStream ms = new MemoryStream(m_RecvBuffer);
        BinaryReader rb = new BinaryReader(ms);

        m_Offset += len;

        // parsing packet
        while (m_Offset > 0)
        {
            ushort usPacketSize = rb.ReadUInt16();

            // Only logged; larger packets are still processed.
            if (usPacketSize > 700)
            {
                Debug.LogWarning("packetSize : " + usPacketSize);
            }

            if (m_Offset >= usPacketSize)
            {
                ushort uiPacketType = 0;
                byte[] packetDatas = PacketDecrpt(rb, usPacketSize, out uiPacketType);
                // A null result with size above 8 means a sequence or checksum failure, which
                // disconnects and stops parsing. Header-only packets reach the delegate with null
                // data.
                if (packetDatas == null && usPacketSize > usHeaderSize)
                {
                    Debug.LogError("PacketDecrpt Failed!! packetSize:" + usPacketSize);
                    Disconnect();
                    break;
                }

                // Handler exceptions are logged and swallowed, so the packets that follow in the
                // buffer are still parsed.
                try
                {
                    m_Interface.OnReceivePacket((PROTOCAL_TYPE)uiPacketType, packetDatas);
                }
                catch (System.NullReferenceException nullExcep)
                {
                    Debug.LogWarning(nullExcep.ToString());
                }
                catch (System.ArgumentNullException nullExcep)
                {
                    Debug.LogWarning(nullExcep.ToString());	
                }
                catch (System.Exception e)
                {
                    Debug.LogError(e.Message + " source:" + e.Source);
                }

                m_Offset -= usPacketSize;
                if (m_Offset > 0)
                {
                    // PacketDecrpt consumed exactly the header and payload, so the reader is at
                    // the start of the next packet.
                    byte[] datas = rb.ReadBytes((int)m_Offset);
                    System.Buffer.BlockCopy(datas, 0, m_RecvBuffer, 0, datas.Length);
                    ms.Seek(0, SeekOrigin.Begin);	// 데이터가 남아있다면 Stream 처음으로 돌리기..
                    m_Offset = datas.Length;
                }
                else
                {
                    ms.Seek(0, SeekOrigin.Begin);	// Stream 처음으로 돌리기..
                    m_Offset = 0;
                    break;
                }
            }
            else
            {
                // The packet is incomplete. The size bytes just read are un-read, and the partial
                // data, copied onto itself, stays at the front with m_Offset unchanged.
                ms.Seek(0, SeekOrigin.Begin);		// packet stream 처음으로돌리기
                byte[] datas = rb.ReadBytes((int)m_Offset);
                System.Buffer.BlockCopy(datas, 0, m_RecvBuffer, 0, datas.Length);
                m_Offset = datas.Length;
                break;
            }
        }
    }

    /// <summary>
    /// Runs 1..200: 199 → 200, then 200 → 1.
    /// </summary>
    public void IncSendCount()
    {
        if (m_SendCount < MAX_PACKET_SEQUENCE)
        {
            ++m_SendCount;
        }
        else
        {
            m_SendCount = 1;
        }
    }

    /// <summary>
    /// Same wrap as IncSendCount: 200 → 1.
    /// </summary>
    public void IncRecvCount()
    {
        if (m_RecvCount < MAX_PACKET_SEQUENCE)
        {
            ++m_RecvCount;
        }
        else
        {
            m_RecvCount = 1;
        }
    }

    /// <summary>
    /// Same steps as PacketEncrpt2, but it reads and writes m_SendBuffer; _NETCONNECT uses it on
    /// the packet it built in place.
    /// </summary>
    public void PacketEncrpt(byte btEncriptType, long lSize, out ushort uiCheckSum, out ushort uiSize, out byte btSequence)
    {
        MemoryStream ms = new MemoryStream(m_SendBuffer);
        BinaryReader reader = new BinaryReader(ms);
        ms.Seek(0, SeekOrigin.Begin);

        reader.ReadUInt16();
        reader.ReadUInt16();
        reader.ReadUInt16();
        reader.ReadUInt16();
        byte[] plainDatas = reader.ReadBytes((int)(lSize - usHeaderSize));
        byte[] cipherDatas = null;

        switch (btEncriptType)
        {
            case (byte)PACKET_ENCRYPT_TYPE.pET_AES:
                {
                    cipherDatas = m_Cipher.Encrypt(plainDatas);
                    System.Buffer.BlockCopy(cipherDatas, 0, m_SendBuffer, usHeaderSize, cipherDatas.Length);
                }
                break;
            case (byte)PACKET_ENCRYPT_TYPE.pET_XOR:
                {
                    cipherDatas = m_Cipher.DecryptXOR(plainDatas, (byte)(m_SendCount + 1));
                    System.Buffer.BlockCopy(cipherDatas, 0, m_SendBuffer, usHeaderSize, cipherDatas.Length);
                }
                break;
            default:
                {
                    cipherDatas = plainDatas;
                }
                break;
        }

        uiCheckSum = 0;
        for (int i = 0; i < cipherDatas.Length; i++)
        {
            uiCheckSum += cipherDatas[i];
        }

        uiSize = (ushort)(cipherDatas.Length + usHeaderSize);
        if (m_SendCount >= MAX_PACKET_SEQUENCE)
        {
            btSequence = 1;
        }
        else
        {
            btSequence = (byte)(m_SendCount + 1);
        }
    }

    /// <summary>
    /// Expects the reader just after the size field. The receive counter is advanced first, so the
    /// first packet after a connect must carry sequence 1. On a sequence mismatch the counter stays
    /// advanced and the payload is left unread. The checksum is summed over the still-encrypted
    /// payload, and XOR decryption uses m_RecvCount as its key.
    /// </summary>
    private byte[] PacketDecrpt(BinaryReader reader, ushort packetSize, out ushort usPacketType)
    {
        IncRecvCount();

        byte btEncryptType = reader.ReadByte();
        byte btSequence = reader.ReadByte();
        ushort usCheckSum = reader.ReadUInt16();
        usPacketType = reader.ReadUInt16();

        if (btSequence != m_RecvCount)
        {
            Debug.LogError("Network!! Packet sequence error!! btSequence:" + btSequence + ", m_RecvCount:" + m_RecvCount);
            return null;
        }

        // A header-only packet has no payload, so null is returned, but usPacketType is already
        // set.
        if (packetSize <= usHeaderSize)
        {
            return null;
        }

        byte[] cipherDatas = reader.ReadBytes(packetSize - usHeaderSize);

        ushort uiTempCheckSum = 0;
        for (int i = 0; i < cipherDatas.Length; i++)
            uiTempCheckSum += (ushort)cipherDatas[i];

        if (uiTempCheckSum != usCheckSum)
        {
            Debug.LogError("Network!! Packet Check sum error!! usCheckSum:" + uiTempCheckSum + ", packetCheckSum:" + usCheckSum);
            return null;
        }

        byte[] plainDatas = null;
        switch (btEncryptType)
        {
            case (byte)PACKET_ENCRYPT_TYPE.pET_AES:
                {
                    plainDatas = m_Cipher.Decrypt(cipherDatas);
                }
                break;
            case (byte)PACKET_ENCRYPT_TYPE.pET_XOR:
                {
                    plainDatas = m_Cipher.DecryptXOR(cipherDatas, (byte)m_RecvCount);
                }
                break;
            default:
                {
                    plainDatas = cipherDatas;
                }
                break;
        }

        return plainDatas;
    }

    /// <summary>
    /// Builds the handshake in m_SendBuffer: zero placeholders for the first six header bytes, the
    /// NET_CONNECT type, 16 GUID bytes, a device-type byte and the cipher key. It is sent
    /// unencrypted and straight to the socket, skipping the queue. The send counter is then
    /// advanced, so the first queued packet goes out with sequence 2.
    /// </summary>
    private void _NETCONNECT()
    {
        /*0		unsigned short 		PacketSize          사이즈
          2		byte 		        PacketEncriptType   PacketEncrypt Flag
          3		byte 		        Sequence		(0 ~ 200)
          4		unsigned short 		CheckSum		공백을 제외하고 나머지 영역의 Value 값 ( Encryption 을 수행한 값 )
          6		unsigned short	    PacketType		(0 ~ Max 까지) */

        if (m_Cipher != null)
        {
            m_Cipher = null;
        }
        // The key from this new cipher is what the handshake sends.
        m_Cipher = new AESCipher(null, null);

        byte[] u8Key = m_Cipher.GetKey();

        System.Guid guid = new System.Guid(strUUID);

        BinaryWriter writer = PacketStart();
        // Always 0, because PacketStart has just rewound the stream.
        long headerSeekPoint = writer.BaseStream.Position;

        ushort usDummy = 0;
        writer.Write(usDummy);
        writer.Write(usDummy);
        writer.Write(usDummy);
        writer.Write((ushort)PROTOCAL_TYPE.NET_CONNECT);
        writer.Write(guid.ToByteArray(), 0, guid.ToByteArray().Length);
        writer.Write((byte)eCP_DEVICE_TYPE.VAL_DEVICE_IOS);
        writer.Write(u8Key, 0, u8Key.Length);

        // Total packet length so far; PacketEncrpt receives it as lSize.
        long moveSeekPoint = writer.BaseStream.Position;

        ushort usHeaderChecksum = 0;
        ushort usBufferSize = 0;
        byte btSequence = 0;
        // With pET_NONE the payload is unchanged, so usBufferSize equals moveSeekPoint, and the
        // checksum covers only the bytes after the 8-byte header.
        PacketEncrpt((byte)PACKET_ENCRYPT_TYPE.pET_NONE, moveSeekPoint, out usHeaderChecksum, out usBufferSize, out btSequence);

        // encrypt finish
        // make header
        writer.Seek((int)headerSeekPoint, SeekOrigin.Begin);
        writer.Write(usBufferSize);
        writer.Write((byte)PACKET_ENCRYPT_TYPE.pET_NONE);
        writer.Write(btSequence);
        writer.Write(usHeaderChecksum);

        // PacketEndDirect sends bytes up to Position, so Position must sit at the packet's end
        // after the header rewrite.
        writer.BaseStream.Position = usBufferSize;
        writer.Flush();

        PacketEndDirect();
        IncSendCount();
    }

    /// <summary>
    /// While false, ReadSocket does not call PacketSend, and queued packets wait; Disconnect sets
    /// it back to false.
    /// </summary>
    public void SetConnectComplete(bool bConnectedComplete)
    {
        m_bConnectComplete = bConnectedComplete;
    }

    public bool IsConnectComplete() { return m_bConnectComplete; }

    /// <summary>
    /// Returns null until LoadConfig or ChangeServerInfo has run, and string.Empty if domain
    /// resolution failed.
    /// </summary>
    public string GetServerAddress()
    {
        if (m_ServerAddress == null)
        {
            return null;
        }

        return m_ServerAddress;
    }
}
