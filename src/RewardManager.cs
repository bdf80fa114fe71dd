/// <summary>
/// Empty holder class with only a no-argument constructor.
/// </summary>
public class RewardManager
{
	public RewardManager()
	{
	}
}
