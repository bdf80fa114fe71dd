/// <summary>
/// Holds two player references, an on-base pitcher and a runner, which Init sets back to null.
/// </summary>
public class AISimulationRunner {

	public AISimulationPlayer m_OnBasePitcher;
	public AISimulationPlayer m_Runner;

	public void Init() {
		m_OnBasePitcher = null;
		m_Runner = null;
	}

}
