/*
 * The tests drive frmMain end to end through FormDriver: they make short FLV clips with ffmpeg in
 * a throwaway folder, pick them in the file dialog, press Convert and pump messages until the
 * background worker ends. They then check the output files, the system temp folder, the label
 * texts and any message boxes. One test calls the ffmpeg line parser directly. Private fields and
 * handlers are reached by name, so renaming any of them breaks these tests.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace FLVConverter.Tests
{
    public class ConvertTests
    {
        [Fact]
        public void EachFormatGivesFilesNamedAfterTheirSourcesInTheOutputFolder()
        {
            using (FormDriver app = new FormDriver())
            {
                app.MakeFlv("clip.flv");
                app.MakeFlv("Second Clip.flv");
                app.SelectFiles("clip.flv", "Second Clip.flv");
                // The keys are read once, right after selection, and reused for all three formats,
                // so each file must keep its key across runs, with keys[0] for clip and keys[1]
                // for Second Clip.
                List<string> keys = app.Get<List<string>>("RandomFileNames");

                // Each tuple holds the radio button field, the output extension and the format
                // name that ffprobe must report for that output.
                foreach (var format in new[] { ("rbAVI", ".avi", "avi"), ("rbMP4", ".mp4", "mov,mp4,m4a,3gp,3g2,mj2"), ("rbMP3", ".mp3", "mp3") })
                {
                    app.Get<RadioButton>(format.Item1).Checked = true;
                    app.ConvertAndWait();

                    // Filtering by extension leaves out the earlier formats' outputs, and sorting
                    // fixes the order. The expected names show the source name in lower case, then
                    // "_", the key and the extension.
                    string[] outputs = Directory.GetFiles(app.Folder, "*" + format.Item2).Select(Path.GetFileName).OrderBy(n => n).ToArray();
                    Assert.Equal(new[] { "clip_" + keys[0] + format.Item2, "second clip_" + keys[1] + format.Item2 }, outputs);
                    // With nw=1:nk=1, ffprobe prints only the format name, and Run trims the
                    // trailing newline.
                    Assert.All(outputs, name => Assert.Equal(format.Item3,
                        FormDriver.Run("ffprobe", "-v error -show_entries format=format_name -of default=nw=1:nk=1 \"" + Path.Combine(app.Folder, name) + "\"")));
                }

                // Eight characters from a-z and 0-9, as KeyGeneratorClass produces them.
                Assert.Matches(new Regex("^[a-z0-9]{8}$"), keys[0]);
                Assert.NotEqual(keys[0], keys[1]);
                // No file named after a key may remain in the system temp folder once the run is
                // over.
                Assert.Empty(keys.SelectMany(key => Directory.GetFiles(Path.GetTempPath(), key + ".*")));
                Assert.Empty(app.Messages);
                Assert.Equal("Completed", app.Get<Label>("lblProgress").Text);
            }
        }

        [Fact]
        public void FfmpegLinesAreReadAsTheProgressNeedsThem()
        {
            ffmpegMethods.MethodsClass methods = new ffmpegMethods.MethodsClass();
            string progress = "frame=  101 fps=0.0 q=-1.0 Lsize=      58kB time=01:00:04.08 bitrate= 116.8kbits/s speed=20.9x";

            Assert.Equal("00:01:35.50", methods.ExtractDuration("  Duration: 00:01:35.50, start: 0.000000, bitrate: 438 kb/s"));
            Assert.Equal(95.5, methods.TotalStringToSeconds("00:01:35.50"));
            // 01:00:04.08 gives 3600 + 0 + 4.08 = 3604.08. It is compared as text, so the expected
            // value uses the same culture formatting.
            Assert.Equal(3604.08.ToString(), methods.ExtractTime(progress));
            // "size=" is also found inside "Lsize=", and TrimStart skips the padding before 58kB.
            Assert.Equal("58kB", methods.ExtractSize(progress));
        }

        [Fact]
        public void ProgressLabelsShowValuesFromFfmpegsLines()
        {
            using (FormDriver app = new FormDriver())
            {
                // A 30-second clip runs long enough for the labels to change several times while
                // it converts.
                app.MakeFlv("long.flv", 30, "1280x720");
                app.SelectFiles("long.flv");
                List<string> shown = new List<string>();
                // Every text each label takes is recorded, because later texts overwrite earlier
                // ones before the run ends.
                foreach (string label in new[] { "lblTotalTime", "lblConvertedTime", "lblSize", "lblProgress", "lblFileName", "lblConverting" })
                {
                    Label control = app.Get<Label>(label);
                    control.TextChanged += (s, e) => shown.Add(control.Text);
                }

                app.ConvertAndWait();

                // 30 seconds are shown as 0.5 minutes.
                Assert.Contains("Total time: 0.5 Min(s)", shown);
                Assert.Contains("File: long", shown);
                Assert.Contains("Converting 1 / 1 file(s)", shown);
                // Only 1 to 99 percent match, so at least one value between start and end must
                // have been shown.
                Assert.Contains(shown, text => Regex.IsMatch(text, @"^Progress ([1-9]\d?)%$"));
                Assert.Contains(shown, text => Regex.IsMatch(text, @"^Converted time: 0\.[1-9]\d? Min\(s\)$"));
                Assert.Contains(shown, text => Regex.IsMatch(text, @"^Converted file size: [1-9][\d.]* Mb\(s\)$"));
            }
        }

        [Fact]
        public void FileThatIsNoVideoShowsTheCopyErrorAndTheNextFileIsConverted()
        {
            using (FormDriver app = new FormDriver())
            {
                File.WriteAllText(Path.Combine(app.Folder, "broken.flv"), "not a video");
                // Cut short and without metadata, so ffmpeg says "Duration: N/A".
                using (FileStream cut = File.OpenWrite(app.MakeFlv("cut.flv", flags: "-flvflags no_metadata ")))
                    cut.SetLength(cut.Length - 50);
                app.MakeFlv("clip.flv");
                app.SelectFiles("broken.flv", "cut.flv", "clip.flv");

                app.ConvertAndWait();

                // The broken file gives the only message. The cut file, whose duration is N/A and
                // so counts as 0 seconds, still converts, and so does the file after it.
                Assert.Single(app.Messages);
                Assert.StartsWith("Error occured while copying a file.", app.Messages[0]);
                Assert.Single(Directory.GetFiles(app.Folder, "cut_*.avi"));
                Assert.Single(Directory.GetFiles(app.Folder, "clip_*.avi"));
            }
        }

        [Fact]
        public void CancelStopsTheRunAndSaysCanceled()
        {
            using (FormDriver app = new FormDriver())
            {
                // This clip is long enough that the run is still going when Cancel is pressed.
                app.MakeFlv("long.flv", 30, "640x480");
                app.MakeFlv("short.flv");
                app.SelectFiles("long.flv", "short.flv");
                // The first file's key serves below to look for leftover temp files and for a
                // process that still has the key in its command line.
                string key = app.Get<List<string>>("RandomFileNames")[0];
                Label converting = app.Get<Label>("lblConverting");
                List<string> shown = new List<string>();
                converting.TextChanged += (s, e) => shown.Add(converting.Text);
                app.Get<RadioButton>("rbMP4").Checked = true;
                app.Click("btnConvert_Click");
                // Progress text appears only once ffmpeg reports, so the conversion is under way
                // when Cancel is pressed.
                app.PumpUntil(() => app.Get<Label>("lblProgress").Text.StartsWith("Progress"));

                app.Click("btnCancel_Click");

                // This is checked before pumping again, so Convert stays disabled until the worker
                // has ended.
                Assert.False(app.Get<Button>("btnConvert").Enabled);
                // pgrep -f matches whole command lines, so empty output means no running process
                // names the key.
                Assert.Equal("", FormDriver.Run("pgrep", "-f " + key));
                app.PumpUntil(() => !app.Get<BackgroundWorker>("bw").IsBusy);
                Assert.Empty(Directory.GetFiles(Path.GetTempPath(), key + ".*"));
                Assert.DoesNotContain("Converting 2 / 2 file(s)", shown);
                Assert.Equal("Canceled", app.Get<Label>("lblProgress").Text);
                Assert.True(app.Get<Button>("btnConvert").Enabled);
                Assert.True(app.Get<Button>("btnBrowse").Enabled);
                // Only the two sources remain, so no partial output is left in the folder.
                Assert.Equal(new[] { "long.flv", "short.flv" }, Directory.GetFiles(app.Folder).Select(Path.GetFileName).OrderBy(n => n));
                Assert.Empty(app.Messages);
            }
        }
    }
}
