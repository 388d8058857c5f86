/*
 * Empty ButtonView subclass that adds no members of its own.
 */
using UnityEngine;
using DG.Tweening;

public class RestartButton : ButtonView
{
}
