namespace AnimationOrTween
{
	/// <summary>
	/// Used as an EventDelegate parameter. Controls how tweens that are disabled get handled.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Explicit values keep serialized 0 and 1 meaning the same.
		/// </summary>
		DoNothing = 0,
		EnableThenPlay = 1,
	}
}
