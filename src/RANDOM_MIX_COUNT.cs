/// <summary>
/// Material count of the random mix: at least MIN cards; a card is still added while the count is
/// at most MAX, so up to five show in the mix slots.
/// </summary>
public enum RANDOM_MIX_COUNT
{
	RANDOM_MIX_COUNT_MIN = 2,
	RANDOM_MIX_COUNT_MAX = 4,
}
