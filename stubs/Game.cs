/*
 * Stand-in for the game the plugin runs in, which can't be had here: its static Game with the UI and
 * the scene manager's WizardGirl, whose Skin object holds the costume's parts. LoadLevel builds a small
 * level (the girl with her accessories and their materials, a camera, the UI) and announces it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public enum GameSkin
{
    Witch, Necromancer, Vampire, Maid, SailorSuit, Swimsuit, BearMuppet, Bunny, MidnightKitty,
    ChineseDress, Nurse, Tania, Monica, Vanessa, BlackCat, DragonPrincess, KnittedUniform, LandMineGirl,
}

public class Game
{
    public static Game instance;
    public static GameSceneManager sceneManager;
    public static bool playerInformationVisible = true;

    public GameUI ui;

    public static void SetPlayerInformationVisible(bool visible) => playerInformationVisible = visible;

    /// <summary>The parts every costume here has; those with a renderer come first.</summary>
    public static readonly string[] Parts = { "Body", "Costume", "Hat", "Bag", "SchoolBag", "Bandage", "Tail" };

    public static void LoadLevel(int buildIndex)
    {
        GameObject girl = new GameObject("WizardGirl");
        WizardGirlManage wizardGirl = girl.AddComponent<WizardGirlManage>();
        wizardGirl.Skin = new GameObject("Skin");
        wizardGirl.Skin.transform.SetParent(girl.transform);
        foreach (string part in Parts)
        {
            GameObject child = new GameObject(part);
            child.transform.SetParent(wizardGirl.Skin.transform);
            if (part == "Body" || part == "Costume") child.AddComponent<Renderer>();
        }

        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 1, -10);

        GameObject ui = new GameObject("UI");
        instance = new Game { ui = new GameUI { customCursor = ui.AddComponent<CustomCursor>(), uiCanvasRoot = new GameObject("Canvas").transform } };
        sceneManager = new GameSceneManager { wizardGirl = wizardGirl };
        playerInformationVisible = true;
        SceneManager.LoadScene(buildIndex);
    }
}

public class GameUI
{
    public CustomCursor customCursor;
    public Transform uiCanvasRoot;
}

public class CustomCursor : MonoBehaviour
{
    public bool shown;

    // In play the game hides its cursor every frame; whatever wants it asks again after that.
    private void Update() => shown = false;

    public void TryUpdateState(bool show) => shown = show;
}

public class GameSceneManager
{
    public WizardGirlManage wizardGirl;
}

public class WizardGirlManage : MonoBehaviour
{
    public GameObject Skin;
    public GameSkin skin;

    /// <summary>Puts on a costume, which comes with all of its parts showing.</summary>
    public void ChangeSkin(GameSkin costume)
    {
        skin = costume;
        for (int i = 0; i < Skin.transform.childCount; i++) Skin.transform.GetChild(i).gameObject.active = true;
    }
}
