using UnityEngine.Events;

namespace BI.Scenes
{
    public static class SceneController
    {
        /// <summary>
        /// Called with the scene's name when a scene starts loading.
        /// </summary>
        public static UnityAction<string> OnLoadScene;
    }
}
