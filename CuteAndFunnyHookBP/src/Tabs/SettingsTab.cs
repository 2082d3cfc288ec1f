/*
 * Each widget reads a shared setting and writes the result back on every repaint, so changes reach
 * Hook's menu tint at once and are saved on exit. The key button does nothing but raise the static
 * MenuManager.WaitingForInput flag, which also makes the prompt beside it appear.
 */
using UnityEngine;
using CuteAndFunnyHookBP.Managers;

namespace CuteAndFunnyHookBP.Tabs
{
    class SettingsTab : Tab
    {
        public override string Name { get => "Settings"; }

        public override void Draw()
        {
            Label(new Rect(10, 30, 150, 20), "Menu Red");
            // The float slider result is rounded back to an int, so a drag to 127.6 stores 128 and
            // the label shows whole numbers.
            Hook.Instance.Settings.MenuR.Value = Mathf.RoundToInt(HorizontalSlider(new Rect(10, 50, 100, 20), (float)Hook.Instance.Settings.MenuR.Value, 0, 255));
            Label(new Rect(120, 45, 30, 20), Hook.Instance.Settings.MenuR.Value.ToString());

            Label(new Rect(10, 70, 150, 20), "Menu Green");
            Hook.Instance.Settings.MenuG.Value = Mathf.RoundToInt(HorizontalSlider(new Rect(10, 90, 100, 20), (float)Hook.Instance.Settings.MenuG.Value, 0, 255));
            Label(new Rect(120, 85, 30, 20), Hook.Instance.Settings.MenuG.Value.ToString());

            Label(new Rect(10, 110, 150, 20), "Menu Blue");
            Hook.Instance.Settings.MenuB.Value = Mathf.RoundToInt(HorizontalSlider(new Rect(10, 130, 100, 20), (float)Hook.Instance.Settings.MenuB.Value, 0, 255));
            Label(new Rect(120, 125, 30, 20), Hook.Instance.Settings.MenuB.Value.ToString());

            Hook.Instance.Settings.Rainbow.Value = Toggle(new Rect(160, 30, 100, 20), Hook.Instance.Settings.Rainbow.Value, "Rainbow");

            Label(new Rect(160, 60, 150, 20), "Speed");
            // Speed multiplies Time.time in Hook's rainbow hue, so changing it while rainbow is on
            // makes the hue jump; at 0.25 the hue sweeps one way in 4 seconds and back in another
            // 4.
            Hook.Instance.Settings.RainbowSpeed.Value = HorizontalSlider(new Rect(160, 90, 100, 20), Hook.Instance.Settings.RainbowSpeed.Value, 0.01f, 1f);
            Label(new Rect(260, 85, 150, 20), Hook.Instance.Settings.RainbowSpeed.Value.ToString("F2"));
            Label(new Rect(160, 120, 200, 150), "Note: Disable Rainbow while changing this. Trust me.");

            Label(new Rect(10, 160, 100, 20), "Menu Key");
            if (Button(new Rect(10, 190, 100, 20), Hook.Instance.Settings.MenuKey.Value.ToString()))
            {
                MenuManager.WaitingForInput = true;
            }
            if (MenuManager.WaitingForInput)
            {
                Label(new Rect(120, 185, 150, 20), "Press a Key...");
            }

            Hook.Instance.Settings.Watermark.Value = Toggle(new Rect(10, 220, 200, 20), Hook.Instance.Settings.Watermark.Value, "Show Watermark/Debug");
        }
    }
}
