namespace AnimationOrTween
{
	/// <summary>
	/// Used as an EventDelegate parameter. Determines the direction of animation.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// -1 and 1 act as a sign; 0 means toggle.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
