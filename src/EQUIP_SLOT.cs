/// <summary>
/// Equip slot byte of a team item: the home and away uniforms take slots 1 and 2, the four item
/// slots follow.
/// </summary>
public enum EQUIP_SLOT
{
	ITEM1 = 3,
	ITEM2,
	ITEM3,
	ITEM4,
}
