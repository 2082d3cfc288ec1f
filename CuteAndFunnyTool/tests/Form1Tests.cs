/*
 * Each test builds a fresh Form1, a temporary folder holding three 4x2 bitmaps, and a running
 * timer. ShowDialog and message boxes block the test thread until closed, so each expected
 * dialog's answer is queued before the click that opens it and runs later on a timer tick. Field
 * reads private members by reflection, both the form's controls and the internals of Mono's
 * dialogs. Click checks that the queue is empty afterwards, and tests compare the collected
 * message texts in order.
 */
using System.Reflection;
using CuteAndFunnyTool;
using Newtonsoft.Json.Linq;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CuteAndFunnyTool.Tests
{
    // Drives Form1 as a user does: buttons are clicked, and each modal dialog or message box it opens
    // is answered from a timer that runs inside that dialog's message loop.
    public class Form1Tests : IDisposable
    {
        /// <summary>
        /// Created per test and disposed in Dispose.
        /// </summary>
        private readonly Form1 form = new Form1();
        private readonly string dir = Path.Combine(Path.GetTempPath(), "cuteandfunnytool-" + Guid.NewGuid());
        /// <summary>
        /// First in, first out: one answer per expected dialog, in the order the dialogs appear.
        /// </summary>
        private readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        /// <summary>
        /// Texts of the message boxes answered so far, in order.
        /// </summary>
        private readonly List<string> shown = new List<string>();
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, including inside a modal dialog's message
        /// loop, which is what lets it answer while the test thread waits in PerformClick.
        /// </summary>
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 250 };
        /// <summary>
        /// The dialog found on the previous tick, used to require two ticks on the same dialog
        /// before it is answered.
        /// </summary>
        private Form seen;

        public Form1Tests()
        {
            Directory.CreateDirectory(dir);
            foreach (string name in new[] { "normal.png", "shadow.png", "bright.png" })
            {
                using (var bitmap = new Bitmap(4, 2))
                {
                    bitmap.Save(Path.Combine(dir, name));
                }
            }
            timer.Tick += (sender, e) =>
            {
                // The last visible form in OpenForms other than the main form, or null when no
                // dialog is open.
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != form && f.Visible);
                // A dialog is answered on the second tick that finds it, once Mono has finished showing it.
                if (dialog != null && dialog == seen && answers.Count > 0)
                {
                    // Answers are consumed only here, so a dialog that never appears leaves its
                    // answer queued and fails Click.
                    answers.Dequeue()(dialog);
                }
                seen = dialog;
            };
            timer.Start();
            form.Show();
            // Mono's file picker hangs when it opens in a folder that is gone, such as an earlier test's.
            ((OpenFileDialog)Field(form, "openFileDialog")).InitialDirectory = dir;
        }

        public void Dispose()
        {
            timer.Dispose();
            form.Dispose();
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Walks up the base types with DeclaredOnly, because GetField with NonPublic does not
        /// return private fields declared in a base class. Throws MissingFieldException when no
        /// type declares the name.
        /// </summary>
        private static object Field(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    return field.GetValue(owner);
                }
            }
            throw new MissingFieldException(name);
        }

        /// <summary>
        /// The cast throws InvalidCastException when the field holds another type.
        /// </summary>
        private T Control<T>(string name) => (T)Field(form, name);

        // The user types the file's path and presses Open.
        private void PickFile(string path)
        {
            // The answer types the full path into the picker's file name box and presses its open
            // button.
            answers.Enqueue(dialog =>
            {
                // The OpenFileDialog component is not itself the shown Form, so its internals are
                // read from the form's field rather than from the dialog argument.
                object picker = Field(form, "openFileDialog");
                ((ComboBox)Field(picker, "fileNameComboBox")).Text = path;
                ((Button)Field(picker, "openSaveButton")).PerformClick();
            });
        }

        // The user selects the folder and presses OK.
        private void PickFolder(string path)
        {
            answers.Enqueue(dialog =>
            {
                // Same pattern as PickFile: the component comes from the form's field, its
                // SelectedPath is set, and its OK button is pressed.
                object picker = Field(form, "folderBrowserDialog");
                ((FolderBrowserDialog)picker).SelectedPath = path;
                ((Button)Field(picker, "okButton")).PerformClick();
            });
        }

        // The user reads the message box and presses one of its buttons.
        private void Reply(string button = "OK")
        {
            // Records the box's text, then presses the first button whose text matches; First
            // throws when there is none.
            answers.Enqueue(dialog =>
            {
                shown.Add((string)Field(dialog, "msgbox_text"));
                dialog.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
            });
        }

        /// <summary>
        /// PerformClick returns only after any modal dialog it opened has closed, so an answer
        /// still queued means an expected dialog never appeared.
        /// </summary>
        private void Click(string button)
        {
            Control<Button>(button).PerformClick();
            Assert.Empty(answers);
        }

        /// <summary>
        /// Fills every input that Save checks, in the order it checks them. Afterwards the path
        /// fields hold bare file names.
        /// </summary>
        private void FillAll(string modName)
        {
            PickFile(Path.Combine(dir, "normal.png"));
            Click("normalButton");
            PickFile(Path.Combine(dir, "shadow.png"));
            Click("shadowButton");
            PickFile(Path.Combine(dir, "bright.png"));
            Click("shadowBrightButton");
            Control<ComboBox>("skinBox").SelectedIndex = 4;
            Control<TextBox>("modNameInput").Text = modName;
        }

        /// <summary>
        /// Copies the three 4x2 images into a new subfolder beside the given config.json and
        /// returns that folder.
        /// </summary>
        private string WriteMod(string name, string config)
        {
            string folder = Path.Combine(dir, name);
            Directory.CreateDirectory(folder);
            foreach (string image in new[] { "normal.png", "shadow.png", "bright.png" })
            {
                File.Copy(Path.Combine(dir, image), Path.Combine(folder, image));
            }
            File.WriteAllText(Path.Combine(folder, "config.json"), config);
            return folder;
        }

        /// <summary>
        /// Compact JSON whose reparsed form is compared with the saved "textures" array.
        /// </summary>
        private const string Textures = "[{\"colorPath\":\"normal.png\",\"shadowsPath\":\"shadow.png\",\"highlightsPath\":\"bright.png\"}]";

        [Fact]
        public void StartOpensTheTitledWindowWithItsIcon()
        {
            Assert.Equal("CuteAndFunnyTool v1.1", form.Text);
            using (Form plain = new Form())
            {
                Assert.NotSame(plain.Icon, form.Icon);
            }
        }

        [Fact]
        public void AddButtonsShowThePickedImageAndKeepItsName()
        {
            FillAll("unused");

            Assert.Equal(4, Control<PictureBox>("normalImage").Image.Width);
            Assert.NotNull(Control<PictureBox>("shadowImage").Image);
            Assert.NotNull(Control<PictureBox>("shadowBrightImage").Image);
            Assert.Equal(new[] { "normal.png", "shadow.png", "bright.png" },
                new[] { Field(form, "normalPath"), Field(form, "shadowPath"), Field(form, "shadowBrightPath") });

            // A TGA file, which the picker offers, cannot be read as an image.
            File.WriteAllBytes(Path.Combine(dir, "normal.tga"), new byte[] { 0, 0, 2, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 0, 1, 0, 32, 8, 0, 0, 255, 255 });
            PickFile(Path.Combine(dir, "normal.tga"));
            Reply();
            Click("normalButton");
            Assert.Equal(new[] { "Unable to read the selected image." }, shown);
            Assert.Equal("normal.png", Field(form, "normalPath"));
        }

        [Fact]
        public void ChoosingASkinEnablesOnlyItsCheckboxes()
        {
            Control<ComboBox>("skinBox").SelectedIndex = 12;

            Assert.Equal(new[] { true, true, false, false, true, false },
                new[] { "showHatCheckbox", "showBagCheckbox", "hideCostumeCheckbox", "showBackpackCheckbox", "showBandageCheckbox", "showTailCheckbox" }
                    .Select(name => Control<CheckBox>(name).Enabled));
        }

        [Fact]
        public void SaveWarnsOfTheFirstMissingInput()
        {
            Reply();
            Click("saveButton");
            PickFile(Path.Combine(dir, "normal.png"));
            Click("normalButton");
            Reply();
            Click("saveButton");
            PickFile(Path.Combine(dir, "shadow.png"));
            Click("shadowButton");
            Reply();
            Click("saveButton");
            PickFile(Path.Combine(dir, "bright.png"));
            Click("shadowBrightButton");
            Reply();
            Click("saveButton");
            Control<ComboBox>("skinBox").SelectedIndex = 0;
            Reply();
            Click("saveButton");

            Assert.Equal(new[] { "Normal texture", "Shadow texture", "ShadowBright texture", "skin", "mod name" }
                .Select(input => $"Please select a {input} before saving".Replace("select a mod", "enter a mod")), shown);
        }

        [Fact]
        public void SaveWritesConfigAndImagesIntoTheModFolder()
        {
            FillAll("My Mod");
            Control<CheckBox>("showHatCheckbox").Checked = false;
            PickFolder(dir);
            Reply();
            Click("saveButton");

            string folder = Path.Combine(dir, "My Mod");
            JObject config = JObject.Parse(File.ReadAllText(Path.Combine(folder, "config.json")));
            Assert.Equal("{\"skin\":4,\"showHat\":false,\"showBag\":true,\"showBackpack\":false}", config["settings"].ToString(Newtonsoft.Json.Formatting.None));
            Assert.Equal(JArray.Parse(Textures).ToString(), config["textures"].ToString());
            Assert.True(new[] { "normal.png", "shadow.png", "bright.png" }.All(image => File.Exists(Path.Combine(folder, image))));
            Assert.Equal(new[] { "TextureMod created and saved successfully!" }, shown);
        }

        [Fact]
        public void SaveReportsAModNameThatCannotBeAFolder()
        {
            // An image already stands under that name in the chosen folder.
            FillAll("normal.png");
            PickFolder(dir);
            Reply();
            Click("saveButton");

            Assert.StartsWith("Ran into an exception while saving.", shown.Single());
        }

        [Fact]
        public void LoadFillsTheForm()
        {
            PickFolder(WriteMod("Loaded", "{\"settings\":{\"skin\":12,\"showHat\":false,\"showBag\":false,\"showBandage\":true},\"textures\":" + Textures + "}"));
            Click("loadButton");

            Assert.Equal(12, Control<ComboBox>("skinBox").SelectedIndex);
            Assert.False(Control<CheckBox>("showHatCheckbox").Checked);
            Assert.False(Control<CheckBox>("showBagCheckbox").Checked);
            Assert.True(Control<CheckBox>("showBandageCheckbox").Checked);
            Assert.NotNull(Control<PictureBox>("shadowBrightImage").Image);
            Assert.Equal("Loaded", Control<TextBox>("modNameInput").Text);
            Assert.Empty(shown);
        }

        [Fact]
        public void LoadTakesAnOlderBareArrayWithAWarningAndNoSkin()
        {
            Control<ComboBox>("skinBox").SelectedIndex = 3;
            PickFolder(WriteMod("Older", Textures));
            Reply();
            Click("loadButton");

            Assert.Equal(new[] { "Older TextureMod version detected. The settings section will be empty." }, shown);
            Assert.Equal(-1, Control<ComboBox>("skinBox").SelectedIndex);
            Assert.Equal("shadow.png", Field(form, "shadowPath"));
            Assert.NotNull(Control<PictureBox>("normalImage").Image);
        }

        [Fact]
        public void LoadReportsAMissingConfigUnreadableJsonAndAMissingSkin()
        {
            string empty = Path.Combine(dir, "Empty");
            Directory.CreateDirectory(empty);
            foreach (string folder in new[] { empty, WriteMod("Broken", "{\"settings\":"), WriteMod("NoSkin", "{\"settings\":{},\"textures\":" + Textures + "}"),
                WriteMod("NoImage", "{\"settings\":{\"skin\":1},\"textures\":[{\"colorPath\":\"normal.png\",\"shadowsPath\":\"gone.png\"}]}") })
            {
                PickFolder(folder);
                Reply();
                Click("loadButton");
            }

            Assert.Equal(new[]
            {
                "Unable to find config.json in selected folder.",
                "Failed to read data from config.json. Please ensure it is formatted correctly.",
                "Failed to read Skin ID from config.json.",
                "Failed to read the textures named in config.json. Please ensure they are in the selected folder.",
            }, shown);
            Assert.Null(Field(form, "normalPath"));
            Assert.Equal(string.Empty, Control<TextBox>("modNameInput").Text);
        }

        [Fact]
        public void ClearAsksAndStartsOverOnlyOnYes()
        {
            FillAll("Kept");
            Control<CheckBox>("showBagCheckbox").Checked = false;
            Reply("No");
            Click("clearButton");
            Assert.Equal("Kept", Control<TextBox>("modNameInput").Text);
            Assert.Equal(4, Control<ComboBox>("skinBox").SelectedIndex);

            Reply("Yes");
            Click("clearButton");
            Assert.Equal(string.Empty, Control<TextBox>("modNameInput").Text);
            Assert.Equal(-1, Control<ComboBox>("skinBox").SelectedIndex);
            Assert.Null(Control<PictureBox>("normalImage").Image);
            Assert.True(Control<CheckBox>("showBagCheckbox").Checked);
            Assert.False(Control<CheckBox>("showBackpackCheckbox").Enabled);
            Reply();
            Click("saveButton");
            Assert.Equal("Please select a Normal texture before saving", shown.Last());
        }
    }
}
