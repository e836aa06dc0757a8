/*
 * The tests check the window as it starts, what selecting files does to the file list, output
 * folder, link colour and Convert button, and that an output folder chosen by hand is kept when
 * files are selected later.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace FLVConverter.Tests
{
    public class FormTests
    {
        [Fact]
        public void StartShowsMainWindowWithHeaderAndIcon()
        {
            using (FormDriver app = new FormDriver())
            {
                Assert.True(app.Form.Visible);
                Assert.Equal("Free FLV Converter", app.Form.Text);
                // The header image and the icon are checked by size alone.
                Assert.Equal(new Size(432, 87), app.Get<PictureBox>("picHeader").Image.Size);
                Assert.Equal(new Size(32, 32), app.Form.Icon.Size);
            }
        }

        [Fact]
        public void SelectFilesListsThemAndTakesTheFirstFilesFolder()
        {
            using (FormDriver app = new FormDriver())
            {
                string first = app.MakeFlv("clip.flv");
                string second = app.MakeFlv("Second Clip.flv");

                app.SelectFiles("clip.flv", "Second Clip.flv");

                Assert.Contains(first, app.Get<TextBox>("txtSelectedFiles").Text);
                Assert.Contains(second, app.Get<TextBox>("txtSelectedFiles").Text);
                // With no folder chosen, the output folder becomes the first selected file's
                // folder, and the link turns red.
                Assert.Equal(app.Folder, app.Get<string>("_OutputDirectory"));
                Assert.Equal(Color.Red, app.Get<LinkLabel>("lnkOutputDirectory").LinkColor);
                Assert.True(app.Get<Button>("btnConvert").Enabled);

                // Cancelling the dialog empties the selected files box.
                app.CancelSelection();

                Assert.Equal("", app.Get<TextBox>("txtSelectedFiles").Text);
            }
        }

        [Fact]
        public void ChosenOutputFolderIsKeptWhenFilesAreSelected()
        {
            using (FormDriver app = new FormDriver())
            {
                // FullName gives the absolute path, which ChooseOutputFolder must match exactly
                // against the tree's paths.
                string output = Directory.CreateDirectory(Path.Combine(app.Folder, "out")).FullName;
                app.MakeFlv("clip.flv");

                app.ChooseOutputFolder(output);

                Assert.Equal(output, app.Get<string>("_OutputDirectory"));
                // A folder chosen by hand turns the link green.
                Assert.Equal(Color.Green, app.Get<LinkLabel>("lnkOutputDirectory").LinkColor);

                app.SelectFiles("clip.flv");

                // Selecting files afterwards does not replace the folder chosen by hand.
                Assert.Equal(output, app.Get<string>("_OutputDirectory"));
            }
        }
    }
}
