/*
 * On click, records a world point taken from the button's position through the main camera, then
 * dispatches the level orientation signal.
 */
using UnityEngine;

public class RestartButtonMediator : ButtonMediator<RestartButton>
{
	[Inject] public LevelOrientationSignal levelOrientationSignal{get;set;}
	[Inject] public TouchPositionContainer touchPositionContainer{get;set;}
	
	protected override void OnClick()
	{
		// Stored before the dispatch, so it is already set when the signal fires.
		touchPositionContainer.lastTouchPosition = Camera.main.ScreenToWorldPoint(view.transform.position);
		levelOrientationSignal.Dispatch();
	}
}
