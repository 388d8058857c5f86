using UnityEngine;
using UnityEngine.SceneManagement;

public class MainLoader : MonoBehaviour
{
	// Start is called before the first frame update
	void Start()
    {
        // Load is deferred through Invoke rather than called directly in Start.
        Invoke("Load", 0f);
    }

	void Load()
	{
		// Caps rendering at 60 frames per second before the main scene loads.
		Application.targetFrameRate = 60;
		SceneManager.LoadScene("MainContext");
	}
}
