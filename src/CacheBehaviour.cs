/*
 * Caches component lookups by type, so GetComponent and the transform property search the game
 * object once per type; a missing component is cached as null and not searched again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CacheBehaviour : MonoBehaviour {

	private readonly Dictionary<Type, object> cache = new Dictionary<Type, object>();

	public T GetComponent<T>() where T : Component {
		Type key = typeof(T);
		if(cache.ContainsKey(key))
			return cache[key] as T;
		else {
			T component = base.GetComponent<T>();
			cache[key] = component;
			return component;
		}
	}

	public new Transform transform { get { return GetComponent<Transform>(); } }

}
