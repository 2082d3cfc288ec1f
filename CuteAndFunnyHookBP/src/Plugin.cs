/*
 * BepInEx calls Load once: it publishes the plugin's log and config through static fields, applies
 * every Harmony patch in the assembly, then adds the Hook component that runs the menu.
 */
using BepInEx.Unity.IL2CPP;
using BepInEx;
using UnityEngine;
using HarmonyLib;
using BepInEx.Logging;
using BepInEx.Configuration;

namespace CuteAndFunnyHookBP
{
    [BepInPlugin("CuteAndFunnyHook", "CuteAndFunnyHook", "3.2.0")]
    public class Plugin : BasePlugin
    {
        internal static new ManualLogSource Log;
        internal static new ConfigFile Config;
        private static Harmony harmony;

        public override void Load()
        {
            Log = base.Log;
            Config = base.Config;

            // Harmony
            harmony = new Harmony("CuteAndFunnyHook");
            harmony.PatchAll();

            AddComponent<Hook>();
        }
    }
}
