/*
 * A single persistent MonoBehaviour owns the settings, skin, freecam and menu managers and drives
 * them. Start loads texture mods, then the config, and subscribes to scene loads. Each Update
 * refreshes the cached WizardGirl from Game.sceneManager before ticking the menu, skin and freecam
 * managers, and OnGUI tints and draws the watermark and the menu window. Tabs reach these managers
 * through the static Instance. On quit the config is saved and the scene handler removed.
 */
using HarmonyLib;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;
using CuteAndFunnyHookBP.Managers;

namespace CuteAndFunnyHookBP
{
    class Hook : MonoBehaviour
    {
        public SettingsManager Settings = new SettingsManager();
        public SkinManager SkinManager = new SkinManager();
        public FreecamManager Freecam = new FreecamManager();
        public MenuManager Menu = new MenuManager();

        public static Hook Instance;
        public WizardGirlManage WizardGirl = null;

        private void Awake()
        {
            // A second copy destroys only this component, so Instance always points at the first
            // Hook and its managers.
            if (Instance != null)
            {
                Destroy(this);
            }
            else
            {
                Instance = this;
                DontDestroyOnLoad(this);
                Plugin.Log.LogWarning("CuteAndFunnyHook loaded!");
            }
        }

        private void Start()
        {
            SkinManager.LoadTextureMods();
            Settings.LoadConfig();
            SceneManager.sceneLoaded += SceneLoaded;
        }

        private void OnApplicationQuit()
        {
            Settings.SaveConfig();
            SceneManager.sceneLoaded -= SceneLoaded;
        }

        private void SceneLoaded(Scene scene, LoadSceneMode mode)
        {
            // Only scenes with a build index above 3 get FixSkin; indices 0 to 3 are skipped.
            if (scene.buildIndex > 3)
            {
                SkinManager.FixSkin();
            }
        }

        private void Update()
        {
            if (Game.sceneManager != null)
            {
                // WizardGirl keeps its last value while sceneManager is null; tabs read it and
                // skip drawing while it is null.
                WizardGirl = Game.sceneManager.wizardGirl;
            }

            Menu.Update();
            SkinManager.Update();
            Freecam.Update();
        }

        public void OnGUI()
        {
            // Menu colour channels are stored as 0–255 and scaled to 0–1 here, so 128 becomes
            // about 0.502.
            if (Settings.Rainbow.Value) GUI.color = Rainbow();
            else GUI.color = new Color(Settings.MenuR.Value / 255f, Settings.MenuG.Value / 255f, Settings.MenuB.Value / 255f);

            if (Settings.Watermark.Value || Menu.windowOpen)
            {
                GUI.Label(new Rect(140, 10, 150, 150), "CuteAndFunnyHook");
                GUI.Label(new Rect(140, 30, 150, 150), "v3.2 | UC VelleLia");

                if (Settings.Freecam.Value) GUI.Label(new Rect(140, 90, 150, 20), "Freecam Enabled");
            }

            if (Menu.windowOpen)
            {
                Game.instance.ui.customCursor.TryUpdateState(true);
                Menu.Window = GUI.Window(0, Menu.Window, DrawGUI, Menu.SelectedTabName);
            }
        }

        private void DrawGUI(int windowID)
        {
            switch (windowID)
            {
                case 0: Menu.Draw(); break;
            }
            GUI.DragWindow(new Rect(0, 0, 10000, 10000));
        }

        private Color Rainbow()
        {
            return Color.HSVToRGB(Mathf.PingPong((Time.time * Settings.RainbowSpeed.Value), 1), 0.5f, 1);
        }
    }
}
