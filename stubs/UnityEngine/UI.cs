// Stand-in for UnityEngine.UI (Text, Image, Button), UnityEngine.SceneManagement and
// UnityEngine.EventSystems: nothing is drawn; the host reads the texts and sprites.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Button : Component
    {
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();
            public void AddListener(Action call) { listeners.Add(call); }
            public void RemoveAllListeners() { listeners.Clear(); }
            /// <summary>What a click does: the listeners in the order they were added.</summary>
            public void Invoke() { foreach (var call in listeners.ToArray()) call(); }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>At the end of the frame the scene's objects but those kept by DontDestroyOnLoad are
        /// destroyed, the host builds the named scene and, but for the first scene, every object gets
        /// OnLevelWasLoaded.</summary>
        public static void LoadScene(string sceneName) { Engine.pending = sceneName; }
        public static Scene GetActiveScene() { return new Scene { name = Engine.scene }; }
    }
}

namespace UnityEngine.EventSystems
{
}
