/*
 * Picks one of 18 skins (0–17) by slider, shows the accessory toggles that fit the chosen skin and
 * applies the skin through SkinManager.SetSkin. With the watermark setting on, it can also list
 * every child of the character's skin object with a toggle for its active state. Nothing is drawn
 * until Hook has a WizardGirl.
 */
using UnityEngine;
using CuteAndFunnyHookBP.Managers;

namespace CuteAndFunnyHookBP.Tabs
{
    class SkinTab : Tab
    {
        public override string Name { get => "Skin"; }

        private bool objectViewer = false;
        private Vector2 scrollPos = Vector2.zero;

        public override void Draw()
        {
            WizardGirlManage wizardGirl = Hook.Instance.WizardGirl;
            if (wizardGirl == null) return;

            // The content rect grows by 20 pixels per skin child, so 30 children add 600, matching
            // the 20-pixel rows of the object list.
            // The toggle below can flip objectViewer mid-frame, so the scroll view ends by what began it.
            bool scrolling = objectViewer;
            if (scrolling) scrollPos = GUI.BeginScrollView(new Rect(5, 20, 490, MenuManager.MenuHeight), scrollPos, new Rect(5, 20, 490, MenuManager.MenuHeight + (wizardGirl.Skin.transform.childCount * 20)), false, true);

            // The int overload truncates the slider float, and the label casts the number to
            // GameSkin to show its name.
            Hook.Instance.Settings.Skin.Value = HorizontalSlider(new Rect(10, 30, 100, 20), Hook.Instance.Settings.Skin.Value, 0, 17);
            int selectedSkin = Hook.Instance.Settings.Skin.Value;
            Label(new Rect(130, 25, 100, 20), ((GameSkin)selectedSkin).ToString());

            if (Button(new Rect(10, 60, 100, 20), "Set Skin"))
            {
                // The range check keeps SetSkin to 0–17 even if the stored value came from
                // elsewhere.
                if (selectedSkin > -1 && selectedSkin < 18)
                {
                    Hook.Instance.SkinManager.SetSkin(selectedSkin);
                }
            }

            // Skins 6, 9, 13, 14, 16 and 17 get no hat toggle; 6 gets Hide Costume and 14 gets
            // Show Tail in the same slot instead.
            if (!(selectedSkin == 6 || selectedSkin == 9 || selectedSkin == 13 || selectedSkin == 14 || selectedSkin == 16 || selectedSkin == 17))
            {
                Hook.Instance.Settings.ShowHat.Value = Toggle(new Rect(10, 90, 100, 20), Hook.Instance.Settings.ShowHat.Value, "Show Hat");
            }
            else if (selectedSkin == 6)
            {
                Hook.Instance.Settings.HideCostume.Value = Toggle(new Rect(10, 90, 100, 20), Hook.Instance.Settings.HideCostume.Value, "Hide Costume");
            }
            else if (selectedSkin == 14)
            {
                Hook.Instance.Settings.ShowTail.Value = Toggle(new Rect(10, 90, 100, 20), Hook.Instance.Settings.ShowTail.Value, "Show Tail");
            }

            if (selectedSkin == 12)
            {
                Hook.Instance.Settings.ShowBandage.Value = Toggle(new Rect(10, 150, 125, 20), Hook.Instance.Settings.ShowBandage.Value, "Show Bandage");
            }

            Hook.Instance.Settings.ShowBag.Value = Toggle(new Rect(10, 120, 100, 20), Hook.Instance.Settings.ShowBag.Value, "Show Bag");

            if (selectedSkin == 4)
            {
                Hook.Instance.Settings.ShowBackpack.Value = Toggle(new Rect(10, 150, 150, 20), Hook.Instance.Settings.ShowBackpack.Value, "Show School Bag");
            }

            Hook.Instance.Settings.Skin.Value = selectedSkin;

            if (Hook.Instance.Settings.Watermark.Value)
            {
                objectViewer = Toggle(new Rect(10, 180, 150, 20), objectViewer, "Object Viewer");
                if (objectViewer)
                {
                    for (int i = 0; i < wizardGirl.Skin.transform.childCount; i++)
                    {
                        GameObject obj = wizardGirl.Skin.transform.GetChild(i).gameObject;
                        // Each toggle sets the child's active flag directly in the scene; row i
                        // sits at y 200 + 20·i, so row 3 is at 260.
                        obj.active = Toggle(new Rect(10, 200 + (i * 20), 200, 20), obj.active, $"{i}: {obj.name}");
                    }
                }
            }
            if (scrolling) GUI.EndScrollView();
        }
    }
}
