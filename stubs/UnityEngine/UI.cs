/*
 * Stand-in for the engine's UI widgets: Text, Image, Slider, InputField, Button and ScrollRect keep
 * their values as the engine's do (Slider value within its range, Image fill from 0 to 1); nothing
 * is drawn.
 */
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        float fill = 1;
        public Color color = Color.white;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    public class Slider : Behaviour
    {
        float current, max = 1;
        public float minValue;
        public float value { get => current; set => current = Mathf.Clamp(value, minValue, max); }

        public float maxValue
        {
            get => max;
            set
            {
                max = value;
                current = Mathf.Clamp(current, minValue, max);
            }
        }
    }

    public class InputField : Behaviour
    {
        string content = "";
        public int characterLimit;
        public string text
        {
            get => content;
            set => content = characterLimit > 0 && value.Length > characterLimit ? value.Substring(0, characterLimit) : value;
        }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class ScrollRect : Behaviour
    {
    }
}
