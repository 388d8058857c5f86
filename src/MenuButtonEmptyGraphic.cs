/*
 * Each frame copies the image's raycastTarget onto the empty graphic, so both take or ignore
 * pointer hits together.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using DG.Tweening;

public class MenuButtonEmptyGraphic : MonoBehaviour
{
	[SerializeField] private Image image;
	[SerializeField] private EmptyGraphic emptyGraphic;

	void Update()
	{
		emptyGraphic.raycastTarget = image.raycastTarget;
	}
}
