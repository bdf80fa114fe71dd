// Stand-in for the game server: one client connection and the client's framing.
// Header (8 bytes): u16 size (header included), u8 encryption (13 AES-128-CBC with the session key,
// 25 XOR with the sequence number, other values plain), u8 sequence 1..200, u16 checksum (byte sum
// of the payload as sent), u16 PROTOCAL_TYPE. The first packet of a connection is the client's key
// agreement (plain: 16-byte protocol GUID, device byte, 16-byte AES key, which is also the IV); it
// is answered with NETCONNECT_RESULT.
using System;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;

class Session
{
	public const byte ENC_AES = 13;
	public const byte ENC_NONE = 14;
	public const byte ENC_XOR = 25;
	const int MAX_PACKET_SEQUENCE = 200;

	TcpClient m_Client;
	NetworkStream m_Stream;
	Aes m_Aes;
	int m_ClientSendCount;
	int m_ServerSendCount;

	public Account Account;
	public byte RequestEncrypt = ENC_AES;

	public Session(TcpClient client)
	{
		m_Client = client;
	}

	public void Run()
	{
		m_Client.NoDelay = true;
		m_Stream = m_Client.GetStream();
		Program.Log("connect " + m_Client.Client.RemoteEndPoint);
		try
		{
			while (true)
			{
				byte[] size = ReadExact(2);
				if (size == null)
					break;
				int packetSize = BitConverter.ToUInt16(size, 0);
				if (packetSize < 8)
				{
					Program.Log("bad packet size " + packetSize);
					break;
				}
				byte[] rest = ReadExact(packetSize - 2);
				if (rest == null)
					break;
				OnPacket(rest);
			}
		}
		catch (IOException)
		{
		}
		catch (ObjectDisposedException)
		{
		}
		finally
		{
			Program.Log("disconnect" + (Account != null ? " game index " + Account.GameIndex : ""));
			lock (Store.Lock)
			{
				if (Account != null && Account.Session == this)
					Account.Session = null;
			}
			m_Client.Close();
		}
	}

	/// <summary>False once the client has closed the connection.</summary>
	public bool Alive()
	{
		try
		{
			return !(m_Client.Client.Poll(0, SelectMode.SelectRead) && m_Client.Client.Available == 0);
		}
		catch (ObjectDisposedException)
		{
			return false;
		}
	}

	byte[] ReadExact(int count)
	{
		byte[] data = new byte[count];
		int got = 0;
		while (got < count)
		{
			int n = m_Stream.Read(data, got, count - got);
			if (n <= 0)
				return null;
			got += n;
		}
		return data;
	}

	void OnPacket(byte[] rest)
	{
		byte enc = rest[0];
		byte seq = rest[1];
		ushort checkSum = BitConverter.ToUInt16(rest, 2);
		ushort type = BitConverter.ToUInt16(rest, 4);
		byte[] body = new byte[rest.Length - 6];
		Buffer.BlockCopy(rest, 6, body, 0, body.Length);

		ushort sum = 0;
		for (int i = 0; i < body.Length; i++)
			sum += body[i];
		if (sum != checkSum)
			Program.Log("checksum error " + sum + " != " + checkSum);

		int expected = m_ClientSendCount >= MAX_PACKET_SEQUENCE ? 1 : m_ClientSendCount + 1;
		if (seq != expected)
			Program.Log("sequence error " + seq + " != " + expected);
		byte xorKey = (byte)(m_ClientSendCount + 1);
		m_ClientSendCount = m_ClientSendCount < MAX_PACKET_SEQUENCE ? m_ClientSendCount + 1 : 1;

		if (m_Aes == null)
		{
			// key agreement: protocol GUID, device type, AES key
			Guid protocol = new Guid(Sub(body, 0, 16));
			byte device = body[16];
			m_Aes = Aes.Create();
			m_Aes.Key = Sub(body, 17, 16);
			m_Aes.IV = m_Aes.Key;
			Program.Log("recv key agreement (type " + type + ", protocol " + protocol + ", device " + device + ")");
			Send(PROTOCAL_TYPE.NETCONNECT_RESULT, ENC_NONE, new byte[] { 0 });
			return;
		}

		byte[] plain;
		switch (enc)
		{
			case ENC_AES: plain = m_Aes.DecryptCbc(body, m_Aes.IV, PaddingMode.PKCS7); break;
			case ENC_XOR: plain = Xor(body, xorKey); break;
			default: plain = body; break;
		}

		RequestEncrypt = enc;
		PacketReader reader = new PacketReader();
		reader.DeSerializeStart(plain);
		Program.Log("recv " + (PROTOCAL_TYPE)type + " (" + plain.Length + " bytes, enc " + enc + ")");
		lock (Store.Lock)
		{
			try
			{
				Handlers.Handle(this, (PROTOCAL_TYPE)type, reader, plain);
			}
			catch (EndOfStreamException)
			{
				Program.Log("  request shorter than " + (PROTOCAL_TYPE)type + " needs; not answered");
			}
			catch (Exception e) when (!(e is IOException))
			{
				Program.Log("  error answering " + (PROTOCAL_TYPE)type + ": " + e);
			}
		}
	}

	/// <summary>Sends one packet, encrypted the way the request being answered was.</summary>
	public void Send(PROTOCAL_TYPE type, Reply reply)
	{
		Send(type, ReplyEncrypt(), reply.ToArray());
	}

	public byte ReplyEncrypt()
	{
		return RequestEncrypt == ENC_AES || RequestEncrypt == ENC_XOR ? RequestEncrypt : ENC_NONE;
	}

	public void Send(PROTOCAL_TYPE type, byte enc, byte[] payload)
	{
		m_ServerSendCount = m_ServerSendCount < MAX_PACKET_SEQUENCE ? m_ServerSendCount + 1 : 1;
		byte seq = (byte)m_ServerSendCount;

		byte[] cipher;
		switch (enc)
		{
			case ENC_AES: cipher = m_Aes.EncryptCbc(payload, m_Aes.IV, PaddingMode.PKCS7); break;
			case ENC_XOR: cipher = Xor(payload, seq); break;
			default: cipher = payload; break;
		}

		ushort sum = 0;
		for (int i = 0; i < cipher.Length; i++)
			sum += cipher[i];

		MemoryStream ms = new MemoryStream();
		BinaryWriter w = new BinaryWriter(ms);
		w.Write((ushort)(cipher.Length + 8));
		w.Write(enc);
		w.Write(seq);
		w.Write(sum);
		w.Write((ushort)type);
		w.Write(cipher);
		byte[] packet = ms.ToArray();
		m_Stream.Write(packet, 0, packet.Length);
		Program.Log("send " + type + " (" + payload.Length + " bytes)");
	}

	static byte[] Xor(byte[] data, byte key)
	{
		byte[] result = new byte[data.Length];
		for (int i = 0; i < data.Length; i++)
			result[i] = (byte)(data[i] ^ key);
		return result;
	}

	static byte[] Sub(byte[] data, int offset, int count)
	{
		byte[] result = new byte[count];
		Buffer.BlockCopy(data, offset, result, 0, count);
		return result;
	}
}

/// <summary>Builds a reply payload in the client's field encoding (PacketReader).</summary>
class Reply
{
	MemoryStream m_Stream = new MemoryStream();
	BinaryWriter m_Writer;

	public Reply()
	{
		m_Writer = new BinaryWriter(m_Stream);
	}

	public Reply Byte(int v) { m_Writer.Write((byte)v); return this; }
	public Reply Int16(int v) { m_Writer.Write((short)v); return this; }
	public Reply UInt16(int v) { m_Writer.Write((ushort)v); return this; }
	public Reply Int32(int v) { m_Writer.Write(v); return this; }
	public Reply UInt32(uint v) { m_Writer.Write(v); return this; }
	public Reply Float(float v) { m_Writer.Write(v); return this; }
	public Reply Double(double v) { m_Writer.Write(v); return this; }
	public Reply Guid(Guid v) { m_Writer.Write(v.ToByteArray()); return this; }

	/// <summary>u16 byte count, then UTF-16LE.</summary>
	public Reply String(string v)
	{
		byte[] data = System.Text.Encoding.Unicode.GetBytes(v ?? string.Empty);
		m_Writer.Write((ushort)data.Length);
		m_Writer.Write(data);
		return this;
	}

	public byte[] ToArray()
	{
		m_Writer.Flush();
		return m_Stream.ToArray();
	}
}
