/*
 * Draws a freecam toggle and a 0.1–20 speed slider that are written straight into the shared
 * settings, plus buttons that hide or show both the player information and the whole UI canvas.
 */
using UnityEngine;

namespace CuteAndFunnyHookBP.Tabs
{
    class FreecamTab : Tab
    {
        public override string Name { get => "Freecam"; }

        public override void Draw()
        {
            Hook.Instance.Settings.Freecam.Value = Toggle(new Rect(10, 30, 100, 20), Hook.Instance.Settings.Freecam.Value, "Freecam");

            Label(new Rect(10, 60, 100, 20), "Freecam Speed");
            Hook.Instance.Settings.FreecamSpeed.Value = HorizontalSlider(new Rect(10, 90, 100, 20), Hook.Instance.Settings.FreecamSpeed.Value, 0.1f, 20f);
            Label(new Rect(120, 85, 30, 20), Hook.Instance.Settings.FreecamSpeed.Value.ToString("F1"));

            // Hiding takes two steps, player information and the canvas root, and Show UI undoes
            // both; a button fires only on the frame it is clicked.
            if (Button(new Rect(10, 120, 100, 20), "Hide UI"))
            {
                Game.SetPlayerInformationVisible(false);
                Game.instance.ui.uiCanvasRoot.gameObject.active = false;
            }
            if (Button(new Rect(130, 120, 100, 20), "Show UI"))
            {
                Game.SetPlayerInformationVisible(true);
                Game.instance.ui.uiCanvasRoot.gameObject.active = true;
            }

            Label(new Rect(10, 150, 200, 150), "Controls:\nI/J/K/L: Move\nHold Right Click: Look");
        }
    }
}
