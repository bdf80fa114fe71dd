/// <summary>
/// Record types for a card: a card UID and a result byte, with the pitcher variant adding a stamina
/// byte.
/// </summary>
public class CardGameRecordBatter
{
	public int nCardUID;														//CardUID
	public  byte btResultValue;
}

public class CardGameRecordPitcher : CardGameRecordBatter
{
	public byte btStamina;
}
