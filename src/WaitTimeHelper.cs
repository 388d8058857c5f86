/*
 * Calls a function after a delay by running a coroutine on the shared instance, which GetInstance
 * creates on a persistent game object when none exists; a null function is skipped.
 */
using UnityEngine;

public class WaitTimeHelper : Singleton<WaitTimeHelper> {

	public static void ScheduleNewFunctionCall(float waitTime, UnityEngine.Events.UnityAction function) {
		WaitTimeHelper instance = GetInstance();
		instance.StartCoroutine(instance.InvokeCoroutine(waitTime, function));
	}

	private System.Collections.IEnumerator InvokeCoroutine(float waitTime, UnityEngine.Events.UnityAction function) {
		yield return new WaitForSeconds(waitTime);
		if(function != null)
			function();
	}

}
