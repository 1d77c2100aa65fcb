/// <summary>
/// Skill 2 cooldown of each hero, in seconds, by hero id.
/// </summary>
public class Skill2Info {

	private float[] times = { 4f, 5f, 3f, 6f, 4.5f, 8f, 5f, 3.5f, 7f, 4f, 6f, 5f, 3f, 7.5f, 4f, 5.5f, 6f, 4f, 8f, 5f, 3.5f, 6f };

	public float GetTime(int id) {
		return times[id];
	}
}
