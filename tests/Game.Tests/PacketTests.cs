using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;
using Xunit;

// Packets (GameNetworkManager, PacketWriter, PacketReader): the client's own network manager talks
// to a socket this test holds, which checks the framing it sends and sends it framed packets back.
[Collection("engine")]
public class PacketTests
{
	const byte AES = 13, NONE = 14, XOR = 25;

	// The game's side: what the network manager hands on.
	class Receiver : INetworkExtend
	{
		public List<KeyValuePair<PROTOCAL_TYPE, byte[]>> Packets = new List<KeyValuePair<PROTOCAL_TYPE, byte[]>>();
		public void OnReceivePacket(PROTOCAL_TYPE pType, byte[] pPacket) { Packets.Add(new KeyValuePair<PROTOCAL_TYPE, byte[]>(pType, pPacket)); }
		public void OnConnect() { }
		public void OnDisconnect() { }
		public void OnSend() { }
		public void OnReDisconnect() { }
	}

	// The client's own network manager, connected to a Peer.
	class Link : IDisposable
	{
		public GameNetworkManager Client = new GameNetworkManager();
		public Receiver Receiver = new Receiver();
		public PacketWriter Write = new PacketWriter();
		public Peer Peer;

		public Link()
		{
			Run.Start();
			Peer = new Peer();
			Client.SetNetDelegate(Receiver);
			Write.SetNetworkManager(Client);
			Assert.True(Client.Initialize());
			Peer.Connect(Client);
		}

		// Runs the client's frame update until it has handed on count packets or dropped the link.
		public void Pump(int count)
		{
			for (int i = 0; i < 400 && Receiver.Packets.Count < count && Client.isConnected(); i++)
			{
				Client.Update();
				Thread.Sleep(5);
			}
		}

		public void Dispose()
		{
			Client.Disconnect();
			Peer.Dispose();
		}
	}

	static byte[] Xor(byte[] data, byte key)
	{
		byte[] result = new byte[data.Length];
		for (int i = 0; i < data.Length; i++)
			result[i] = (byte)(data[i] ^ key);
		return result;
	}

	static ushort Sum(byte[] data)
	{
		ushort sum = 0;
		foreach (byte b in data)
			sum += b;
		return sum;
	}

	[Fact]
	public void RequestAndReplyKeepTheirFields()
	{
		using (Link link = new Link())
		{
			byte enc, seq;
			ushort checkSum;
			PROTOCAL_TYPE type;
			// key agreement: plain, sequence 1, protocol GUID, device byte, a 16-byte AES key
			byte[] agreement = link.Peer.ReadPacket(out enc, out seq, out checkSum, out type);
			Assert.Equal(new object[] { NONE, (byte)1, Sum(agreement), PROTOCAL_TYPE.NET_CONNECT, 33 },
				new object[] { enc, seq, checkSum, type, agreement.Length });
			byte[] key = new byte[16];
			Buffer.BlockCopy(agreement, 17, key, 0, 16);

			Guid loginKey = Guid.NewGuid();
			link.Write.SerializeStart(PROTOCAL_TYPE.R_GAMEACCOUNT_LOGIN);
			link.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
			link.Write.Serialize("Login name");
			link.Write.Serialize(loginKey);
			link.Write.SerializeEnd();
			link.Client.SetConnectComplete(true);
			link.Client.Update();

			// AES-CBC with the agreed key (also the IV), sequence 2, checksum of the cipher bytes
			byte[] cipher = link.Peer.ReadPacket(out enc, out seq, out checkSum, out type);
			Assert.Equal(new object[] { AES, (byte)2, Sum(cipher), PROTOCAL_TYPE.R_GAMEACCOUNT_LOGIN },
				new object[] { enc, seq, checkSum, type });
			Aes aes = Aes.Create();
			aes.Key = key;
			PacketReader read = new PacketReader();
			read.DeSerializeStart(aes.DecryptCbc(cipher, key, PaddingMode.PKCS7));
			Assert.Equal("Login name", read.ReadString());
			Assert.Equal(loginKey, read.ReadGuid());

			// a reply XORed with its sequence number reaches the game's reader unchanged
			MemoryStream body = new MemoryStream();
			BinaryWriter w = new BinaryWriter(body);
			w.Write((byte)0);
			w.Write(123456);
			w.Write((ushort)(4 * 2));
			w.Write(System.Text.Encoding.Unicode.GetBytes("Team"));
			link.Peer.SendPacket(PROTOCAL_TYPE.A_GAMEACCOUNT_LOGIN, XOR, 1, Xor(body.ToArray(), 1));
			link.Pump(1);
			Assert.Single(link.Receiver.Packets);
			Assert.Equal(PROTOCAL_TYPE.A_GAMEACCOUNT_LOGIN, link.Receiver.Packets[0].Key);
			read.DeSerializeStart(link.Receiver.Packets[0].Value);
			Assert.Equal(0, read.ReadByte());
			Assert.Equal(123456, read.ReadInt32());
			Assert.Equal("Team", read.ReadString());
		}
	}

	// A packet whose checksum or sequence number is wrong is not handed on, and the link is dropped.
	[Theory]
	[InlineData(1, 1)]
	[InlineData(0, 2)]
	public void BadPacketDropsTheConnection(int checkSumError, byte seq)
	{
		using (Link link = new Link())
		{
			link.Peer.SendPacket(PROTOCAL_TYPE.A_GAME_BASEINFO, NONE, seq, new byte[] { 1, 2, 3 }, checkSumError);
			link.Pump(1);
			Assert.Empty(link.Receiver.Packets);
			Assert.False(link.Client.isConnected());
		}
	}

	// Sequence numbers run 1..200 and then start again at 1, both ways.
	[Fact]
	public void SequenceWrapsAfter200()
	{
		using (Link link = new Link())
		{
			byte enc, seq;
			ushort checkSum;
			PROTOCAL_TYPE type;
			link.Peer.ReadPacket(out enc, out seq, out checkSum, out type);
			link.Client.SetConnectComplete(true);
			List<byte> sent = new List<byte>();
			for (int i = 0; i < 200; i++)
			{
				link.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
				link.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_NONE);
				link.Write.Serialize((byte)i);
				link.Write.SerializeEnd();
				link.Client.Update();
				link.Peer.ReadPacket(out enc, out seq, out checkSum, out type);
				sent.Add(seq);
			}
			Assert.Equal(200, sent[198]);
			Assert.Equal(1, sent[199]);

			for (int i = 1; i <= 201; i++)
				link.Peer.SendPacket(PROTOCAL_TYPE.N_GAME_PLAYINFO, NONE, (byte)(i > 200 ? i - 200 : i), new byte[] { (byte)i });
			link.Pump(201);
			Assert.Equal(201, link.Receiver.Packets.Count);
			Assert.Equal((byte)201, link.Receiver.Packets[200].Value[0]);
		}
	}
}

// The server's end of a client connection, held by a test: reads the packets the client sends and
// sends it framed packets.
public class Peer : IDisposable
{
	public NetworkStream Stream;
	TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);

	// Connects client here (as its ServerData would name this end).
	public void Connect(GameNetworkManager client)
	{
		m_Listener.Start();
		client.LoadConfig("0,127.0.0.1," + ((IPEndPoint)m_Listener.LocalEndpoint).Port);
		Assert.True(client.ConnectWithCallBack(5000));
		Stream = m_Listener.AcceptTcpClient().GetStream();
		Stream.ReadTimeout = 5000;
	}

	public byte[] ReadExact(int count)
	{
		byte[] data = new byte[count];
		for (int got = 0; got < count; )
		{
			int n = Stream.Read(data, got, count - got);
			if (n <= 0)
				return null;
			got += n;
		}
		return data;
	}

	// One packet as sent: header fields and the payload as it is on the wire.
	public byte[] ReadPacket(out byte enc, out byte seq, out ushort checkSum, out PROTOCAL_TYPE type)
	{
		byte[] header = ReadExact(8);
		enc = header[2];
		seq = header[3];
		checkSum = BitConverter.ToUInt16(header, 4);
		type = (PROTOCAL_TYPE)BitConverter.ToUInt16(header, 6);
		return ReadExact(BitConverter.ToUInt16(header, 0) - 8);
	}

	public void SendPacket(PROTOCAL_TYPE type, byte enc, byte seq, byte[] body, int checkSumError = 0)
	{
		ushort sum = (ushort)checkSumError;
		foreach (byte b in body)
			sum += b;
		MemoryStream ms = new MemoryStream();
		BinaryWriter w = new BinaryWriter(ms);
		w.Write((ushort)(body.Length + 8));
		w.Write(enc);
		w.Write(seq);
		w.Write(sum);
		w.Write((ushort)type);
		w.Write(body);
		Stream.Write(ms.ToArray(), 0, (int)ms.Length);
	}

	public void Dispose()
	{
		m_Listener.Stop();
	}
}
