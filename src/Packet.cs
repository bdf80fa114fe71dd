/*
 * Builds outgoing game-protocol packets, one method per command, each written into the
 * BinaryWriter returned by the network manager's PacketStart and closed with PacketEnd. Each
 * packet begins with a UInt16 size followed by a UInt32 command code from PACKET_TYPE, then the
 * fixed payload for that command. Most methods compute the size from GameProtocol.cfGMHEADER_SIZE
 * plus the payload's byte count, while the version and login requests write a literal.
 * SetNetworkManager must be called before any Send method, and each Send completes its
 * PacketStart/PacketEnd pair before returning.
 */
using System;
using System.IO;
using UnityEngine;

public class Packet
{
    /// <summary>
    /// Owns the buffer and sending; it stays null until SetNetworkManager, and any Send before then
    /// dereferences null.
    /// </summary>
    GameNetworkManager m_NetManager;

    public Packet()
    {
    }

    public void SetNetworkManager(GameNetworkManager networkManager)
    {
        m_NetManager = networkManager;
    }

    //< 클라 버전확인 요청[CMD_REQUEST_CHECK_VERSION]
    public void Send_REQUEST_CHECK_VERSION()
    {
        // The values after the command code are written as literal constants in a fixed order: one
        // UInt16 zero, one UInt16 two, then five single bytes.
        BinaryWriter pPacket = m_NetManager.PacketStart();

        // Size field comes first, ahead of the command code, in every packet built here.
        pPacket.Write((UInt16)13);
        pPacket.Write((UInt32)PACKET_TYPE.CMD_REQUEST_CHECK_VERSION);
        pPacket.Write((UInt16)0);
        pPacket.Write((UInt16)2);
        pPacket.Write((Byte)1);
        pPacket.Write((Byte)3);
        pPacket.Write((Byte)5);
        pPacket.Write((Byte)7);
        pPacket.Write((Byte)9);
        pPacket.Flush();

        // Finish
        m_NetManager.PacketEnd();
    }

    //< 로그인 요청 [CMD_REQUEST_LOGIN]
    public void Send_REQUEST_LOGIN(string ID, string PW)
    {
        BinaryWriter pPacket = m_NetManager.PacketStart();
        int i;

        pPacket.Write((UInt16)44);
        pPacket.Write((UInt32)PACKET_TYPE.CMD_REQUEST_LOGIN);

        // ID and password each fill exactly 20 bytes: characters are cast to one byte each
        // (dropping any high byte), input past 20 characters is cut off, and the rest is
        // zero-padded. For example, "abc" writes 3 bytes followed by 17 zeros.
        for (i = 0; i < ID.Length && i < 20; i++)
        {
            pPacket.Write((Byte)ID[i]);
        }
        // Continues from where the copy loop stopped, since i is shared, so padding begins right
        // after the last copied character.
        for (; i < 20; i++)
        {
            pPacket.Write((Byte)0);
        }
        // i is reset to 0 so the password gets its own 20-byte field directly after the ID.
        for (i = 0; i < PW.Length && i < 20; i++)
        {
            pPacket.Write((Byte)PW[i]);
        }
        for (; i < 20; i++)
        {
            pPacket.Write((Byte)0);
        }
        pPacket.Flush();

        // Finish
        m_NetManager.PacketEnd();
    }

    //< 운영진 역할 결정 정보 [CMD_ANSWER_MYROLE]
    public void Send_ANSWER_MYROLE(Byte eGameRole)
    {
        BinaryWriter pPacket = m_NetManager.PacketStart();

        // Header plus one byte for the role value.
        pPacket.Write((UInt16)(GameProtocol.cfGMHEADER_SIZE + sizeof(Byte)));
        pPacket.Write((UInt32)PACKET_TYPE.CMD_ANSWER_MYROLE);
        pPacket.Write((Byte)eGameRole);

        pPacket.Flush();

        // Finish
        m_NetManager.PacketEnd();
    }

    //< 준비 (게임운영용) [CMD_READY]
    public void Send_READY()
    {
        Debug.LogWarning(" Send CMD_READY...");
        BinaryWriter pPacket = m_NetManager.PacketStart();

        pPacket.Write((UInt16)(GameProtocol.cfGMHEADER_SIZE));
        pPacket.Write((UInt32)PACKET_TYPE.CMD_READY);

        pPacket.Flush();

        // Finish
        m_NetManager.PacketEnd();
    }
    
    //< 로딩완료 (게임운영용) [CMD_LOADING_COMPLETE]
    public void Send_LOADING_COMPLETE()
    {
        Debug.LogWarning(" Send CMD_LOADING_COMPLETE...");
        BinaryWriter pPacket = m_NetManager.PacketStart();

        pPacket.Write((UInt16)(GameProtocol.cfGMHEADER_SIZE));
        pPacket.Write((UInt32)PACKET_TYPE.CMD_LOADING_COMPLETE);
        
        pPacket.Flush();

        // Finish
        m_NetManager.PacketEnd();
    }

    //< 턴결과 전송 (게임운영용) [CMD_TURN_RESULT]
    public void Send_TURN_RESULT(int hitMeters, byte playerCount, byte playerOutCount, 
                                byte playerHitCount, byte playerThrowCount, 
                                byte strikeCount, byte ballCount)
    {
        Debug.LogWarning(" Send CMD_TURN_RESULT...");
        BinaryWriter pPacket = m_NetManager.PacketStart();
        
        // Payload is one Int32 followed by six single bytes, matching the writes below in that
        // order.
        pPacket.Write((UInt16)(GameProtocol.cfGMHEADER_SIZE+sizeof(Int32)+(sizeof(Byte)*6)));
        pPacket.Write((UInt32)PACKET_TYPE.CMD_TURN_RESULT);
        
        pPacket.Write((Int32)hitMeters);
        pPacket.Write((Byte)playerCount);
        pPacket.Write((Byte)playerOutCount);
        pPacket.Write((Byte)playerHitCount);
        pPacket.Write((Byte)playerThrowCount);
        pPacket.Write((Byte)strikeCount);
        pPacket.Write((Byte)ballCount);
        pPacket.Flush();

        // Finish
        m_NetManager.PacketEnd();
    }

    //< 턴 끝 (게임운영용) [CMD_TURN_COMPLETE]
    public void Send_TURN_COMPLETE()
    {
        Debug.LogWarning(" Send CMD_TURN_COMPLETE...");
        BinaryWriter pPacket = m_NetManager.PacketStart();

        pPacket.Write((UInt16)(GameProtocol.cfGMHEADER_SIZE));
        pPacket.Write((UInt32)PACKET_TYPE.CMD_TURN_COMPLETE);

        pPacket.Flush();

        // Finish
        m_NetManager.PacketEnd();
    }

    //< 안친 스윙 (타격장외운영용) [CMD_NOTHING]
    public void Send_NOTHING()
    {
        Debug.LogWarning(" Send CMD_NOTHING...");
        BinaryWriter pPacket = m_NetManager.PacketStart();

        pPacket.Write((UInt16)(GameProtocol.cfGMHEADER_SIZE));
        pPacket.Write((UInt32)PACKET_TYPE.CMD_NOTHING);

        pPacket.Flush();

        // Finish
        m_NetManager.PacketEnd();
    }

    //< 타격제어명령 (타격운영용) [CMD_HIT]
    public void Send_HIT(Vector3 HitPos, float fLHValue, float fLRValue, float fHitForce)
    {
        Debug.LogWarning(" Send CMD_HIT...");
        BinaryWriter pPacket = m_NetManager.PacketStart();

        // Payload is six floats: position x, y, z, then the two angles and the force.
        pPacket.Write((UInt16)(GameProtocol.cfGMHEADER_SIZE+(sizeof(float)*6)));
        pPacket.Write((UInt32)PACKET_TYPE.CMD_HIT);
        
        pPacket.Write((float)HitPos.x);
        pPacket.Write((float)HitPos.y);
        pPacket.Write((float)HitPos.z);
        pPacket.Write((float)fLHValue);
        pPacket.Write((float)fLRValue);
        pPacket.Write((float)fHitForce);
        pPacket.Flush();

        // Finish
        m_NetManager.PacketEnd();
    }

    //< 타격준비완료 (타격운영용) [CMD_READY_GAME]
    public void Send_READY_GAME()
    {
        Debug.LogWarning(" Send CMD_READY_GAME...");
        BinaryWriter pPacket = m_NetManager.PacketStart();

        pPacket.Write((UInt16)(GameProtocol.cfGMHEADER_SIZE));
        pPacket.Write((UInt32)PACKET_TYPE.CMD_READY_GAME);

        pPacket.Flush();

        // Finish
        m_NetManager.PacketEnd();
    }
    
    //< 스윙 성공 (투구장외, 타격장외운영용) [CMD_SWING]
    public void Send_SWING()
    {
        Debug.LogWarning(" Send CMD_SWING...");
        BinaryWriter pPacket = m_NetManager.PacketStart();

        pPacket.Write((UInt16)(GameProtocol.cfGMHEADER_SIZE));
        pPacket.Write((UInt32)PACKET_TYPE.CMD_SWING);

        pPacket.Flush();

        // Finish
        m_NetManager.PacketEnd();
    }

    //< 공던지기 성공 (투구운영용) [CMD_THROW_BALL]
    public void Send_THROW_BALL(Vector3 THPos, int ballType, float ballSpeed,
                                float throwForce, float ballQualityForce, float pitchScaleValue)
    {
        Debug.LogWarning(" Send CMD_THROW_BALL...");
        BinaryWriter pPacket = m_NetManager.PacketStart();

        // Counted as seven 4-byte values: the Int32 ball type occupies the same width as a float.
        pPacket.Write((UInt16)(GameProtocol.cfGMHEADER_SIZE+(sizeof(float)*7)));
        pPacket.Write((UInt32)PACKET_TYPE.CMD_THROW_BALL);
        // Only x and y of the position are sent; z is not written.
        pPacket.Write((float)THPos.x);
        pPacket.Write((float)THPos.y);
        pPacket.Write((Int32)ballType);
        pPacket.Write((float)ballSpeed);
        pPacket.Write((float)throwForce);
        pPacket.Write((float)ballQualityForce);
        pPacket.Write((float)pitchScaleValue);
        
        pPacket.Flush();

        // Finish
        m_NetManager.PacketEnd();
    }
    
    //< 팀선택 요청 [CMD_REQUEST_SELECT_TEAM]
    public void Send_REQUEST_SELECT_TEAM(Byte TeamNo)
    {
        Debug.LogWarning(" Send CMD_REQUEST_SELECT_TEAM... : "+TeamNo);
        BinaryWriter pPacket = m_NetManager.PacketStart();

        // Header plus one byte for the team number.
        pPacket.Write((UInt16)(GameProtocol.cfGMHEADER_SIZE+sizeof(Byte)));
        pPacket.Write((UInt32)PACKET_TYPE.CMD_REQUEST_SELECT_TEAM);
        pPacket.Write((Byte)TeamNo);
       
        pPacket.Flush();

        // Finish
        m_NetManager.PacketEnd();
    }
    
}
