namespace AnimationOrTween
{
	/// <summary>
	/// A set of available options that tween groups can use to decide which tweens to play.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// Implicit values run 0 to 13 in this order; inserting a member shifts later ones.
		/// </summary>
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}
}
