using UnityEngine;

/// <summary>
/// A centre skill that plays the state named by name.
/// </summary>
public class SkillCenterScript : SkillCenter {

	public string name;
}
