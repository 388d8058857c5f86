/*
 * Picks items at random by weight, lowering a picked item's chance and removing it once its count
 * runs out. Add and Remove change the item list and priority sum and clear the initialized flag;
 * Initialize then sets each probability to its priority divided by the sum, and PeekRandom throws
 * until it has run. PeekRandom records the index it drew; GetRandom or AcceptPreviouslyPeeked
 * passes that index to AdjustList, which moves probability from the chosen item to the others.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class ModularRandomizer<T> {

	private readonly List<RandomableObject<T>> randomableObjects;
	/// <summary>
	/// Sum of priorities of the items still in the list, kept in step by Add, Remove and
	/// AdjustList.
	/// </summary>
	private float prioritySum;
	private bool isInitialized;
	/// <summary>
	/// Index drawn by the last PeekRandom, or -1 when nothing is pending.
	/// </summary>
	private int peekedStored = -1;

	public ModularRandomizer() {
		randomableObjects = new List<RandomableObject<T>>();
		prioritySum = 0f;
		isInitialized = false;
	}

	/// <summary>
	/// Recomputes every probability from priorities alone, so drops applied by earlier picks are
	/// discarded; e.g. priorities 1 and 3 give 0.25 and 0.75.
	/// </summary>
	public void Initialize() {
		for(int i = 0; i < randomableObjects.Count; i++)
			randomableObjects[i].Probability = randomableObjects[i].priority / prioritySum;
		isInitialized = true;
	}

	public void Add(T item, int maximumCount, float priority, float probabilityDrop, bool countless = false) {
		// Non-positive counts are skipped silently here, before RandomableObject's constructor
		// would throw.
		if(maximumCount <= 0)
			return;
		isInitialized = false;
		prioritySum += priority;
		randomableObjects.Add(new RandomableObject<T>(item, maximumCount, countless, priority, probabilityDrop));
	}

	public void Remove(T item, bool removeAll = false) {
		for(int i = 0; i < randomableObjects.Count; i++) {
			// The removed priority leaves prioritySum too, so probabilities after Initialize
			// still sum to one.
			if(randomableObjects[i].item.Equals(item)) {
				prioritySum -= randomableObjects[i].priority;
				randomableObjects.RemoveAt(i);
				isInitialized = false;
				if(!removeAll)
					break;
				// Steps back so the item that shifted into slot i is checked too.
				i--;
			}
		}
	}

	public bool IsEmpty() {
		if(randomableObjects.Count == 0)
			return true;
		else return false;
	}

	public T GetRandom() {
		T result = PeekRandom();
		AdjustList(peekedStored);
		peekedStored = -1;
		return result;
	}

	public T PeekRandom() {
		if(!isInitialized)
			throw new Exception("Cannot get random item before initializing the randomizer!");
		if(randomableObjects.Count == 0)
			return default(T);
		// Walks the cumulative probabilities until they reach the draw; if rounding leaves the
		// total just under it, the loop ends and the last item is used.
		float randomN = UnityEngine.Random.Range(0f, 1f);
		float probN = 0f;
		for(int i = 0; i < randomableObjects.Count; i++) {
			probN += randomableObjects[i].Probability;
			if(randomN <= probN) {
				peekedStored = i;
				return randomableObjects[i].item;
			}
		}
		peekedStored = randomableObjects.Count - 1;
		return randomableObjects[randomableObjects.Count - 1].item;
	}

	/// <summary>
	/// Commits the item from the last PeekRandom; with no peek pending it does nothing.
	/// </summary>
	public void AcceptPreviouslyPeeked() {
		AdjustList(peekedStored);
		peekedStored = -1;
	}

	private void AdjustList(int chosenIndex) {
		// No item was peeked, as when the randomizer is empty.
		if(chosenIndex < 0)
			return;
		RandomableObject<T> chosen = randomableObjects[chosenIndex];

		float unchosenPrioritySum = prioritySum - chosen.priority;
		float probabilityToDistribute = 0f;

		int newCount = chosen.count - 1;
		chosen.count = newCount;
		// The whole probability given away leaves the chosen item too, so a countless item that
		// stays in the list keeps none of it.
		if(newCount == 0) {
			probabilityToDistribute = chosen.Probability;
			chosen.Probability = 0f;
		} else if(chosen.Probability < chosen.ProbabilityDrop) {
			// A drop larger than what is left gives away the rest and marks the item as used up.
			probabilityToDistribute = chosen.Probability;
			chosen.Probability = 0f;
			chosen.count = 0;
		} else {
			probabilityToDistribute = chosen.ProbabilityDrop;
			chosen.Probability -= chosen.ProbabilityDrop;
		}

		// Each other item gains a share weighted by its priority among the unchosen ones; e.g. at
		// 0.25 and 0.75 with priorities 1 and 3, picking the second with drop 0.15 leaves it 0.6
		// and gives the first 0.15 × 1/1, making 0.4.
		for(int i = 0; i < randomableObjects.Count; i++) {
			if(i == chosenIndex)
				continue;
			randomableObjects[i].Probability += probabilityToDistribute * (randomableObjects[i].priority / unchosenPrioritySum);
		}

		// Removing the item also takes its priority out of the sum.
		if(chosen.count == 0) {
			prioritySum = unchosenPrioritySum;
			randomableObjects.RemoveAt(chosenIndex);
		}
	}

}

/// <summary>
/// Holds one item's priority, remaining count, current probability and per-pick drop; probability
/// and drop are clamped to the range 0 to 1.
/// </summary>
public class RandomableObject<T> {

	public readonly T item;
	public readonly float priority;
	private readonly bool countless;
	private int mCount;
	private float probabilityDrop;
	private float probability;

	public RandomableObject(T item, int maximumCount, bool countless, float priority, float probabilityDrop) {
		this.item = item;
		this.priority = priority;
		this.mCount = maximumCount;
		this.countless = countless;
		if(maximumCount <= 0)
			throw new Exception("Maximum count cannot be <= 0!");
		ProbabilityDrop = probabilityDrop;
	}

	public int count {
		get { return mCount; }
		// Writes are ignored for countless items, so AdjustList's decrement and zeroing leave
		// their count as it was.
		set {
			if(!countless)
				mCount = value;
		}
	}

	public float Probability {
		get { return probability; }
		set {
			if(value < 0f)
				probability = 0f;
			else if(value > 1f)
				probability = 1f;
			else probability = value;
		}
	}

	public float ProbabilityDrop {
		get { return probabilityDrop; }
		set {
			if(value < 0f)
				probabilityDrop = 0f;
			else if(value > 1f)
				probabilityDrop = 1f;
			else probabilityDrop = value;
		}
	}

}
