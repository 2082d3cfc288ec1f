/*
 * Each test gets its own temporary game folder and a redirected console. The constructor loads
 * level 1 and the plugin, and Dispose quits, restores the console and deletes the folder. Tests
 * act only through Engine key presses and clicks placed on controls found in GUI.Drawn, then check
 * the scene, the settings and the captured log. Hook.Instance, MenuManager.WaitingForInput, Paths
 * and Console.Out are static and shared between tests, which is why parallel runs are disabled and
 * Quit resets them.
 */
using System;
using System.IO;
using System.Linq;
using BepInEx;
using UnityEngine;
using CuteAndFunnyHookBP.Managers;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CuteAndFunnyHookBP.Tests
{
    // Each test is a game session: a level is built, the plugin loaded as BepInEx does, and the player
    // presses keys and clicks what the menu drew, frame by frame.
    public class HookTests : IDisposable
    {
        /// <summary>
        /// A new Guid per test keeps one test's config file and mods out of the next.
        /// </summary>
        private readonly string gameRoot = Path.Combine(Path.GetTempPath(), "cuteandfunnyhook-" + Guid.NewGuid());
        /// <summary>
        /// Captures everything written to the console, so tests can search it for the plugin's log
        /// lines such as "Skipped texture mod" or "GUI Error".
        /// </summary>
        private readonly StringWriter log = new StringWriter();
        /// <summary>
        /// The writer in place before redirection, put back in Dispose.
        /// </summary>
        private readonly TextWriter console = Console.Out;

        /// <summary>
        /// The console is redirected before Start so the load message is captured, and the game
        /// root is set before Start so the config file lands in the temporary folder.
        /// </summary>
        public HookTests()
        {
            Console.SetOut(log);
            Paths.GameRootPath = gameRoot;
            Start();
        }

        /// <summary>
        /// Quit runs before the folder is deleted, so the settings are saved into a folder that
        /// still exists.
        /// </summary>
        public void Dispose()
        {
            Quit();
            Console.SetOut(console);
            Directory.Delete(gameRoot, true);
        }

        /// <summary>
        /// Same start sequence as the example host. The single frame lets the plugin draw once, so
        /// GUI.Drawn already holds the watermark when a test begins.
        /// </summary>
        private static void Start()
        {
            Game.LoadLevel(1);
            Chainloader.LoadPlugins(typeof(Plugin).Assembly);
            Engine.RunFrames(1);
        }

        /// <summary>
        /// Clearing Hook.Instance lets the next Start build a new Hook. WaitingForInput is static
        /// and would otherwise carry into the next session.
        /// </summary>
        private static void Quit()
        {
            Engine.Quit();
            Hook.Instance = null;
            MenuManager.WaitingForInput = false;
        }

        /// <summary>
        /// Read through Hook.Instance each time, so after Quit and Start it returns the new
        /// session's settings.
        /// </summary>
        private static SettingsManager Settings { get => Hook.Instance.Settings; }

        /// <summary>
        /// Returns null when no control has this kind and text; Press then fails on the null.
        /// </summary>
        private static DrawnControl Drawn(string kind, string text) => GUI.Drawn.FirstOrDefault(c => c.Kind == kind && c.Text == text);

        /// <summary>
        /// Clicks the control's centre. For example, the Texture Mods button at (105, 170, 150, 50)
        /// is clicked at (180, 195).
        /// </summary>
        private static void Press(string kind, string text)
        {
            DrawnControl control = Drawn(kind, text);
            Engine.Click(control.Rect.x + control.Rect.width / 2, control.Rect.y + control.Rect.height / 2);
        }

        // Clicks the first slider drawn after the given text, at that fraction of its width.
        private static void Slide(string after, float fraction)
        {
            // SkipWhile starts at the first control whose text equals after. First throws if no
            // slider follows. The click lands one pixel below the slider's top edge.
            DrawnControl slider = GUI.Drawn.SkipWhile(c => c.Text != after).First(c => c.Kind == "Slider");
            Engine.Click(slider.Rect.x + fraction * slider.Rect.width, slider.Rect.y + 1);
        }

        /// <summary>
        /// Insert is pressed only when the window is closed, since pressing it again would close
        /// it. The extra frame draws the chosen tab's controls.
        /// </summary>
        private static void OpenTab(string name)
        {
            if (!Hook.Instance.Menu.windowOpen) Engine.PressKey(KeyCode.Insert);
            Press("Button", name);
            Engine.RunFrames(1);
        }

        /// <summary>
        /// Throws when the skin has no child of that name, because Find returns null.
        /// </summary>
        private static GameObject Part(string name) => Game.sceneManager.wizardGirl.Skin.transform.Find(name).gameObject;

        /// <summary>
        /// Builds 33 bytes: the 16 listed bytes, then width at offset 16 and height at offset 20,
        /// each with BitConverter's byte order reversed, and zeros elsewhere. On a little-endian
        /// machine, 64 becomes 0, 0, 0, 64. The mod test expects such files to load as 64x32 and 16
        /// wide.
        /// </summary>
        private static byte[] Png(int width, int height)
        {
            byte[] png = new byte[33];
            new byte[] { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82 }.CopyTo(png, 0);
            BitConverter.GetBytes(width).Reverse().ToArray().CopyTo(png, 16);
            BitConverter.GetBytes(height).Reverse().ToArray().CopyTo(png, 20);
            return png;
        }

        /// <summary>
        /// Every mod gets the same three files: a 64x32 normal.png, a 16x16 shadow.png, and a
        /// bright.png holding text, so LoadTexture logs a warning for it.
        /// </summary>
        private string WriteMod(string name, string config)
        {
            string folder = Path.Combine(Paths.PluginPath, "TextureMods", name);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "config.json"), config);
            File.WriteAllBytes(Path.Combine(folder, "normal.png"), Png(64, 32));
            File.WriteAllBytes(Path.Combine(folder, "shadow.png"), Png(16, 16));
            File.WriteAllText(Path.Combine(folder, "bright.png"), "not an image");
            return folder;
        }

        /// <summary>
        /// One entry under the keys TextureChange decodes. It serves both as an older mod's whole
        /// config and as a newer mod's "textures" value.
        /// </summary>
        private const string Textures = "[{\"colorPath\": \"normal.png\", \"shadowsPath\": \"shadow.png\", \"highlightsPath\": \"bright.png\"}]";

        [Fact]
        public void LoadAddsOneHookAndASecondDestroysOnlyItself()
        {
            GameObject second = new GameObject("Second");
            second.AddComponent<Hook>();

            Assert.Single(Engine.Behaviours.OfType<Hook>());
            Assert.Same(Engine.Behaviours.OfType<Hook>().Single(), Hook.Instance);
            Assert.Empty(second.GetComponentsInChildren<Hook>());
            Assert.Single(log.ToString().Split('\n'), l => l.Contains("CuteAndFunnyHook loaded!"));
        }

        [Fact]
        public void SettingsAreSavedOnQuitAndComeBackAtStart()
        {
            OpenTab("Settings");
            Press("Toggle", "Rainbow");
            Slide("Speed", 0.5f);
            Press("Button", "Insert");
            Engine.PressKey(KeyCode.F2);
            Quit();

            Start();

            Assert.True(Settings.Rainbow.Value);
            Assert.Equal(0.505f, Settings.RainbowSpeed.Value, 0.001f);
            Assert.Equal(KeyCode.F2, Settings.MenuKey.Value);
            Assert.Equal(255, Settings.MenuR.Value);
        }

        [Fact]
        public void MenuKeyOpensTheWindowWhoseTabsSwitchAndShowTheCursor()
        {
            Assert.Null(Drawn("Window", "Skin"));
            Engine.PressKey(KeyCode.Insert);
            Assert.NotNull(Drawn("Window", "Skin"));
            Assert.True(Game.instance.ui.customCursor.shown);
            Assert.Equal(new Rect(105, 170, 150, 50), Drawn("Button", "Texture Mods").Rect);

            OpenTab("Freecam");
            Assert.NotNull(Drawn("Window", "Freecam"));
            Assert.NotNull(Drawn("Button", "Hide UI"));

            Engine.PressKey(KeyCode.Insert);
            Assert.DoesNotContain(GUI.Drawn, c => c.Kind == "Window");
            Assert.False(Game.instance.ui.customCursor.shown);
        }

        [Fact]
        public void OverlayFollowsWatermarkMenuAndFreecamInTheMenuColour()
        {
            Assert.NotNull(Drawn("Label", "CuteAndFunnyHook"));
            Settings.Watermark.Value = false;
            Settings.MenuR.Value = 128;
            Engine.RunFrames(1);
            Assert.Empty(GUI.Drawn);

            Settings.Freecam.Value = true;
            Engine.PressKey(KeyCode.Insert);
            Assert.NotNull(Drawn("Label", "Freecam Enabled"));
            Assert.Equal(0.502f, GUI.Drawn[0].Color.r, 0.001f);
            Assert.All(GUI.Drawn, c => Assert.Equal(1f, c.Color.g));

            Settings.Rainbow.Value = true;
            Engine.RunFrames(1);
            Assert.Equal(Color.HSVToRGB(Mathf.PingPong(Time.time * 0.25f, 1), 0.5f, 1), GUI.Drawn[0].Color);
        }

        [Fact]
        public void KeyButtonTakesTheNextKeyAsTheMenuKeyWithoutToggling()
        {
            OpenTab("Settings");
            Slide("Menu Red", 0.5f);
            Assert.Equal(128, Settings.MenuR.Value);

            Press("Button", "Insert");
            Assert.NotNull(Drawn("Label", "Press a Key..."));
            Engine.PressKey(KeyCode.M);

            Assert.True(Hook.Instance.Menu.windowOpen);
            Assert.Equal(KeyCode.M, Settings.MenuKey.Value);
            Assert.NotNull(Drawn("Button", "M"));
            Engine.PressKey(KeyCode.Insert);
            Assert.True(Hook.Instance.Menu.windowOpen);
            Engine.PressKey(KeyCode.M);
            Assert.False(Hook.Instance.Menu.windowOpen);
        }

        [Fact]
        public void SkinTabSetsTheCostumeItsAccessoriesAndViewsItsParts()
        {
            OpenTab("Skin");
            Slide("Settings", 6.5f / 17);
            Assert.NotNull(Drawn("Label", "BearMuppet"));
            Press("Toggle", "Hide Costume");
            Press("Toggle", "Show Bag");
            Press("Button", "Set Skin");

            Assert.Equal(GameSkin.BearMuppet, Game.sceneManager.wizardGirl.skin);
            Assert.False(Part("Costume").active);
            Assert.False(Part("Bag").active);
            Assert.True(Part("Hat").active);

            Press("Toggle", "Object Viewer");
            Engine.RunFrames(1);
            Press("Toggle", "2: Hat");
            Assert.False(Part("Hat").active);
            Press("Toggle", "Object Viewer");
            Assert.DoesNotContain("GUI Error", log.ToString());
        }

        [Fact]
        public void TextureModsLoadSkipBrokenOnesAndApply()
        {
            WriteMod("New", "{\n  \"settings\": {\n    \"skin\": 4,\n    \"showHat\": false,\n    \"showBag\": true,\n    \"showBackpack\": true\n  },\n  \"textures\": " + Textures + "\n}");
            WriteMod("Old", Textures);
            WriteMod("Broken", "{\"settings\": ");
            OpenTab("Texture Mods");
            Press("Button", "Reload All");
            Engine.RunFrames(1);

            Assert.Equal(new[] { "New", "Old" }, GUI.Drawn.SkipWhile(c => c.Text != "Reload All").Skip(1).Select(c => c.Text));
            Assert.Contains("Skipped texture mod Broken", log.ToString());

            Press("Button", "New");
            Assert.Equal(4, Settings.Skin.Value);
            Assert.False(Settings.ShowHat.Value);
            Assert.Equal(GameSkin.SailorSuit, Game.sceneManager.wizardGirl.skin);
            Assert.True(Part("SchoolBag").active);
            Assert.False(Part("Hat").active);
            Material body = Part("Body").GetComponentsInChildren<Renderer>()[0].material;
            Assert.Equal((64, 32), (body.mainTexture.width, body.mainTexture.height));
            Assert.Equal(16, body.GetTexture(SkinManager.ShadowTexture).width);
            Assert.Contains("New: bright.png is not a PNG image", log.ToString());

            Press("Button", "Old");
            Assert.Equal(GameSkin.SailorSuit, Game.sceneManager.wizardGirl.skin);
            Assert.True(Settings.ShowHat.Value);
        }

        [Fact]
        public void FreecamMovesAndTurnsTheCameraAndUiHidesAndShows()
        {
            OpenTab("Freecam");
            Press("Toggle", "Freecam");
            Engine.PressKey(KeyCode.I, 60);
            Assert.Equal(-5f, Camera.main.transform.position.z, 0.01f);

            Engine.Look(90, 0);
            Engine.PressKey(KeyCode.I, 60);
            Assert.Equal(5f, Camera.main.transform.position.x, 0.01f);

            Press("Button", "Hide UI");
            Assert.False(Game.playerInformationVisible);
            Assert.False(Game.instance.ui.uiCanvasRoot.gameObject.active);
            Press("Button", "Show UI");
            Assert.True(Game.instance.ui.uiCanvasRoot.gameObject.active);

            Press("Toggle", "Freecam");
            Engine.PressKey(KeyCode.I, 60);
            Assert.Equal(5f, Camera.main.transform.position.x, 0.01f);
        }

        [Fact]
        public void LevelsAboveThreeGetTheSavedSkinAgain()
        {
            OpenTab("Skin");
            Slide("Settings", 6.5f / 17);
            Press("Button", "Set Skin");

            Game.LoadLevel(5);
            Engine.RunFrames(1);
            Assert.Equal(GameSkin.BearMuppet, Game.sceneManager.wizardGirl.skin);

            Game.LoadLevel(2);
            Engine.RunFrames(1);
            Assert.Equal(GameSkin.Witch, Game.sceneManager.wizardGirl.skin);
        }
    }
}
