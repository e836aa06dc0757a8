/*
 * Converts FLV files the user picks to AVI, MP4 or MP3 by running ffmpeg.exe on a BackgroundWorker
 * thread. btnBrowse_Click fills SelectedFiles together with one name per file from keyGenerator,
 * and btnConvert_Click stores the target extension and extra ffmpeg switches in fields before
 * starting the worker. The worker copies each source into the temp folder under its generated
 * name, runs ffmpeg on that copy, and parses its standard error to update labels through
 * Invoke-based helpers. It then copies the result to the output folder and deletes the temp files.
 * The cancellation flag and the ffmpeg field are shared between the UI thread and the worker, and
 * bw_RunWorkerCompleted resets the labels once the batch ends.
 */
using System;
using System.IO;
using System.Drawing;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

namespace FLVConverter
{
    public partial class frmMain : Form
    {

        #region Declaring Variables

        /// <summary>
        /// SelectedFiles and RandomFileNames are parallel lists: entry i of one belongs to entry i
        /// of the other, so they are cleared and appended together and read by the same index in
        /// the conversion loop.
        /// </summary>
        List<string> SelectedFiles = new List<string>();
        List<string> RandomFileNames = new List<string>();

        string _SelectedFilesText = "";
        /// <summary>
        /// Starts as the desktop; browsing replaces it with the first chosen file's folder unless a
        /// folder was picked through the link, which _OutputDirectorySelected records.
        /// </summary>
        string _OutputDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        string _TempDirectory = Path.GetTempPath();
        /// <summary>
        /// _Command and _ConversionFormat are written on the UI thread before the worker starts and
        /// only read by the worker when it builds each ffmpeg command line.
        /// </summary>
        string _Argument = "";
        string _OutputLine;
        string _ConversionData = "";
        string _ConversionFormat = "";
        string _Command = "";
        /// <summary>
        /// Kept as text because it is only used in the "Converting i / n file(s)" label.
        /// </summary>
        string _TotalFiles = "";
        string _FileName;

        /// <summary>
        /// outputParser pulls the duration, current time and size out of ffmpeg's status lines for
        /// the read loop.
        /// </summary>
        ffmpegMethods.MethodsClass outputParser = new ffmpegMethods.MethodsClass();
        KeyGeneratorClass keyGenerator = new KeyGeneratorClass();

        #endregion

        #region ffmpeg declarations

        /// <summary>
        /// These fields are reset at the start of each file; ffmpeg is a field so that
        /// btnCancel_Click on the UI thread can kill the running process.
        /// </summary>
        StreamReader myStreamReader;
        double duration;
        private bool _OutputDirectorySelected = false;
        bool cancellation = false;
        string OneLine;

        Process ffmpeg;

        #endregion

        #region Main routine

        public frmMain()
        {
            InitializeComponent();
        }

        #endregion

        #region Event Handlers

        #region Form load Event

        private void frmMain_Load(object sender, EventArgs e)
        {

        }

        #endregion

        #region Load selected files

        /// <summary>
        /// Every click starts a fresh selection: both lists and the display text are cleared before
        /// the dialog opens, even if the dialog is then cancelled.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            

            SelectedFiles.Clear();
            RandomFileNames.Clear();
            _SelectedFilesText = "";

            Stream myStream;
            OpenFileDialog ofd = new OpenFileDialog();
                
            ofd.InitialDirectory = _OutputDirectory;
            ofd.Filter = "flv files |*.flv";
            ofd.FilterIndex = 1;
            ofd.RestoreDirectory = true;
            ofd.Multiselect = true;
            ofd.Title = "Select FLV File(s) for Conversion";

            String[] Files;
            String s;

            // With Multiselect on, FileNames holds every chosen path; each one is appended with a
            // "; " separator, so two files give "a.flv; b.flv; ".
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                Files = ofd.FileNames;

                for (int i = 0; i < Files.Length; i++)
                {
                    s = Files[i];

                    if ((myStream = ofd.OpenFile()) != null)
                    {
                        using (myStream)
                        {
                            SelectedFiles.Add(s);
                            // The generated name is added at the same index as its path, keeping
                            // the two lists aligned.
                            RandomFileNames.Add(keyGenerator.Generate(8));
                            _SelectedFilesText = _SelectedFilesText + s + "; ";
                        }
                    }
                }

                // The output folder follows the first selected file only while no folder has been
                // chosen through the link.
                if(!_OutputDirectorySelected)
                    _OutputDirectory = Path.GetDirectoryName(SelectedFiles[0]);
            }

            txtSelectedFiles.Text = _SelectedFilesText;
            _TotalFiles = SelectedFiles.Count.ToString();
            btnConvert.Enabled = true;

            // A red link marks an output folder that was not chosen explicitly; choosing one turns
            // it green.
            if (!_OutputDirectorySelected)
                lnkOutputDirectory.LinkColor = Color.Red;
        }
        #endregion

        #region Convert

        /// <summary>
        /// Browse and Convert are disabled so the lists and format fields cannot change while the
        /// worker reads them. The radio buttons share the form as container, so at most one is
        /// checked, and rbAVI starts checked.
        /// </summary>
        private void btnConvert_Click(object sender, EventArgs e)
        {
            cancellation = false;
            btnCancel.Visible = true;
            btnBrowse.Enabled = false;
            btnConvert.Enabled = false;

            if (rbAVI.Checked)
            {
                _ConversionFormat = ".avi";
                // _Command goes between the quoted input and output paths, so its leading and
                // trailing spaces keep it apart from them.
                _Command = " -ar 22050 -b 2048k ";
            }

            if (rbMP3.Checked)
            {
                _ConversionFormat = ".mp3";
                _Command = " -ar 44100 -ab 128 -ac 2 ";
            }

            if (rbMP4.Checked)
            {
                _ConversionFormat = ".mp4";
                _Command = " -ar 22050 ";
            }

            lblProgress.Text = "Starting";
            // cancellation was reset above, so a cancel from an earlier run does not stop this
            // one; RunWorkerAsync raises bw_DoWork on a pool thread.
            bw.RunWorkerAsync();
        }

        #endregion

        #region Change Output directory

        /// <summary>
        /// Picking a folder sets _OutputDirectorySelected, so later browsing no longer overrides
        /// it; cancelling the dialog changes nothing.
        /// </summary>
        private void lnkOutputDirectory_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            fbd.Description = "Select output folder";

            if(fbd.ShowDialog() == DialogResult.OK)
            {
                _OutputDirectory = fbd.SelectedPath;
                _OutputDirectorySelected = true;
                lnkOutputDirectory.LinkColor = Color.Green;
            }
        }

        #endregion

        #endregion
        /// <summary>
        /// Runs on the worker thread. The loop checks cancellation before each file, so a cancel
        /// stops the batch after the current file. An exception outside the inner try blocks ends
        /// the whole batch, and its message is shown only when the run was not cancelled.
        /// </summary>
        private void ffMpegConversionMethod()
        {
            try
            {
                for(int i=0;i<SelectedFiles.Count && !cancellation;i++)
                {
                    // Per-file state is cleared, so duration stays 0 until this file's Duration
                    // line is read rather than keeping the previous file's value.
                    _ConversionData = "";
                    myStreamReader = null;
                    duration = 0;
                    OneLine = null;
                    ffmpeg = null;

                    string SourceFile =SelectedFiles[i];
                    string TempFlvFile = Path.Combine(_TempDirectory, RandomFileNames[i] + ".flv");

                    // ffmpeg works on a temp copy named after the generated key, leaving the
                    // source untouched; an existing copy is overwritten.
                    File.Copy(SourceFile, TempFlvFile, true);

                    _FileName = Path.GetFileName(SourceFile);
                    // Lower-cases the name and removes every ".flv", so "My.Clip.FLV" becomes
                    // "my.clip".
                    _FileName = _FileName.ToLower().Replace(".flv","");

                    // With key k and AVI chosen this yields: -i "<temp>\k.flv" -ar 22050 -b 2048k
                    // "<temp>\k.avi".
                    _Argument = "-i \"" + Path.Combine(_TempDirectory, RandomFileNames[i] + ".flv") + "\"" + _Command + "\"" + Path.Combine(_TempDirectory, RandomFileNames[i] + _ConversionFormat) + "\"";
                    string RandomFileName = RandomFileNames[i];

                    // i is zero-based, so the label shows 1 for the first file.
                    ConvertingFileNumber((i+1).ToString());
                    CurrentFile(_FileName);


                    ffmpeg = new Process();
                    ffmpeg.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    ffmpeg.StartInfo.FileName = "ffmpeg.exe";
                    // Redirecting standard error and output requires UseShellExecute to be false.
                    ffmpeg.StartInfo.UseShellExecute = false;
                    ffmpeg.StartInfo.RedirectStandardError = true;
                    ffmpeg.StartInfo.RedirectStandardOutput = true;
                    ffmpeg.StartInfo.CreateNoWindow = true;
                    ffmpeg.StartInfo.Arguments = _Argument;

                    ffmpeg.Start();
                    // A Cancel that came before the start found no ffmpeg to kill.
                    if (cancellation)
                        ffmpeg.Kill();

                    #region variable declarations
                    // Status lines are read from standard error; ReadLine returns null at end of
                    // stream, which ends the do-while once ffmpeg exits or is killed.
                    myStreamReader = ffmpeg.StandardError;
                    OneLine = myStreamReader.ReadLine();
                    string TotalDuration;
                    string CurrentTime;
                    string CurrentSize;
                    #endregion

                    do
                    {
                        // If time= lines arrived before the Duration line, duration would still be
                        // 0 and ProgressChange would leave the bar as it is.
                        if (OneLine.Contains("Duration: "))
                        {
                            TotalDuration = outputParser.ExtractDuration(OneLine);
                            duration = outputParser.TotalStringToSeconds(TotalDuration);
                            TotalTime(Convert.ToString(duration));
                        }

                        if (OneLine.Contains("time="))
                        {
                            CurrentTime = outputParser.ExtractTime(OneLine);
                            // The time is treated as seconds: Timer shows "150" as 2.5 Min(s).
                            ProgressChange(Convert.ToDouble(CurrentTime), duration);
                            Timer(CurrentTime);
                        }

                        if (OneLine.Contains("size="))
                        {
                            // Sizer strips "kb" in any case and divides by 1024, so "2048kB" is
                            // shown as 2 Mb(s).
                            CurrentSize = outputParser.ExtractSize(OneLine);
                            Sizer(CurrentSize);
                        }

                        // Lines are concatenated without separators, and OutputLine keeps the
                        // running text in _OutputLine.
                        _ConversionData += OneLine;
                        OutputLine(_ConversionData);
                        OneLine = myStreamReader.ReadLine();
                    } while (OneLine != null);

                    ffmpeg.Close();
                    myStreamReader.Close();

                    try
                    {
                        // The output name keeps the lower-cased source name and appends the random
                        // key, so converting the same file twice does not overwrite the earlier
                        // result. For example, clip.flv with key ab12cd34 becomes
                        // clip_ab12cd34.avi. A cancelled run leaves only a partial output, which is not copied.
                        if (!cancellation)
                            File.Copy(Path.Combine(_TempDirectory, RandomFileName + _ConversionFormat), Path.Combine(_OutputDirectory, _FileName + "_" + RandomFileName + _ConversionFormat), true);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error occured while copying a file.\n\n" + ex.ToString());
                    }

                    // Each delete has its own try, so a failure on one file still lets the other
                    // delete and the next file go ahead. File.Delete does not throw when the file
                    // is missing, as after a cancelled run that wrote no output.
                    try
                    {
                       File.Delete(Path.Combine(_TempDirectory, RandomFileName + ".flv"));
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error occured while deleting a file.\n\n" + ex.ToString());
                    }

                    try
                    {
                        File.Delete(Path.Combine(_TempDirectory, RandomFileName + _ConversionFormat));
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error occured while deleting a file.\n\n" + ex.ToString());
                    }

                    // Clears the bar between files so the next file starts from 0.
                    ProgressReset();
                }
            }
            catch (Exception ex)
            {
                if(!cancellation)
                    MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// On the worker thread InvokeRequired is true, so the method re-enters itself on the UI
        /// thread through Invoke, which blocks the worker until it has run; every label helper
        /// below uses this pattern.
        /// </summary>
        private void ProgressReset()
        {
            if(pb.InvokeRequired)
            {
                UpdateCallback d = new UpdateCallback(ProgressReset);
                this.Invoke(d,null);
            }
            else
            {
                pb.Value = 0;
            }
        }

        #region Other routines

        private void ProgressChange(double convertedTime, double totalTime)
        {
            // Both controls belong to the form's thread, so their InvokeRequired values agree.
            if(pb.InvokeRequired && lblProgress.InvokeRequired)
            {
                SetProgressCallback d = new SetProgressCallback(ProgressChange);
                this.Invoke(d, new object[] { convertedTime, totalTime }); 
            }
            else
            {
                // The percentage is computed before it is assigned, so a value above 100 never
                // reaches the progress bar, whose default Maximum is 100. For example, with 95
                // seconds done of 190, this gives 50. While the total time is unknown (0), the bar stays.
                if(totalTime > 0 && Convert.ToInt32((convertedTime / totalTime) * 100) <= 100)
                {
                    pb.Value = Convert.ToInt32((convertedTime / totalTime) * 100);
                    lblProgress.Text = "Progress "+Convert.ToInt32((convertedTime / totalTime) * 100).ToString()+"%";
                }
            }
        }

        /// <summary>
        /// Shows "Completed" and re-enables Browse and Convert on the UI thread.
        /// </summary>
        private void StatusCompleted()
        {
            if (lblProgress.InvokeRequired || btnConvert.InvokeRequired || btnBrowse.InvokeRequired)
            {
                UpdateCallback d = new UpdateCallback(StatusCompleted);
                this.Invoke(d, null);
            }
            else
            {

                lblProgress.Text = "Completed";
                btnBrowse.Enabled = true;
                btnConvert.Enabled = true;
            }
        }

        private void StatusStarted()
        {
            if (lblProgress.InvokeRequired)
            {
                UpdateCallback d = new UpdateCallback(StatusStarted);
                this.Invoke(d, null);
            }
            else
            {
                lblProgress.Text = "Converting";
            }
        }

        private void Sizer(string text)
        {
            if (lblSize.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(Sizer);
                this.Invoke(d, new object[] { text });
            }
            else
            {
                text = text.ToLower().Replace("kb", "");
                double d = (Convert.ToDouble(text))/1024;
                d = Math.Round(d,2);
                lblSize.Text = "Converted file size: " + d.ToString() + " Mb(s)";
            }
        }

        /// <summary>
        /// Names longer than 45 characters are cut to their first 45 followed by "...".
        /// </summary>
        private void CurrentFile(string text)
        {
            if (lblFileName.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(CurrentFile);
                this.Invoke(d, new object[] { text });
            }
            else
            {
                if (text.Length > 45)
                {
                    lblFileName.Text = "File: "+ text.Substring(0,45) + "...";
                }
                else
                {
                    lblFileName.Text = "File: " + text;
                }
            }
        }

        private void Timer(string text)
        {
            if (lblConvertedTime.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(Timer);
                this.Invoke(d, new object[] { text });
            }
            else
            {
                double d = Convert.ToDouble(text) / 60;
                d = Math.Round(d, 2);
                lblConvertedTime.Text = "Converted time: " + d.ToString() + " Min(s)";
            }
        }

        /// <summary>
        /// Receives the duration in seconds as text, so "300" is shown as 5 Min(s).
        /// </summary>
        private void TotalTime(string text)
        {
            if (lblTotalTime.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(TotalTime);
                this.Invoke(d, new object[] { text });
            }
            else
            {
                double d = Convert.ToDouble(text) / 60;
                d = Math.Round(d, 2);
                lblTotalTime.Text = "Total time: " + d.ToString() + " Min(s)";
            }
        }

        /// <summary>
        /// _TotalFiles comes from the last browse, so the label reads like "Converting 2 / 5
        /// file(s)".
        /// </summary>
        private void ConvertingFileNumber(string text)
        {
            if (lblConverting.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(ConvertingFileNumber);
                this.Invoke(d, new object[] { text });
            }
            else
            {
                lblConverting.Text = "Converting " + text + " / " + _TotalFiles + " file(s)";
            }
        }

        private void OutputLine(string text)
        {
            _OutputLine = text;
            
        }

        /// <summary>
        /// Random.Next's upper bound is exclusive, so results run from 999 to 999999998, and each
        /// call seeds a new Random.
        /// </summary>
        private string Generate()
        {
            Random random = new Random();
            return random.Next(999, 999999999).ToString();
        }


        #endregion

        #region Delegates

        /// <summary>
        /// These delegate types match the helper signatures so the helpers can pass themselves to
        /// Invoke.
        /// </summary>
        public delegate void SetTextCallback(string text);
        public delegate void UpdateCallback();
        public delegate void SetProgressCallback(double convertedTime, double totalTime);

        #endregion

        #region BackgroundWorker

        /// <summary>
        /// The batch result is not stored in e, so RunWorkerCompleted decides between Completed and
        /// Canceled from the shared cancellation field.
        /// </summary>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            ffMpegConversionMethod();
        }

        /// <summary>
        /// Runs on the UI thread after the worker returns, including after a cancel, and puts every
        /// label back to its designer text.
        /// </summary>
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            lblProgress.Text = cancellation ? "Canceled" : "Completed";
            btnCancel.Visible = false;
            btnConvert.Enabled = true;
            btnBrowse.Enabled = true;

            lblFileName.Text = "File:...";
            lblConverting.Text = "Converting 0 / 0 file(s)";
            lblTotalTime.Text = "Total time: 0.0 Min(s)";
            lblSize.Text = "Converted file size: 0.0 Mb(s)";
            lblConvertedTime.Text = "Converted time: 0.0 Min(s)";
        }

        #endregion

        /// <summary>
        /// Opens _OutputDirectory, which is the desktop until files are browsed or a folder is
        /// chosen.
        /// </summary>
        private void picOpenDirectory_Click(object sender, EventArgs e)
        {
            Process.Start(_OutputDirectory);
        }

        private void picHeader_Click(object sender, EventArgs e)
        {
            Process.Start("http://www.productsite.example");
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The flag is set first so that the worker, whose read loop ends when ffmpeg is
                // killed, copies no partial output and starts no further file. CancelAsync only
                // sets a request flag, and the worker never checks it. Before or between two files
                // there is no running ffmpeg to kill.
                cancellation = true;
                // The null check covers a cancel before any file has started;
                // InvalidOperationException, thrown when the process has already exited or been
                // closed, is swallowed so the reset below still runs.
                try { ffmpeg?.Kill(); } catch (InvalidOperationException) { }
                bw.CancelAsync();
                bw.Dispose();
                // This handler runs on the UI thread, so it sets the controls directly;
                // bw_RunWorkerCompleted sets the same labels again when the worker returns.
                pb.Value = 0;
                lblProgress.Text = "Canceled";
                btnCancel.Visible = false;

                lblFileName.Text = "File:...";
                lblConverting.Text = "Converting 0 / 0 file(s)";
                lblTotalTime.Text = "Total time: 0.0 Min(s)";
                lblSize.Text = "Converted file size: 0.0 Mb(s)";
                lblConvertedTime.Text = "Converted time: 0.0 Min(s)";
            }catch(Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
    }
}
