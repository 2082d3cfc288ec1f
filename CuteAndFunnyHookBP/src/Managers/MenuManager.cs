/*
 * Holds the menu window and its tabs. The menu key opens and closes the window; while WaitingForInput
 * is set, the next key pressed becomes the menu key instead. Draw puts a column of tab buttons at the
 * left, then the selected tab's controls beside them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CuteAndFunnyHookBP.Tabs;

namespace CuteAndFunnyHookBP.Managers
{
    class MenuManager
    {
        public static int MenuHeight = 300;
        public static bool WaitingForInput = false;

        public bool windowOpen = false;
        public Rect Window = new Rect(100, 100, 500, MenuHeight + 25);

        private readonly List<Tab> tabs = new List<Tab> { new SkinTab(), new TextureModsTab(), new FreecamTab(), new SettingsTab() };
        private int selectedTab = 0;

        public string SelectedTabName { get => tabs[selectedTab].Name; }

        public void Update()
        {
            if (WaitingForInput)
            {
                foreach (KeyCode key in Enum.GetValues(typeof(KeyCode)))
                {
                    if (Input.GetKeyDown(key))
                    {
                        Hook.Instance.Settings.MenuKey.Value = key;
                        WaitingForInput = false;
                        break;
                    }
                }
            }
            else if (Input.GetKeyDown(Hook.Instance.Settings.MenuKey.Value))
            {
                windowOpen = !windowOpen;
            }
        }

        public void Draw()
        {
            for (int i = 0; i < tabs.Count; i++)
            {
                if (GUI.Button(new Rect(5, 20 + (i * Tab.TAB_HEIGHT), Tab.TAB_WIDTH, Tab.TAB_HEIGHT), tabs[i].Name))
                {
                    selectedTab = i;
                }
            }
            tabs[selectedTab].Draw();
        }
    }
}
