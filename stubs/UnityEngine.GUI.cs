/*
 * Stand-in for Unity's immediate-mode GUI: each control answers the player's click of this frame (a
 * click inside a control's rect, as placed inside its window and scroll view, presses a button, flips a
 * toggle or sets a slider from where it lands) and is listed in Drawn with its screen rect, text, value
 * and the tint it was drawn with. Scroll views begun and ended in a window that do not balance are
 * reported as a GUI error on the console. Nothing is rendered; windows are not dragged.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class DrawnControl
    {
        public string Kind;
        public Rect Rect;
        public string Text;
        public string Value;
        public Color Color;

        public override string ToString() => $"{Kind} {Rect} \"{Text}\"" + (Value == null ? "" : $" = {Value}");
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        public static Color color = Color.white;

        /// <summary>What the last frame drew, in order.</summary>
        public static readonly List<DrawnControl> Drawn = new List<DrawnControl>();

        internal static Vector2? click;
        private static Vector2 origin = Vector2.zero;
        private static readonly Stack<Vector2> origins = new Stack<Vector2>();

        internal static void BeginFrame()
        {
            Drawn.Clear();
            color = Color.white;
            origin = Vector2.zero;
            origins.Clear();
        }

        public static void Label(Rect position, string text) => Draw("Label", position, text);

        public static bool Button(Rect position, string text) => Hit(Draw("Button", position, text)) != null;

        public static bool Toggle(Rect position, bool value, string text)
        {
            DrawnControl control = Draw("Toggle", position, text);
            if (Hit(control) != null) value = !value;
            control.Value = value.ToString();
            return value;
        }

        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            DrawnControl control = Draw("Slider", position, null);
            Vector2? point = Hit(control);
            if (point != null)
            {
                float fraction = Math.Clamp((point.Value.x - control.Rect.x) / control.Rect.width, 0, 1);
                value = leftValue + fraction * (rightValue - leftValue);
            }
            control.Value = value.ToString("0.##");
            return value;
        }

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            Draw("Window", clientRect, text);
            int depth = origins.Count;
            origins.Push(origin);
            origin = new Vector2(clientRect.x, clientRect.y);
            func(id);
            if (origins.Count != depth + 1) Console.WriteLine("GUI Error: the scroll views begun and ended in this window do not balance");
            while (origins.Count > depth) origin = origins.Pop();
            return clientRect;
        }

        public static void DragWindow(Rect position)
        {
        }

        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical)
        {
            Draw("ScrollView", position, null);
            origins.Push(origin);
            origin = new Vector2(origin.x + position.x - scrollPosition.x, origin.y + position.y - scrollPosition.y);
            return scrollPosition;
        }

        public static void EndScrollView() => EndScrollView(true);

        public static void EndScrollView(bool handleScrollWheel)
        {
            if (origins.Count > 0) origin = origins.Pop();
        }

        private static DrawnControl Draw(string kind, Rect position, string text)
        {
            DrawnControl control = new DrawnControl
            {
                Kind = kind,
                Rect = new Rect(origin.x + position.x, origin.y + position.y, position.width, position.height),
                Text = text,
                Color = color,
            };
            Drawn.Add(control);
            return control;
        }

        // The first control drawn under the click takes it.
        private static Vector2? Hit(DrawnControl control)
        {
            Vector2? point = click;
            if (point == null || !control.Rect.Contains(point.Value)) return null;
            click = null;
            return point;
        }
    }
}
