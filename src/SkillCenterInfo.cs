/// <summary>
/// Centre skill cooldown of each hero, in seconds, by hero id.
/// </summary>
public class SkillCenterInfo {

	private float[] times = { 20f, 25f, 15f, 30f, 20f, 18f, 25f, 22f, 28f, 16f, 20f, 30f, 24f, 18f, 26f, 20f, 15f, 22f, 28f, 25f, 20f, 30f };

	public float GetTime(int id) {
		return times[id];
	}
}
