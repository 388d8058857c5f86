/*
 * Window that requires a CanvasGroup and animates with a tween over its transform and that group.
 */
using VELREVEL.Windows;
using UnityEngine;

[RequireComponent(typeof(CanvasGroup))]
public class TweenWindow : Window
{
    protected override IWindowAnimation GetAnimation()
    {
        return new WindowTweenAnimation(transform, GetComponent<CanvasGroup>());
    }
}
