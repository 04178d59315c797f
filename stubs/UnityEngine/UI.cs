// Stand-in for the Unity engine's UI: images, buttons and texts.
namespace UnityEngine.UI {
    public class Image : Behaviour {
        public Color color = new Color(1, 1, 1, 1);
        public Sprite sprite;
    }

    public class Button : Behaviour {
        public bool interactable = true;
    }

    public class Text : Behaviour {
        public string text = "";
    }
}
