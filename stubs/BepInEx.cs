/*
 * Stand-in for BepInEx, the plugin loader, which can't be had here: the plugin attribute and base
 * class, a log that writes to the console, and a config file kept under BepInEx/config. Chainloader
 * plays the loader's part: it creates each plugin class of an assembly and calls its Load.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using BepInEx.Configuration;
using BepInEx.Logging;
using BepInEx.Unity.IL2CPP;
using UnityEngine;

namespace BepInEx
{
    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute
    {
        public string GUID { get; }
        public string Name { get; }
        public string Version { get; }

        public BepInPlugin(string GUID, string Name, string Version)
        {
            this.GUID = GUID;
            this.Name = Name;
            this.Version = Version;
        }
    }

    public static class Paths
    {
        /// <summary>The game's folder; the host sets it before plugins load.</summary>
        public static string GameRootPath { get; set; } = Directory.GetCurrentDirectory();

        public static string BepInExRootPath { get => Path.Combine(GameRootPath, "BepInEx"); }
        public static string ConfigPath { get => Path.Combine(BepInExRootPath, "config"); }
        public static string PluginPath { get => Path.Combine(BepInExRootPath, "plugins"); }
    }

    public static class Chainloader
    {
        public static List<BasePlugin> LoadPlugins(Assembly assembly)
        {
            List<BasePlugin> plugins = new List<BasePlugin>();
            foreach (Type type in assembly.GetTypes().Where(type => type.GetCustomAttribute<BepInPlugin>() != null))
            {
                BepInPlugin info = type.GetCustomAttribute<BepInPlugin>();
                Console.WriteLine($"[Info   :   BepInEx] Loading [{info.Name} {info.Version}]");
                BasePlugin plugin = (BasePlugin)Activator.CreateInstance(type);
                plugin.Load();
                plugins.Add(plugin);
            }
            return plugins;
        }
    }
}

namespace BepInEx.Unity.IL2CPP
{
    public abstract class BasePlugin
    {
        public ManualLogSource Log { get; }
        public ConfigFile Config { get; }

        protected BasePlugin()
        {
            BepInPlugin info = GetType().GetCustomAttribute<BepInPlugin>();
            Log = new ManualLogSource(info.Name);
            Config = new ConfigFile(Path.Combine(Paths.ConfigPath, info.GUID + ".cfg"), false);
        }

        public abstract void Load();

        /// <summary>
        /// Each call here makes a new GameObject named after the type. BepInEx instead registers
        /// the type with IL2CPP and adds it to its own persistent manager object.
        /// </summary>
        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            return new GameObject(typeof(T).FullName).AddComponent<T>();
        }
    }
}

namespace BepInEx.Logging
{
    public class ManualLogSource
    {
        public string SourceName { get; }

        public ManualLogSource(string sourceName)
        {
            SourceName = sourceName;
        }

        public void LogInfo(object data) => Console.WriteLine($"[Info   :{SourceName}] {data}");

        public void LogWarning(object data) => Console.WriteLine($"[Warning:{SourceName}] {data}");
    }
}

namespace BepInEx.Configuration
{
    public abstract class ConfigEntryBase
    {
        public string Section { get; }
        public string Key { get; }
        public string Description { get; }
        public abstract object BoxedValue { get; set; }

        protected ConfigEntryBase(string section, string key, string description)
        {
            Section = section;
            Key = key;
            Description = description;
        }
    }

    public sealed class ConfigEntry<T> : ConfigEntryBase
    {
        /// <summary>
        /// Setting this only stores the value here. In BepInEx it raises SettingChanged and, with
        /// SaveOnConfigSet on by default, saves the file.
        /// </summary>
        public T Value { get; set; }

        public override object BoxedValue { get => Value; set => Value = (T)value; }

        internal ConfigEntry(string section, string key, T value, string description) : base(section, key, description)
        {
            Value = value;
        }
    }

    /// <summary>
    /// Settings in an ini-like file: "[Section]" headers, "Key = Value" lines and "#" comments. A value
    /// read from the file waits for its Bind, which turns it back into the setting's type.
    /// </summary>
    public class ConfigFile
    {
        public string ConfigFilePath { get; }

        private readonly List<ConfigEntryBase> entries = new List<ConfigEntryBase>();
        private readonly Dictionary<(string, string), string> saved = new Dictionary<(string, string), string>();

        public ConfigFile(string configPath, bool saveOnInit)
        {
            ConfigFilePath = configPath;
            Read();
            if (saveOnInit) Save();
        }

        /// <summary>
        /// Nothing is written to disk here. BepInEx saves the file after binding a new setting when
        /// SaveOnConfigSet is on, as it is by default.
        /// </summary>
        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description)
        {
            ConfigEntry<T> entry = entries.OfType<ConfigEntry<T>>().FirstOrDefault(e => e.Section == section && e.Key == key);
            if (entry != null) return entry;
            entry = new ConfigEntry<T>(section, key, defaultValue, description);
            if (saved.TryGetValue((section, key), out string text)) entry.BoxedValue = Parse(text, typeof(T));
            entries.Add(entry);
            return entry;
        }

        private void Read()
        {
            if (!File.Exists(ConfigFilePath)) return;
            string section = "";
            foreach (string raw in File.ReadAllLines(ConfigFilePath))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]")) section = line.Substring(1, line.Length - 2);
                else if (line.Length > 0 && !line.StartsWith("#") && line.Contains('='))
                {
                    string[] pair = line.Split('=', 2);
                    saved[(section, pair[0].Trim())] = pair[1].Trim();
                }
            }
        }

        /// <summary>
        /// Only bound entries are written, so keys read from the file but never bound are dropped.
        /// BepInEx writes those back too.
        /// </summary>
        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigFilePath));
            using StreamWriter writer = new StreamWriter(ConfigFilePath);
            foreach (IGrouping<string, ConfigEntryBase> section in entries.GroupBy(entry => entry.Section))
            {
                writer.WriteLine($"[{section.Key}]");
                foreach (ConfigEntryBase entry in section)
                {
                    writer.WriteLine();
                    writer.WriteLine($"## {entry.Description}");
                    writer.WriteLine($"# Setting type: {entry.BoxedValue.GetType().Name}");
                    writer.WriteLine($"{entry.Key} = {Convert.ToString(entry.BoxedValue, CultureInfo.InvariantCulture)}");
                }
                writer.WriteLine();
            }
        }

        private static object Parse(string text, Type type)
        {
            return type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
