/*
 * Empty subclass of LevelOrientationButton that adds no members of its own.
 */
using UnityEngine;
using DG.Tweening;

public class PreviousLevelButtonView : LevelOrientationButton
{
}
