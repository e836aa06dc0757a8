/*
 * The driver opens frmMain on the test thread and works it as a user would. Private fields and
 * event handlers are reached by reflection. A handler that opens a modal dialog blocks until the
 * dialog closes, so the dialog is answered by a Windows Forms timer that polls the open forms;
 * each method arms that timer before it clicks. PumpUntil runs the message loop while the
 * background worker is busy, closing message boxes and keeping their text. Each driver owns a
 * unique temp folder and deletes it on Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FLVConverter.Tests
{
    // Drives frmMain as Program starts it: shown, with its modal dialogs answered as a user would.
    public class FormDriver : IDisposable
    {
        public readonly frmMain Form = new frmMain();
        /// <summary>
        /// The "N" format gives 32 hex digits without dashes, so each driver's folder is new.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "flvtests_" + Guid.NewGuid().ToString("N"));

        public FormDriver()
        {
            Directory.CreateDirectory(Folder);
            // Show rather than ShowDialog leaves the thread to the test, and DoEvents handles the
            // messages that showing queues.
            Form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
            Directory.Delete(Folder, true);
        }

        public T Get<T>(string name)
        {
            // The name must match a private instance field exactly. Otherwise GetField returns
            // null and the call throws.
            return (T)typeof(frmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public void Click(string handler)
        {
            // Handlers get the form as sender and null event args, so a handler they call must not
            // read its args.
            typeof(frmMain).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Form, new object[] { Form, null });
        }

        // Answers the next dialog that opens: act gets its form and returns false until it is done.
        public static void WhenDialogOpens(Func<Form, bool> act)
        {
            // The timer ticks on the UI thread inside the message loop that the modal dialog runs,
            // every 200 ms.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Any open form other than frmMain is taken to be the dialog.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is frmMain));
                if (dialog != null && act(dialog))
                {
                    timer.Stop();
                }
            };
            timer.Start();
        }

        // The dialog object behind a dialog's form, and one of its private parts.
        public static T Part<T>(Form dialog, string name)
        {
            // The dialog's form keeps the dialog object in its private field "owner". Base types
            // are searched because the named field may be declared on a base class.
            object owner = dialog.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
            Type type = owner.GetType();
            while (type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance) == null)
                type = type.BaseType;
            return (T)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        // Picks the named files of Folder in the "..." dialog: goes to Folder, selects them, presses Open.
        public void SelectFiles(params string[] names)
        {
            WhenDialogOpens(dialog =>
            {
                ListView files = Part<ListView>(dialog, "mwfFileView");
                ListViewItem[] items = files.Items.Cast<ListViewItem>().Where(i => names.Contains(i.Text)).ToArray();
                // If a name is missing, the view is not showing Folder yet. Typing Folder into the
                // name box and pressing Open moves there, and returning false lets the next tick
                // select the files.
                if (items.Length < names.Length)
                {
                    Part<ComboBox>(dialog, "fileNameComboBox").Text = Folder;
                }
                foreach (ListViewItem item in items)
                    item.Selected = true;
                Part<Button>(dialog, "openSaveButton").PerformClick();
                return items.Length == names.Length;
            });
            // The timer is armed before the click because btnBrowse_Click does not return while
            // the dialog is open.
            Click("btnBrowse_Click");
        }

        public void CancelSelection()
        {
            WhenDialogOpens(dialog =>
            {
                Part<Button>(dialog, "cancelButton").PerformClick();
                return true;
            });
            Click("btnBrowse_Click");
        }

        // Chooses folder in the tree of the link's folder dialog and presses OK.
        public void ChooseOutputFolder(string folder)
        {
            WhenDialogOpens(dialog =>
            {
                TreeView tree = Part<TreeView>(dialog, "folderBrowserTreeView");
                // As a user would: open "My Computer", then each folder on the way down.
                TreeNode node = tree.Nodes[0];
                // Each step goes into the child whose path is the longest prefix of folder, or
                // into "My Computer" when none is. The loop ends only on an exact match, so folder
                // must be a full path written as the tree writes it.
                while (RealPath(node) != folder)
                {
                    node.Expand();
                    node = node.Nodes.Cast<TreeNode>().Where(n => folder.StartsWith(RealPath(n)))
                        .OrderBy(n => RealPath(n).Length).LastOrDefault()
                        ?? node.Nodes.Cast<TreeNode>().First(n => n.Text == "My Computer");
                }
                tree.SelectedNode = node;
                Part<Button>(dialog, "okButton").PerformClick();
                return true;
            });
            Click("lnkOutputDirectory_LinkClicked");
        }

        static string RealPath(TreeNode node)
        {
            // RealPath is looked up whether or not it is public.
            return (string)node.GetType().GetProperty("RealPath", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(node);
        }

        // Presses Convert and waits until the worker has ended.
        public void ConvertAndWait()
        {
            Click("btnConvert_Click");
            PumpUntil(() => !Get<BackgroundWorker>("bw").IsBusy);
        }

        // Pumps the form's messages until done() holds, answering each message box the worker shows
        // and keeping its text in Messages.
        public void PumpUntil(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // After three minutes the loop gives up without failing, and the caller's asserts then
            // report what is wrong.
            while (!done() && watch.Elapsed.TotalMinutes < 3)
            {
                // ToArray copies the list first, because closing a box changes
                // Application.OpenForms. Message boxes are found by type name, and their text is
                // read from a private field.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                {
                    Messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    // Invoke runs Close on the thread that owns the box.
                    box.Invoke(new MethodInvoker(box.Close));
                }
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public readonly List<string> Messages = new List<string>();

        public static string Run(string program, string arguments)
        {
            // ReadToEnd runs before WaitForExit so that a full output pipe cannot block the child.
            // Stderr is not redirected, and the exit code is not checked.
            Process p = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output.Trim();
        }

        public string MakeFlv(string name, int seconds = 2, string size = "160x120", string flags = "")
        {
            string path = Path.Combine(Folder, name);
            // Two lavfi inputs give a test-pattern video at 25 fps and a sine tone of the same
            // length, encoded as flv video with mp3 audio. flags is inserted just as given before
            // the path, so it must end with a space. With the defaults, the clip is 2 seconds at
            // 160x120.
            Run("ffmpeg", "-v error -f lavfi -i testsrc=duration=" + seconds + ":size=" + size + ":rate=25 -f lavfi -i sine=duration="
                + seconds + " -c:v flv -c:a mp3 -shortest " + flags + "\"" + path + "\"");
            return path;
        }
    }
}
