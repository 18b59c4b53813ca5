/// <summary>
/// Adds nothing to ButtonAnims; the scenes attach it through Anim as its own type.
/// </summary>
public class Tweens : ButtonAnims { }
