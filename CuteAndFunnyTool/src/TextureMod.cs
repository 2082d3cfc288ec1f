using Newtonsoft.Json;

namespace CuteAndFunnyTool
{
    // The config.json of a texture mod, under the keys the plugin decodes.
    public class TextureMod
    {
        [JsonProperty("settings")]
        public TextureModSettings? Settings;

        [JsonProperty("textures")]
        public List<TextureChange> Textures = new List<TextureChange>();
    }

    // A null setting is left out of config.json, so the plugin keeps its own default for it.
    public class TextureModSettings
    {
        [JsonProperty("skin")]
        public int? Skin;

        [JsonProperty("showHat")]
        public bool? ShowHat;

        [JsonProperty("showBag")]
        public bool? ShowBag;

        [JsonProperty("hideCostume")]
        public bool? HideCostume;

        [JsonProperty("showBackpack")]
        public bool? ShowBackpack;

        [JsonProperty("showBandage")]
        public bool? ShowBandage;

        [JsonProperty("showTail")]
        public bool? ShowTail;
    }

    // One texture entry: the file names of the Normal, Shadow and ShadowBright images.
    public class TextureChange
    {
        [JsonProperty("colorPath")]
        public string ColorPath;

        [JsonProperty("shadowsPath")]
        public string ShadowsPath;

        [JsonProperty("highlightsPath")]
        public string HighlightsPath;

        public TextureChange(string colorPath, string shadowsPath, string highlightsPath)
        {
            ColorPath = colorPath;
            ShadowsPath = shadowsPath;
            HighlightsPath = highlightsPath;
        }
    }
}
