namespace AnimationOrTween
{
	/// <summary>
	/// Used as an EventDelegate parameter. Controls how tweens that are disabled get handled.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Values follow Direction's sign: -1 reverse, 1 forward, 0 never.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
