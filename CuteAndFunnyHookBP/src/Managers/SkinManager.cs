/*
 * Reads the texture mods under BepInEx/plugins/TextureMods, puts costumes and their accessories on the
 * character, and applies a mod: its settings go into the shared settings and its images onto the
 * skin's materials. After a level loads, the saved skin and the last applied mod come back once Hook
 * holds the new WizardGirl.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BepInEx;
using TinyJSON;
using UnityEngine;
using CuteAndFunnyHookBP.Textures;

namespace CuteAndFunnyHookBP.Managers
{
    /// <summary>
    /// Keeps the loaded mods, the mod applied last and a pending-restore flag. SetSkin clears
    /// lastTextureMod and SetTextureMod sets it after calling SetSkin, so it is non-null only while
    /// a mod was the last thing applied.
    /// </summary>
    class SkinManager
    {
        public const string ShadowTexture = "_ShadowTex";
        public const string HighlightTexture = "_HighlightTex";

        private readonly List<TextureMod> textureMods = new List<TextureMod>();
        private TextureMod lastTextureMod = null;
        /// <summary>
        /// Set by FixSkin and cleared by Update only on a frame where Hook holds a WizardGirl, so a
        /// request made while the character is absent waits across frames.
        /// </summary>
        private bool fixPending = false;

        /// <summary>
        /// This is the same list that LoadTextureMods clears and refills, so anyone holding it sees
        /// the reload.
        /// </summary>
        public IReadOnlyList<TextureMod> TextureMods { get => textureMods; }

        public void LoadTextureMods()
        {
            // Cleared first so a reload replaces the list instead of appending to it; without a
            // TextureMods folder the list stays empty.
            textureMods.Clear();
            string modsPath = Path.Combine(Paths.PluginPath, "TextureMods");
            if (!Directory.Exists(modsPath)) return;

            string[] folders = Directory.GetDirectories(modsPath);
            // Ordinal order keeps the list the same on every file system, for example "New" before
            // "Old" as the tests expect.
            Array.Sort(folders, StringComparer.Ordinal);
            foreach (string folder in folders)
            {
                string configPath = Path.Combine(folder, "config.json");
                // A folder without config.json is passed over without a log line; only read or
                // parse failures are logged.
                if (!File.Exists(configPath)) continue;
                try
                {
                    TextureMod mod = ReadTextureMod(File.ReadAllText(configPath));
                    // Name is the folder name, which the tab shows and warnings quote; Path is the
                    // folder that LoadTexture resolves image names against.
                    mod.Name = Path.GetFileName(folder);
                    mod.Path = folder;
                    textureMods.Add(mod);
                }
                catch (Exception e)
                {
                    // Any exception from reading or parsing skips only this folder, and the
                    // remaining folders still load.
                    Plugin.Log.LogWarning($"Skipped texture mod {Path.GetFileName(folder)}: {e.Message}");
                }
            }
        }

        /// <summary>
        /// Tries the object form first. If Make throws, the whole document is read as a bare array
        /// of texture entries with default settings.
        /// </summary>
        private static TextureMod ReadTextureMod(string json)
        {
            Variant data = JSON.Load(json);
            TextureMod mod;
            try
            {
                mod = data.Make<TextureMod>();
            }
            catch (Exception)
            {
                // An older mod is a bare array of texture entries and keeps the default settings.
                mod = new TextureMod { Settings = new TextureModSettings(), Textures = data.Make<List<TextureChange>>() };
            }
            // Either form can leave a piece null. Throwing here sends such a mod to the catch in
            // LoadTextureMods instead of adding it half-built.
            if (mod == null || mod.Settings == null || mod.Textures == null)
            {
                throw new FormatException("config.json holds no settings or textures");
            }
            return mod;
        }

        /// <summary>
        /// Does nothing while there is no WizardGirl. Clearing lastTextureMod makes a later FixSkin
        /// restore this plain costume rather than an earlier mod.
        /// </summary>
        public void SetSkin(int skin)
        {
            WizardGirlManage wizardGirl = Hook.Instance.WizardGirl;
            if (wizardGirl == null) return;

            lastTextureMod = null;
            // The int is cast directly; the tests show 4 giving GameSkin.SailorSuit.
            wizardGirl.ChangeSkin((GameSkin)skin);

            SettingsManager settings = Hook.Instance.Settings;
            Transform parts = wizardGirl.Skin.transform;
            // Each part is looked up by name under the skin and shown or hidden from the settings.
            // Costume is the inverse case: it is shown when HideCostume is false.
            SetPartActive(parts, "Hat", settings.ShowHat.Value);
            SetPartActive(parts, "Bag", settings.ShowBag.Value);
            SetPartActive(parts, "Costume", !settings.HideCostume.Value);
            SetPartActive(parts, "SchoolBag", settings.ShowBackpack.Value);
            SetPartActive(parts, "Bandage", settings.ShowBandage.Value);
            SetPartActive(parts, "Tail", settings.ShowTail.Value);
        }

        /// <summary>
        /// A costume that lacks a part by this name is simply left alone.
        /// </summary>
        private static void SetPartActive(Transform parts, string name, bool active)
        {
            Transform part = parts.Find(name);
            if (part != null) part.gameObject.active = active;
        }

        /// <summary>
        /// Copies the mod's settings into the shared config entries, so they persist, then calls
        /// SetSkin. lastTextureMod is set only after that call, because SetSkin clears it.
        /// </summary>
        public void SetTextureMod(TextureMod mod)
        {
            WizardGirlManage wizardGirl = Hook.Instance.WizardGirl;
            if (wizardGirl == null) return;

            // An older mod's skin is -1: the costume worn now keeps it.
            SettingsManager settings = Hook.Instance.Settings;
            // An older mod's -1 and any value of 18 or above leave the saved skin as it is.
            if (mod.Settings.Skin > -1 && mod.Settings.Skin < 18) settings.Skin.Value = mod.Settings.Skin;
            // The booleans are copied unconditionally. An older mod carries a fresh
            // TextureModSettings, so applying "Old" after "New" turns ShowHat back to true in the
            // tests.
            settings.ShowHat.Value = mod.Settings.ShowHat;
            settings.ShowBag.Value = mod.Settings.ShowBag;
            settings.HideCostume.Value = mod.Settings.HideCostume;
            settings.ShowBackpack.Value = mod.Settings.ShowBackpack;
            settings.ShowBandage.Value = mod.Settings.ShowBandage;
            settings.ShowTail.Value = mod.Settings.ShowTail;
            SetSkin(settings.Skin.Value);
            lastTextureMod = mod;

            // Entry i dresses the i-th renderer under the skin.
            Renderer[] renderers = wizardGirl.Skin.GetComponentsInChildren<Renderer>(true);
            // Stops at the shorter of the two lists, so extra entries are ignored and extra
            // renderers keep their textures.
            for (int i = 0; i < mod.Textures.Count && i < renderers.Length; i++)
            {
                // Renderer.material gives this renderer its own material instance, so the change
                // does not reach other renderers that share the asset.
                Material material = renderers[i].material;
                material.mainTexture = LoadTexture(mod, mod.Textures[i].ColorPath);
                material.SetTexture(ShadowTexture, LoadTexture(mod, mod.Textures[i].ShadowsPath));
                material.SetTexture(HighlightTexture, LoadTexture(mod, mod.Textures[i].HighlightsPath));
            }
        }

        /// <summary>
        /// Starts from a 2x2 texture that LoadImage resizes when it succeeds. On failure it only
        /// logs, and the texture is still returned and assigned. A missing file makes ReadAllBytes
        /// throw, and nothing here catches it.
        /// </summary>
        private static Texture2D LoadTexture(TextureMod mod, string fileName)
        {
            Texture2D texture = new Texture2D(2, 2);
            texture.name = fileName;
            if (!ImageConversion.LoadImage(texture, File.ReadAllBytes(Path.Combine(mod.Path, fileName))))
            {
                Plugin.Log.LogWarning($"{mod.Name}: {fileName} is not a PNG image");
            }
            return texture;
        }

        /// <summary>
        /// Only marks the request. The work happens in Update on the first frame where Hook holds
        /// the character.
        /// </summary>
        public void FixSkin()
        {
            fixPending = true;
        }

        public void Update()
        {
            if (fixPending && Hook.Instance.WizardGirl != null)
            {
                fixPending = false;
                // With no mod applied since the last SetSkin, the saved skin index is put back
                // instead.
                TextureMod textureMod = lastTextureMod;
                if (textureMod != null) SetTextureMod(textureMod);
                else SetSkin(Hook.Instance.Settings.Skin.Value);
            }
        }
    }
}
