using System;
using System.IO;
using System.Security.Cryptography;
using UnityEngine;
using Xunit;

// Missions (MissionManager): records counted locally and saved; a mission they fulfil is reported
// to the server (R_MISSION_COMPLETE) and its answer applied.
[Collection("engine")]
public class MissionManagerTests
{
	[Fact]
	public void FulfilledMissionIsReportedAndItsRecordSaved()
	{
		Run.StartServer();
		StringWriter output = Run.Start();
		Run.CreateTeam(output);
		s_LevelManager levelManager = Run.Level;
		MissionManager missions = levelManager.m_MissionManager;
		int points = levelManager.m_GameDataStorage.m_PersonalInfo.m_nPoint;

		// single mission 2000001: more than one hit in a play
		missions.AddMissionRecord(MISSION_RECORD_TYPE.B_HIT1);
		missions.AddMissionRecord(MISSION_RECORD_TYPE.B_HIT1);
		Assert.Equal(MISSION_STATE.COMPLETE, missions.GetProgressMissionInfo(2000001).State);
		Run.Commands(output, "frames 60");

		// answered: the reward (100 gold, reward 46000001) is paid once, and the single mission starts
		// over from a fresh play count
		Assert.Equal(MISSION_STATE.ACCEPT, missions.GetProgressMissionInfo(2000001).State);
		Assert.Equal(0, missions.GetMissionRecordData().GetSingleRecord(MISSION_RECORD_TYPE.B_HIT1));
		Assert.Equal(points + 100, levelManager.m_GameDataStorage.m_PersonalInfo.m_nPoint);
		MissionRecord saved;
		Assert.True(levelManager.m_GameDataStorage.ReadMyMissionRecordData(out saved));
		Assert.Equal(2, saved.GetCollectRecord(MISSION_RECORD_TYPE.B_HIT1));
	}

	// The mission a request reports (R_MISSION_COMPLETE: mission type byte, mission UID).
	static int Request(Peer peer, byte[] key)
	{
		byte enc, seq;
		ushort checkSum;
		PROTOCAL_TYPE type;
		byte[] cipher = peer.ReadPacket(out enc, out seq, out checkSum, out type);
		Assert.Equal(PROTOCAL_TYPE.R_MISSION_COMPLETE, type);
		Aes aes = Aes.Create();
		aes.Key = key;
		PacketReader read = new PacketReader();
		read.DeSerializeStart(aes.DecryptCbc(cipher, key, PaddingMode.PKCS7));
		read.ReadByte();
		return read.ReadInt32();
	}

	// Two missions fulfilled at once are reported one after the other: the second request waits
	// for the answer to the first.
	[Fact]
	public void OneMissionRequestIsInFlightAtATime()
	{
		Run.StartServer();
		StringWriter output = Run.Start();
		Run.CreateTeam(output);
		s_LevelManager levelManager = Run.Level;
		MissionManager missions = levelManager.m_MissionManager;
		// the mission manager's requests go to this test's end of a connection, not to the server
		s_NetManager net = new GameObject("MissionNet").AddComponent<s_NetManager>();
		Run.Commands(output, "frames 1");
		using (Peer peer = new Peer())
		{
			peer.Connect(net.m_NetworkManager);
			byte enc, seq;
			ushort checkSum;
			PROTOCAL_TYPE type;
			byte[] key = new byte[16];
			Buffer.BlockCopy(peer.ReadPacket(out enc, out seq, out checkSum, out type), 17, key, 0, 16);
			net.m_NetworkManager.SetConnectComplete(true);
			net.SetDataManager(levelManager);

			// single missions 2000001 (more than one hit in a play) and 2000002 (a home run)
			missions.AddMissionRecord(MISSION_RECORD_TYPE.B_HIT1);
			missions.AddMissionRecord(MISSION_RECORD_TYPE.B_HIT1);
			missions.AddMissionRecord(MISSION_RECORD_TYPE.B_HOMERUN);
			Run.Commands(output, "frames 30");
			Assert.Equal(2000001, Request(peer, key));
			Assert.False(peer.Stream.DataAvailable);

			// answered (result 0, the mission, no points, no emblems): the next one goes out
			MemoryStream body = new MemoryStream();
			BinaryWriter w = new BinaryWriter(body);
			w.Write((byte)0);
			w.Write(2000001);
			w.Write(0);
			w.Write((byte)0);
			w.Write((byte)0);
			peer.SendPacket(PROTOCAL_TYPE.A_MISSION_COMPLETE, (byte)PACKET_ENCRYPT_TYPE.pET_NONE, 1, body.ToArray());
			Run.Commands(output, "frames 30");
			Assert.Equal(2000002, Request(peer, key));
			net.Disconnect();
		}
	}

	// The emblem counts are saved with the other records and read back by the next start.
	[Fact]
	public void EmblemCountIsKeptOverARestart()
	{
		Run.StartServer();
		StringWriter output = Run.Start();
		Run.CreateTeam(output);
		Run.Level.m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.B_HIT1);

		output = SaveTests.Restart();
		Run.Commands(output, "frames 450");
		Assert.Equal(1, Run.Level.m_MissionManager.GetMissionRecordData().GetEmblemSingleRecord(MISSION_RECORD_TYPE.B_HIT1));
	}
}
