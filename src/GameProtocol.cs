using System;

/// <summary>
/// Framing of the old game packets (Packet.cs): the size field counts the bytes after it, and the
/// header after it is the UInt32 command.
/// </summary>
public class GameProtocol
{
	public const int cfGMHEADER_SIZE = sizeof(UInt32);
}
