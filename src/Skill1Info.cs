/// <summary>
/// Skill 1 cooldown of each hero, in seconds, by hero id.
/// </summary>
public class Skill1Info {

	private float[] times = { 1.5f, 2f, 1.5f, 2.5f, 2f, 1f, 3f, 2f, 1.5f, 2.5f, 2f, 3f, 1.5f, 2f, 2.5f, 1f, 2f, 3f, 1.5f, 2f, 2.5f, 2f };

	public float GetTime(int id) {
		return times[id];
	}
}
