using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Menu button that fades in with the menu and out when it closes.
/// </summary>
public class FacebookButton : ButtonView
{
    [SerializeField] private Image image;

    public void Show()
    {
        button.interactable = true;
        image.raycastTarget = true;
        image.DOKill();
        image.DOFade(1f, AnimationConstants.MENU_SHOW_DURATION);
    }

    public void Hide()
    {
        button.interactable = false;
        image.raycastTarget = false;
        image.DOKill();
        image.DOFade(0f, AnimationConstants.MENU_HIDE_DURATION);
    }
}
