/*
 * Builds and reloads a texture mod folder from three texture images, a skin choice and a set of
 * display options. Each Add button reads an image into a preview and stores the file name, without
 * its folder, in one of three path fields. Save checks that all inputs are present and that the
 * names differ, then writes config.json from the form state and saves the three preview images
 * beside it under those names. Load does the reverse from a folder's config.json, and Clear resets
 * the form. The chosen skin decides which option checkboxes are enabled, and Save writes only the
 * enabled ones.
 */
using Newtonsoft.Json;

namespace CuteAndFunnyTool
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Both dialogs are created in Form1_Load, not in the constructor, so every click handler
        /// relies on the form having loaded first.
        /// </summary>
        private OpenFileDialog openFileDialog;
        private FolderBrowserDialog folderBrowserDialog;

        /// <summary>
        /// Each holds a file name without its folder, taken relative to the mod folder; null means
        /// no texture has been chosen, and Save refuses to run until all three are set.
        /// </summary>
        private String normalPath;
        private String shadowPath;
        private String shadowBrightPath;

        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "Add Texture";
            openFileDialog.Filter = "Image files (*.png;*.tga)|*.png;*.tga";

            folderBrowserDialog = new FolderBrowserDialog();
        }

        private void skinBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Maps the skin's list index to the options it supports. For example, 4 (SailorSuit)
            // enables hat and backpack, 6 (BearMuppet) only Hide Costume, 12 (Monica) hat and
            // bandage, 14 (BlackCat) only tail, and 9, 13, 16 and 17 none. Any other index,
            // including -1, enables only the hat. Only Enabled changes here, so a disabled box
            // keeps its tick but Save skips it. Show Bag is never touched.
            switch (skinBox.SelectedIndex)
            {
                case 4:
                    showHatCheckbox.Enabled = true;
                    hideCostumeCheckbox.Enabled = false;
                    showBackpackCheckbox.Enabled = true;
                    showBandageCheckbox.Enabled = false;
                    showTailCheckbox.Enabled = false;
                    break;
                case 6:
                    showHatCheckbox.Enabled = false;
                    hideCostumeCheckbox.Enabled = true;
                    showBackpackCheckbox.Enabled = false;
                    showBandageCheckbox.Enabled = false;
                    showTailCheckbox.Enabled = false;
                    break;
                case 12:
                    showHatCheckbox.Enabled = true;
                    hideCostumeCheckbox.Enabled = false;
                    showBackpackCheckbox.Enabled = false;
                    showBandageCheckbox.Enabled = true;
                    showTailCheckbox.Enabled = false;
                    break;
                case 14:
                    showHatCheckbox.Enabled = false;
                    hideCostumeCheckbox.Enabled = false;
                    showBackpackCheckbox.Enabled = false;
                    showBandageCheckbox.Enabled = false;
                    showTailCheckbox.Enabled = true;
                    break;
                case 9:
                case 13:
                case 16:
                case 17:
                    showHatCheckbox.Enabled = false;
                    hideCostumeCheckbox.Enabled = false;
                    showBackpackCheckbox.Enabled = false;
                    showBandageCheckbox.Enabled = false;
                    showTailCheckbox.Enabled = false;
                    break;
                default:
                    showHatCheckbox.Enabled = true;
                    hideCostumeCheckbox.Enabled = false;
                    showBackpackCheckbox.Enabled = false;
                    showBandageCheckbox.Enabled = false;
                    showTailCheckbox.Enabled = false;
                    break;
            }
        }

        private void normalButton_Click(object sender, EventArgs e)
        {
            if(openFileDialog.ShowDialog() == DialogResult.OK)
            {
                var image = ReadPickedImage();
                // On a cancelled dialog or an unreadable file, the preview and the path are both
                // left as they were, because the path is set only after the image loads.
                if (image == null) return;
                normalImage.Image = image;
                normalPath = openFileDialog.SafeFileName;
            }
        }

        private void shadowButton_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                var image = ReadPickedImage();
                if (image == null) return;
                shadowImage.Image = image;
                shadowPath = openFileDialog.SafeFileName;
            }
        }

        private void shadowBrightButton_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                var image = ReadPickedImage();
                if (image == null) return;
                shadowBrightImage.Image = image;
                shadowBrightPath = openFileDialog.SafeFileName;
            }
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            if (normalPath == null)
            {
                MessageBox.Show("Please select a Normal texture before saving", "Warning");
            }
            else if (shadowPath == null)
            {
                MessageBox.Show("Please select a Shadow texture before saving", "Warning");
            }
            else if (shadowBrightPath == null)
            {
                MessageBox.Show("Please select a ShadowBright texture before saving", "Warning");
            }
            else if (new[] { normalPath, shadowPath, shadowBrightPath }.Distinct(StringComparer.OrdinalIgnoreCase).Count() < 3)
            {
                MessageBox.Show("Please select textures with three different file names before saving", "Warning");
            }
            else if (skinBox.SelectedIndex == -1)
            {
                MessageBox.Show("Please select a skin before saving", "Warning");
            }
            else if (modNameInput.Text == String.Empty)
            {
                MessageBox.Show("Please enter a mod name before saving", "Warning");
            }

            else if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                DirectoryInfo directoryInfo;
                try
                {
                    // CreateDirectory also succeeds when the folder already exists, so saving into
                    // an existing mod folder reuses it and the writes below replace files of the
                    // same names.
                    directoryInfo = Directory.CreateDirectory(folderBrowserDialog.SelectedPath + "\\" + modNameInput.Text);
                }
                catch (Exception)
                {
                    MessageBox.Show("Ran into an exception while saving. Ensure your mod name is a valid folder name and that you have permission to save in that location.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                TextureModSettings settings = new TextureModSettings();
                // The skin is stored as its index in skinBox, so the order of the designer's item
                // list is what config.json records.
                settings.Skin = skinBox.SelectedIndex;
                settings.ShowBag = showBagCheckbox.Checked;
                // Options whose checkboxes are disabled are not assigned, and with
                // NullValueHandling.Ignore any property left null is omitted from the JSON. Show
                // Bag is written for every skin.
                if (showHatCheckbox.Enabled)
                {
                    settings.ShowHat = showHatCheckbox.Checked;
                }
                if (hideCostumeCheckbox.Enabled)
                {
                    settings.HideCostume = hideCostumeCheckbox.Checked;
                }
                if (showBackpackCheckbox.Enabled)
                {
                    settings.ShowBackpack = showBackpackCheckbox.Checked;
                }
                if (showBandageCheckbox.Enabled)
                {
                    settings.ShowBandage = showBandageCheckbox.Checked;
                }
                if (showTailCheckbox.Enabled)
                {
                    settings.ShowTail = showTailCheckbox.Checked;
                }

                var content = new TextureMod();
                content.Settings = settings;
                // The three names go into a single TextureChange in the order normal, shadow and
                // shadow-bright, which Load reads back as ColorPath, ShadowsPath and
                // HighlightsPath.
                content.Textures.Add(new TextureChange(normalPath, shadowPath, shadowBrightPath));
                File.WriteAllText(directoryInfo.FullName + "/config.json", JsonConvert.SerializeObject(content, Formatting.Indented, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore}));

                // The images are saved from the previews rather than copied from their source
                // files, under the same names written into config.json, so Load can find them.
                normalImage.Image.Save(directoryInfo.FullName + "/" + normalPath);
                shadowImage.Image.Save(directoryInfo.FullName + "/" + shadowPath);
                shadowBrightImage.Image.Save(directoryInfo.FullName + "/" + shadowBrightPath);

                MessageBox.Show("TextureMod created and saved successfully!", "Success");
            }
        }

        private void clearButton_Click(object sender, EventArgs e)
        {
            if(MessageBox.Show("Are you sure you want to start over?", "Notice", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Resets the form to the designer's starting state: Show Bag and Show Hat ticked,
                // and Show Hat the only skin option enabled. Clearing the three paths is what
                // makes Save ask for textures again.
                normalImage.Image = null;
                shadowImage.Image = null;
                shadowBrightImage.Image = null;
                skinBox.SelectedIndex = -1;
                modNameInput.Text = String.Empty;

                showBagCheckbox.Checked = true;
                showHatCheckbox.Checked = true;
                showHatCheckbox.Enabled = true;
                hideCostumeCheckbox.Checked = false;
                hideCostumeCheckbox.Enabled = false;
                showBackpackCheckbox.Checked = false;
                showBackpackCheckbox.Enabled = false;
                showBandageCheckbox.Checked = false;
                showBandageCheckbox.Enabled = false;
                showTailCheckbox.Checked = false;
                showTailCheckbox.Enabled = false;

                normalPath = null;
                shadowPath = null;
                shadowBrightPath = null;
            }
        }

        private void loadButton_Click(object sender, EventArgs e)
        {
            if(folderBrowserDialog.ShowDialog() == DialogResult.OK) {
                // config.json must sit directly in the chosen folder, and texture names are
                // resolved relative to that same folder.
                if(!File.Exists(folderBrowserDialog.SelectedPath + "/config.json"))
                {
                    MessageBox.Show("Unable to find config.json in selected folder.", "Error");
                    return;
                }
                TextureMod? m;
                try
                {
                    // The file is first parsed as a full TextureMod. Any exception falls back to
                    // parsing it as a bare list of TextureChange entries.
                    m = JsonConvert.DeserializeObject<TextureMod>(File.ReadAllText(folderBrowserDialog.SelectedPath + "/config.json"));
                } 
                catch
                {
                    //Backup in case the file is an older version holding only the texture list
                    try
                    {
                        var textures = JsonConvert.DeserializeObject<List<TextureChange>>(File.ReadAllText(folderBrowserDialog.SelectedPath + "/config.json"));
                        m = new TextureMod();
                        TextureModSettings settings = new TextureModSettings();
                        m.Textures = textures;
                        // A skin of -1 passes the null check below and leaves no skin selected, so
                        // Save will ask for one.
                        settings.Skin = -1;
                        m.Settings = settings;
                        MessageBox.Show("Older TextureMod version detected. The settings section will be empty.", "Warning");
                    } 
                    catch
                    {
                        MessageBox.Show("Failed to read data from config.json. Please ensure it is formatted correctly.", "Error");
                        return;
                    }
                }
                // Also rejects a JSON null document or one with no settings or no textures. No
                // form state has changed yet, so returning here leaves the form as it was.
                if (m == null || m.Settings == null || m.Textures == null || m.Textures.Count == 0)
                {
                    MessageBox.Show("Failed to read data from config.json. Please ensure it is formatted correctly.", "Error");
                    return;
                }
                if (m.Settings.Skin != null)
                {
                    // Changing SelectedIndex raises SelectedIndexChanged, which sets which options
                    // are enabled before the ticks below are applied.
                    skinBox.SelectedIndex = (int)m.Settings.Skin;
                }
                else
                {
                    MessageBox.Show("Failed to read Skin ID from config.json.", "Error");
                    return;
                }

                // Missing values fall back to the designer's defaults: bag and hat ticked, all
                // other options unticked.
                showBagCheckbox.Checked = m.Settings.ShowBag ?? true;
                showHatCheckbox.Checked = m.Settings.ShowHat ?? true;
                hideCostumeCheckbox.Checked = m.Settings.HideCostume ?? false;
                showBackpackCheckbox.Checked = m.Settings.ShowBackpack ?? false;
                showBandageCheckbox.Checked = m.Settings.ShowBandage ?? false;
                showTailCheckbox.Checked = m.Settings.ShowTail ?? false;

                // Only the first texture entry is used, and any further entries are ignored.
                normalPath = m.Textures[0].ColorPath;
                shadowPath = m.Textures[0].ShadowsPath;
                shadowBrightPath = m.Textures[0].HighlightsPath;

                try
                {
                    normalImage.Image = ReadImage(folderBrowserDialog.SelectedPath + "/" + normalPath);
                    shadowImage.Image = ReadImage(folderBrowserDialog.SelectedPath + "/" + shadowPath );
                    shadowBrightImage.Image = ReadImage(folderBrowserDialog.SelectedPath + "/" + shadowBrightPath);
                }
                catch
                {
                    // A missing or unreadable texture leaves no paths, so save asks for all three again.
                    normalPath = shadowPath = shadowBrightPath = null;
                    // The skin and option ticks from config.json have already been applied and
                    // stay in place after this error.
                    MessageBox.Show("Failed to read the textures named in config.json. Please ensure they are in the selected folder.", "Error");
                    return;
                }
                // The mod name is taken from the selected folder's name, so a later Save into that
                // folder's parent writes back into the same folder.
                modNameInput.Text = Path.GetFileName(folderBrowserDialog.SelectedPath);
            }
        }

        // The image is read from a copy of the file's bytes, so the file is not kept locked and
        // can be saved over.
        private static Image ReadImage(string path)
        {
            // The MemoryStream is not disposed, because Image.FromStream needs its stream for as
            // long as the image is in use.
            return Image.FromStream(new MemoryStream(File.ReadAllBytes(path)));
        }

        // A picked file that is not an image is reported and gives null.
        private Image? ReadPickedImage()
        {
            try
            {
                // FileName is the full path used for reading, while the Add handlers store only
                // SafeFileName.
                return ReadImage(openFileDialog.FileName);
            }
            catch
            {
                MessageBox.Show("Unable to read the selected image.", "Error");
                return null;
            }
        }
    }
}
