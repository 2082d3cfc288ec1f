/*
 * Per-mod outfit options decoded by TinyJSON; any key missing from the JSON keeps the default
 * here, so Skin stays -1, outside the 0–17 range the skin tab accepts, hat, bag, bandage and tail
 * show, the backpack is hidden and the costume kept.
 */
using TinyJSON;

namespace CuteAndFunnyHookBP.Textures
{
    public class TextureModSettings
    {
        [DecodeAlias("skin")]
        public int Skin = -1;

        [DecodeAlias("showHat", "showhat")]
        public bool ShowHat = true;

        [DecodeAlias("showBag", "showbag")]
        public bool ShowBag = true;

        [DecodeAlias("hideCostume", "hidecostume")]
        public bool HideCostume = false;

        [DecodeAlias("showBackpack", "showbackpack")]
        public bool ShowBackpack = false;

        [DecodeAlias("showBandage", "showbandage")]
        public bool ShowBandage = true;

        [DecodeAlias("showTail", "showtail")]
        public bool ShowTail = true;
    }
}
