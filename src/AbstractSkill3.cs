using UnityEngine;

/// <summary>
/// A skill for the skill-2 button.
/// </summary>
public abstract class AbstractSkill3 : AbstractSkill1 {
}
