/*
 * Plays the host: the game's folder is the first argument (default: the current folder). It builds a
 * level, loads the plugin as BepInEx does, then reads the player's actions from standard input, one a
 * line, and after each prints what the menu drew and what the plugin changed in the world:
 *   key Insert [frames]   press a key (and hold it for frames)
 *   click 260 250         left click at a screen point (GUI coordinates, from the top left)
 *   look 30 -10 [frames]  hold the right mouse button while the mouse moves by (30, -10) a frame
 *   frames 60             let frames pass
 *   scene 5               load the level with that build index
 *   quit                  quit the game (settings are saved)
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using BepInEx;
using UnityEngine;
using CuteAndFunnyHookBP;

Paths.GameRootPath = Path.GetFullPath(args.Length > 0 ? args[0] : ".");
Game.LoadLevel(1);
Chainloader.LoadPlugins(typeof(Plugin).Assembly);
Engine.RunFrames(1);

string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    float Number(int i, float otherwise) => words.Length > i ? float.Parse(words[i], CultureInfo.InvariantCulture) : otherwise;

    Console.WriteLine($"> {line}");
    switch (words[0])
    {
        case "key": Engine.PressKey(Enum.Parse<KeyCode>(words[1]), (int)Number(2, 1)); break;
        case "click": Engine.Click(Number(1, 0), Number(2, 0)); break;
        case "look": Engine.Look(Number(1, 0), Number(2, 0), (int)Number(3, 1)); break;
        case "frames": Engine.RunFrames((int)Number(1, 1)); break;
        case "scene": Game.LoadLevel((int)Number(1, 0)); Engine.RunFrames(1); break;
        case "quit": Engine.Quit(); return;
        default: Console.WriteLine("unknown action"); continue;
    }

    foreach (DrawnControl control in GUI.Drawn) Console.WriteLine($"  {control}");
    WizardGirlManage girl = Game.sceneManager.wizardGirl;
    Transform parts = girl.Skin.transform;
    Console.WriteLine($"  costume: {girl.skin}; parts: " + string.Join(", ", Enumerable.Range(0, parts.childCount)
        .Select(i => parts.GetChild(i).gameObject).Select(part => $"{part.name} {(part.active ? "on" : "off")}")));
    foreach (Renderer renderer in girl.Skin.GetComponentsInChildren<Renderer>(true))
    {
        Material material = renderer.material;
        Console.WriteLine($"  {renderer.gameObject.name} textures: " + string.Join(", ", new[] { "_MainTex", "_ShadowTex", "_HighlightTex" }
            .Select(property => material.GetTexture(property) is Texture texture ? $"{property} {texture.name} {texture.width}x{texture.height}" : $"{property} -")));
    }
    Transform camera = Camera.main.transform;
    Console.WriteLine($"  camera: position {camera.position}, rotation {camera.eulerAngles}");
    Console.WriteLine($"  player information {(Game.playerInformationVisible ? "shown" : "hidden")}, UI canvas {(Game.instance.ui.uiCanvasRoot.gameObject.active ? "shown" : "hidden")}, cursor {(Game.instance.ui.customCursor.shown ? "shown" : "hidden")}, GUI tint {(GUI.Drawn.Count > 0 ? GUI.Drawn[0].Color.ToString() : "-")}");
}
Engine.Quit();
