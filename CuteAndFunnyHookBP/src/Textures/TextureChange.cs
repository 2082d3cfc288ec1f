/*
 * Decoded from one texture-mod JSON entry; each of the three image paths accepts a camelCase or an
 * all-lowercase key.
 */
using TinyJSON;

namespace CuteAndFunnyHookBP.Textures
{
    public class TextureChange
    {
        [DecodeAlias("colorPath", "colorpath")]
        public string ColorPath;

        [DecodeAlias("shadowsPath", "shadowspath")]
        public string ShadowsPath;

        [DecodeAlias("highlightsPath", "highlightspath")]
        public string HighlightsPath;
    }
}
