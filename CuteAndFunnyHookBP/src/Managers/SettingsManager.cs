/*
 * Every setting of the menu, the freecam and the skin lives in the plugin's BepInEx config file.
 * LoadConfig binds each entry (a value saved earlier comes back) and SaveConfig writes them all.
 */
using BepInEx.Configuration;
using UnityEngine;

namespace CuteAndFunnyHookBP.Managers
{
    /// <summary>
    /// Holds one BepInEx ConfigEntry per setting. Every field is null until LoadConfig has run, so
    /// reading any Value before then throws. The managers reach these entries through
    /// Hook.Instance.Settings.
    /// </summary>
    class SettingsManager
    {
        public ConfigEntry<int> MenuR;
        public ConfigEntry<int> MenuG;
        public ConfigEntry<int> MenuB;
        public ConfigEntry<bool> Rainbow;
        public ConfigEntry<float> RainbowSpeed;
        public ConfigEntry<bool> Watermark;
        /// <summary>
        /// MenuManager.Update toggles the window when this key goes down. While
        /// MenuManager.WaitingForInput is set, it stores the next pressed key here instead.
        /// </summary>
        public ConfigEntry<KeyCode> MenuKey;

        public ConfigEntry<bool> Freecam;
        public ConfigEntry<float> FreecamSpeed;

        /// <summary>
        /// SkinManager.SetSkin casts this straight to GameSkin, and SkinManager.SetTextureMod only
        /// copies a mod's skin here when it lies in 0 to 17.
        /// </summary>
        public ConfigEntry<int> Skin;
        public ConfigEntry<bool> ShowHat;
        public ConfigEntry<bool> ShowBag;
        public ConfigEntry<bool> HideCostume;
        public ConfigEntry<bool> ShowBackpack;
        public ConfigEntry<bool> ShowBandage;
        public ConfigEntry<bool> ShowTail;

        /// <summary>
        /// Bind takes the value stored under its section and key when the file has one, and the
        /// default otherwise. Renaming a section or key therefore drops the value saved under the
        /// old name.
        /// </summary>
        public void LoadConfig()
        {
            ConfigFile config = Plugin.Config;

            // HookTests expect MenuR 128 to give a GUI red of 0.502, which is 128 / 255.
            MenuR = config.Bind("Menu", "MenuR", 255, "Menu colour, red (0-255)");
            MenuG = config.Bind("Menu", "MenuG", 255, "Menu colour, green (0-255)");
            MenuB = config.Bind("Menu", "MenuB", 255, "Menu colour, blue (0-255)");
            Rainbow = config.Bind("Menu", "Rainbow", false, "Cycle the menu colour");
            RainbowSpeed = config.Bind("Menu", "RainbowSpeed", 0.25f, "Speed of the colour cycle");
            Watermark = config.Bind("Menu", "Watermark", true, "Show the watermark and debug tools");
            MenuKey = config.Bind("Menu", "MenuKey", KeyCode.Insert, "Key that opens and closes the menu");

            Freecam = config.Bind("Freecam", "Freecam", false, "Move the camera freely");
            FreecamSpeed = config.Bind("Freecam", "FreecamSpeed", 5f, "Freecam speed");

            Skin = config.Bind("Skin", "Skin", 0, "Skin (0-17)");
            ShowHat = config.Bind("Skin", "ShowHat", true, "Show the hat");
            ShowBag = config.Bind("Skin", "ShowBag", true, "Show the bag");
            HideCostume = config.Bind("Skin", "HideCostume", false, "Hide the costume");
            ShowBackpack = config.Bind("Skin", "ShowBackpack", false, "Show the school bag");
            ShowBandage = config.Bind("Skin", "ShowBandage", true, "Show the bandage");
            ShowTail = config.Bind("Skin", "ShowTail", true, "Show the tail");
        }

        /// <summary>
        /// Writes the current values of all entries bound in LoadConfig to the config file, so the
        /// next LoadConfig gets them back.
        /// </summary>
        public void SaveConfig()
        {
            Plugin.Config.Save();
        }
    }
}
