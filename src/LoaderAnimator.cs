/*
 * Loading spinner that, from Start, spins its transform half a turn over duration seconds and
 * repeats every delay seconds.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class LoaderAnimator : MonoBehaviour
{
    [SerializeField]
    private float duration = .3f;
    [SerializeField]
    private float delay = 2f;

    private void Start()
    {
        StartCoroutine(Animation());
    }

    private IEnumerator Animation()
    {
        while (true)
        {
            // Resetting to identity first makes every half-turn start from the same angle instead
            // of continuing the last one.
            transform.localRotation = Quaternion.identity;
            transform.DOLocalRotate(-180f * Vector3.forward, duration);
            yield return new WaitForSeconds(delay);
        }
    }
}
