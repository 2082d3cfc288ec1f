/*
 * Inside a scroll view, offers a Reload All button that calls SkinManager.LoadTextureMods and,
 * once a WizardGirl exists, one button per loaded mod that applies it with SetTextureMod.
 */
using System.Collections.Generic;
using UnityEngine;
using CuteAndFunnyHookBP.Textures;
using CuteAndFunnyHookBP.Managers;

namespace CuteAndFunnyHookBP.Tabs
{
    class TextureModsTab : Tab
    {
        public override string Name { get => "Texture Mods"; }

        private Vector2 scrollPos = Vector2.zero;

        public override void Draw()
        {
            scrollPos = GUI.BeginScrollView(new Rect(5, 20, 490, MenuManager.MenuHeight), scrollPos, new Rect(5, 20, 490, MenuManager.MenuHeight + ((Hook.Instance.SkinManager.TextureMods.Count / 2) * 30)), false, true);

            if (Button(new Rect(10, 20, 100, 20), "Reload All"))
            {
                Hook.Instance.SkinManager.LoadTextureMods();
            }

            if (Hook.Instance.WizardGirl != null)
            {
                IReadOnlyList<TextureMod> mods = Hook.Instance.SkinManager.TextureMods;
                for (int i = 0; i < mods.Count; i++)
                {
                    // Mods are laid out in two columns: even indices on the left and odd ones on
                    // the right of the same row, each row 30 pixels below the last, so mod 3
                    // shares row y 90 with mod 2.
                    if (i % 2 == 0)
                    {
                        if (Button(new Rect(10, 60 + (15 * i), 150, 20), mods[i].Name))
                        {
                            Hook.Instance.SkinManager.SetTextureMod(mods[i]);
                        }
                    }
                    else
                    {
                        if (Button(new Rect(170, 60 + (15 * (i - 1)), 150, 20), mods[i].Name))
                        {
                            Hook.Instance.SkinManager.SetTextureMod(mods[i]);
                        }
                    }
                }
            }
            GUI.EndScrollView(true);
        }
    }
}
