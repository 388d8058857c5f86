/*
 * Runs animation sequences as coroutines on this component. RunSequence counts a sequence as
 * active and starts a wrapper coroutine that waits for RunSequenceCor, then lowers the count,
 * raises OnComplete and raises OnAllSequencesComplete once the count reaches zero. RunSequenceCor
 * drains the queue. A parallel sequence starts every item at once and waits for the longest
 * duration; a serial one waits for each item in turn. Nested sequences run through recursion.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace VELREVEL.Animation
{
    public class AnimationSequencer : MonoBehaviour
    {
        public UnityAction OnComplete;
        public UnityAction OnAllSequencesComplete;


        /// <summary>
        /// Sequences started through RunSequence that have not finished yet.
        /// </summary>
        private int sequenceCount;



        public void RunSequence(AnimationSequence sequence)
        {
            if (sequence == null)
            {
                return;
            }

            // StartCoroutine runs the coroutine up to its first yield before returning, so the
            // count must already include this sequence.
            sequenceCount++;

            StartCoroutine(RunSequenceInternal(sequence));
        }


        private IEnumerator RunSequenceInternal(AnimationSequence sequence)
        {
            yield return StartCoroutine(RunSequenceCor(sequence));

            sequenceCount--;

            if (OnComplete != null)
            {
                OnComplete();
            }

            // OnComplete fires for every finished sequence, this one only when no other started
            // sequence is still running.
            if (sequenceCount == 0 && OnAllSequencesComplete != null)
            {
                OnAllSequencesComplete();
            }
        }


        private IEnumerator RunSequenceCor(AnimationSequence sequence)
        {
            List<AnimationSequence> children = new List<AnimationSequence>();
            if (sequence != null)
            {
                if (sequence.parallel)
                {
                    // Every item starts inside this loop without waiting, and duration keeps the
                    // longest one: items returning 0.5 and 2 make the sequence wait 2 seconds.
                    float duration = 0;
                    while (sequence.Count > 0)
                    {
                        IAnimation animation = sequence.Dequeue();
                        AnimationSequence childSequence = animation as AnimationSequence;
                        if (childSequence != null)
                        {
                            // Nested sequences run as separate coroutines and are tracked in
                            // children instead of being awaited here.
                            StartCoroutine(RunSequenceCor(childSequence));

                            children.Add(childSequence);
                        }
                        else if (animation != null && sequence.target != null && sequence.target.gameObject != null)
                        {
                            duration = Mathf.Max(duration, animation.Execute(sequence.target));
                        }
                    }

                    if (duration > 0)
                    {
                        yield return new WaitForSeconds(duration);
                    }
                }
                else
                {
                    while (sequence.Count > 0)
                    {
                        float duration = 0;
                        IAnimation animation = sequence.Dequeue();
                        AnimationSequence childSequence = animation as AnimationSequence;
                        if (childSequence != null)
                        {
                            // A serial sequence waits for each nested sequence to finish before it
                            // takes the next item.
                            yield return StartCoroutine(RunSequenceCor(childSequence));
                        }
                        else if (animation != null && sequence.target != null && sequence.target.gameObject != null)
                        {
                            duration = animation.Execute(sequence.target);
                        }

                        // A zero or negative duration moves on to the next item in the same frame.
                        if (duration > 0)
                        {
                            yield return new WaitForSeconds(duration);
                        }
                    }
                }
            }

            // Checks once per frame until every nested sequence started by the parallel branch has
            // set completed; serial runs leave this list empty.
            while (children.Count > 0)
            {
                for (int i = 0; i < children.Count; i++)
                {
                    if (children[i].completed)
                    {
                        children.RemoveAt(i);
                        i--;
                    }
                }

                yield return 0;
            }

            // A parent running this sequence in parallel polls this flag in its children loop.
            sequence.completed = true;
        }
    }
}
