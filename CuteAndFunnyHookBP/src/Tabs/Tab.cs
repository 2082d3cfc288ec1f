/*
 * Base for menu tabs: each tab names itself and draws its controls with these wrappers, which
 * shift every rect right by OFFSET (160 pixels). Callers lay out controls from x 0, so a control
 * at x 10 lands at 170.
 */
using UnityEngine;

namespace CuteAndFunnyHookBP.Tabs
{
    public abstract class Tab
    {
        public const int TAB_WIDTH = 150;
        public const int TAB_HEIGHT = 50;

        protected const int OFFSET = 160;

        public abstract string Name { get; }

        public abstract void Draw();

        protected bool Button(Rect position, string text)
        {
            position.x += OFFSET;
            return GUI.Button(position, text);
        }

        protected void Label(Rect position, string text)
        {
            position.x += OFFSET;
            GUI.Label(position, text);
        }

        protected bool Toggle(Rect position, bool value, string text)
        {
            position.x += OFFSET;
            return GUI.Toggle(position, value, text);
        }

        protected float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            position.x += OFFSET;
            return GUI.HorizontalSlider(position, value, leftValue, rightValue);
        }

        /// <summary>
        /// The int overload goes through the float slider and casts back, which truncates: 16.9
        /// becomes 16, so the top value is reached only at the far right end.
        /// </summary>
        protected int HorizontalSlider(Rect position, int value, int leftValue, int rightValue)
        {
            return (int)HorizontalSlider(position, (float)value, leftValue, rightValue);
        }
    }
}
