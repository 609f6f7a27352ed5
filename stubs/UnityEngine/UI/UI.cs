// Plain stand-in for Unity's UI, so that these scripts run here; it is not Unity. Nothing is drawn.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;

        public RectTransform rectTransform
        {
            get
            {
                RectTransform rect = GetComponent<RectTransform>();
                return rect != null ? rect : gameObject.AddComponent<RectTransform>();
            }
        }
    }

    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
