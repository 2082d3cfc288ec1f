/*
 * TinyJSON fills Settings and Textures from a mod's JSON; Path and Name are excluded, so they stay
 * null unless assigned after decoding.
 */
using System;
using System.Collections.Generic;
using TinyJSON;

namespace CuteAndFunnyHookBP.Textures
{
    [Serializable]
    public class TextureMod
    {
        [Exclude]
        public string Path;

        [Exclude]
        public string Name;

        [DecodeAlias("settings")]
        public TextureModSettings Settings;

        [DecodeAlias("textures")]
        public List<TextureChange> Textures = new List<TextureChange>();
    }
}
