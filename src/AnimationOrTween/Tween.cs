using AnimationOrTween;
namespace AnimationOrTween{
	//------------------------------------------------------------------------

	public enum Trigger
	{
		/// <summary>
		/// OnClick should be linked to: void OnClick() { }
		/// </summary>

		OnClick,
		
		/// <summary>
		/// OnHover fires on both hover enter and exit, unlike OnHoverTrue and OnHoverFalse. Unity
		/// saves enum fields as their integer value, so adding a member here shifts every later
		/// value in saved scenes and prefabs.
		/// </summary>
		OnHover,
		/// <summary>
		/// OnPress fires on both press and release, unlike OnPressTrue and OnPressFalse.
		/// </summary>
		OnPress,

		/// <summary>
		/// OnHover (isOver = true) should be linked to: void OnHover (bool isOver) { }
		/// </summary>

		OnHoverTrue,

		/// <summary>
		/// OnHover (isOver = false) should be linked to: void OnHover (bool isOver) { }
		/// </summary>

		OnHoverFalse,

		/// <summary>
		/// OnPress (pressed = true) should be linked to: void OnPress (bool isPressed) { }
		/// </summary>

		OnPressTrue,

		/// <summary>
		/// OnPress (pressed = false) should be linked to: void OnPress (bool isPressed) { }
		/// </summary>

		OnPressFalse,

		/// <summary>
		/// OnEnable should be linked to: void OnActivate (bool enabled) { }
		/// </summary>

		OnActivate,

		/// <summary>
		/// OnActivate (enabled = true) should be linked to: void OnActivate (bool enabled) { }
		/// </summary>

		OnActivateTrue,

		/// <summary>
		/// OnActivate (enabled = false) should be linked to: void OnActivate (bool enabled) { }
		/// </summary>

		OnActivateFalse,
		
		/// <summary>
		/// OnDoubleClick should be linked to: void OnDoubleClick () { }
		/// </summary>

		OnDoubleClick,
	
		/// <summary>
		/// OnSelect should be linked to: void OnSelect (bool selected) { }
		/// </summary>

		OnSelect,
	
		/// <summary>
		/// OnSelect (selected = true) should be linked to: void OnSelect (bool selected) { }
		/// </summary>

		OnSelectTrue,

		/// <summary>
		/// OnSelect (selected = false) should be linked to: void OnSelect (bool selected) { }
		/// </summary>

		OnSelectFalse,
	}

	/// <summary>
	/// Direction that the tweens should play in.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Play the animation backwards
		/// </summary>
		
		Reverse = -1,

		/// <summary>
		/// Toggle the animation based on whether it's playing in reverse already
		/// </summary>

		Toggle = 0,

		/// <summary>
		/// Play the animation in a forward direction
		/// </summary>
		
		Forward = 1,
	}

	/// <summary>
	/// Condition used to tell if the animation should be disabled or not.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Disable the animation if it's playing in reverse.
		/// </summary>

		DisableAfterReverse = -1,

		/// <summary>
		/// Do not disable the animation at the end of playback.
		/// </summary>

		DoNotDisable = 0,

		/// <summary>
		/// Disable the animation if it's playing forward.
		/// </summary>

		DisableAfterForward = 1,
	}

	/// <summary>
	/// Condition used to tell if the animation should be enabled or not.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Do not do anything. You should be using a different method for enabling the animation. For example you may call Enable() or Activate() or NGUITools.SetActive(gameObject, bool) to enable the animation.
		/// </summary>

		DoNothing,

		/// <summary>
		/// Enable the game object that contains the animation before doing anything else. If you are disabling the animations at the end of playback then this should be used to enable the control before playing it again.
		/// </summary>

		EnableThenPlay,

		/// <summary>
		/// Ignore the fact that the object is disabled and play it anyway. Useful for some custom logic behaviours.
		/// </summary>
		
		IgnoreDisabledState,
	}
}
