/*
 * StrangeIoC command that calls ActivateSpecial(-1) on the injected gameplay info, then
 * deserializes the map editor's current level and dispatches it with false on the
 * gameplay-initialization signal.
 */
using DG.Tweening;
using strange.extensions.command.impl;
using UnityEngine;

public class PlayCurrentMapClickedCommand : Command
{
	[Inject]
	public GameplayWrapper gameplayWrapper { get; set; }

	[Inject]
	public InitializeGameplaySignal initializeGameplaySignal { get; set; }

	[Inject]
	public MapEditorController mapEditorController { get; set; }

	[Inject]
	public CurrentGameplayInfo currentGameplayInfo { get; set; }

	public override void Execute()
	{
		currentGameplayInfo.ActivateSpecial(-1);

		// Deserializing on every run means the latest editor level is played.
		initializeGameplaySignal.Dispatch(MapSerializer.Deserialize(mapEditorController.currentLoadedLevel), false);
	}
}
