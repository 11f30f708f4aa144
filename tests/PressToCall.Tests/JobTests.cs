using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PressToCall.Tests
{
    /// <summary>Form1 made and run as Program does, on its own UI thread, shared by the tests.</summary>
    public class RunningForm
    {
        public readonly StringWriter Output = new StringWriter();
        public readonly Thread UiThread;
        public Form1 Form;

        public RunningForm()
        {
            Console.SetOut(Output);
            var created = new ManualResetEventSlim();
            UiThread = new Thread(() =>
            {
                Form = new Form1();
                // Set only after Form is assigned, so the constructor never returns with Form
                // still null.
                created.Set();
                Application.Run(Form);
            });
            // Windows Forms and the clipboard need an STA thread.
            UiThread.SetApartmentState(ApartmentState.STA);
            UiThread.Start();
            created.Wait();
        }
    }

    /// <summary>Runs the Exit test last, since it ends the form that the others share.</summary>
    public class ExitLast : ITestCaseOrderer
    {
        /// <summary>
        /// False sorts before true, and OrderBy is stable, so only the Exit test moves, to the end.
        /// </summary>
        public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> testCases) where T : ITestCase =>
            testCases.OrderBy(test => test.TestMethod.Method.Name == nameof(JobTests.ExitEndsTheProgram));
    }

    [TestCaseOrderer("PressToCall.Tests.ExitLast", "PressToCall.Tests")]
    public class JobTests : IClassFixture<RunningForm>
    {
        private readonly RunningForm _app;

        public JobTests(RunningForm app)
        {
            _app = app;
        }

        [Fact]
        public void StartShowsTheTrayIconWithItsMenu()
        {
            var icon = Field<NotifyIcon>("notifyIcon1");
            Assert.Equal("PressToCall", icon.Text);
            Assert.True(icon.Visible);
            Assert.Equal(new[] { "Active", "Key", "Exit" }, icon.ContextMenuStrip.Items.Cast<ToolStripItem>().Select(item => item.Text));
            Assert.Equal(Enumerable.Range(1, 12).Select(n => "F" + n), KeyItems().Select(item => item.Text));
            Assert.Equal(new[] { "F8" }, KeyItems().Where(item => item.Checked).Select(item => item.Text));
        }

        [Fact]
        public void SecondCopyTellsItIsRunningAndEnds()
        {
            // Started through the runtime linked under the program's name, as the README says.
            var folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../src/bin/Debug/net48/");
            // The runtime link is the program, and the .exe path is its argument.
            var start = new ProcessStartInfo(folder + "PressToCall", folder + "PressToCall.exe") { UseShellExecute = false };
            var forms = Windows("Form1");
            using (var first = Process.Start(start))
            {
                // The second copy starts once the first shows its form, past its own check.
                for (var waited = 0; Windows("Form1") == forms && waited < 10000; waited += 100)
                    Thread.Sleep(100);
                using (var second = Process.Start(start))
                {
                    try
                    {
                        CloseMessageBox();
                        Assert.True(second.WaitForExit(10000));
                        // The first copy must outlive the second.
                        Assert.False(first.HasExited);
                    }
                    finally
                    {
                        // Kills whichever copy is left so none outlives the test.
                        foreach (var copy in new[] { first, second }.Where(copy => !copy.HasExited))
                            copy.Kill();
                    }
                }
            }
        }

        [Fact]
        public void ReleasingTheKeyDialsTheCopiedNumber()
        {
            Copy("+33 (0)1 23 45 67 89");
            Assert.Equal("Audio conversation with +33123456789", DialAfterReleasing("F8"));
        }

        [Fact]
        public void EmptyClipboardFailsTheCall()
        {
            Copy("");
            Assert.Equal("Call Failed", WorkerResultAfterReleasing("F8"));
            CloseMessageBox();
        }

        [Fact]
        public void CopiedNameDialsThatContactsWorkPhone()
        {
            // Expects the surrounding space and newline not to stop the lookup.
            Copy(" Bruno Petit\n");
            Assert.Equal("Audio conversation with +33140000002", DialAfterReleasing("F8"));
        }

        [Fact]
        public void NameOfNobodyFailsTheCall()
        {
            Copy("Zoe Nobody");
            Assert.Equal("Call Failed", WorkerResultAfterReleasing("F8"));
            CloseMessageBox();
        }

        [Fact]
        public void NameSharedByTwoContactsDialsNobody()
        {
            Copy("Alice");
            // Two matching contacts: 1.5 s without a dial line counts as no call.
            Assert.Null(DialAfterReleasing("F8", 1500));
        }

        [Fact]
        public void OnlyTheChosenKeyDials()
        {
            Click("f3ToolStripMenuItem");
            try
            {
                Assert.Equal(new[] { "F3" }, KeyItems().Where(item => item.Checked).Select(item => item.Text));
                Copy("0123456789");
                Assert.Null(DialAfterReleasing("F8", 1500));
                Assert.Equal("Audio conversation with 0123456789", DialAfterReleasing("F3"));
            }
            finally
            {
                // Restores the default key even when an assertion fails, for the tests that
                // follow.
                Click("f8ToolStripMenuItem");
            }
        }

        [Fact]
        public void KeyDoesNothingWhileNotActive()
        {
            Copy("0987654321");
            Click("activéToolStripMenuItem");
            try
            {
                Assert.Null(DialAfterReleasing("F8", 1500));
            }
            finally
            {
                // Turns it back on before the last assertion, which shows the key works again.
                Click("activéToolStripMenuItem");
            }
            Assert.Equal("Audio conversation with 0987654321", DialAfterReleasing("F8"));
        }

        [Fact]
        public void ExitEndsTheProgram()
        {
            Click("quitterToolStripMenuItem");
            Assert.True(_app.UiThread.Join(10000));
        }

        private T Field<T>(string name) =>
            (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_app.Form);

        private IEnumerable<ToolStripMenuItem> KeyItems() =>
            Field<ToolStripMenuItem>("toucheToolStripMenuItem").DropDownItems.Cast<ToolStripMenuItem>();

        private void Click(string item) =>
            _app.Form.Invoke(new Action(() => Field<ToolStripMenuItem>(item).PerformClick()));

        /// <summary>The line the Lync stand-in writes once the key is released, or null when none comes.</summary>
        private string DialAfterReleasing(string key, int milliseconds = 10000)
        {
            // Only text written after this point counts; a "\n" marks a complete line.
            var before = _app.Output.ToString().Length;
            Run("xdotool", "key " + key);
            for (var waited = 0; waited < milliseconds; waited += 100)
            {
                Thread.Sleep(100);
                var written = _app.Output.ToString().Substring(before);
                if (written.Contains("\n"))
                    return written.Trim();
            }
            return null;
        }

        /// <summary>What the phone worker hands on to be shown once the key is released.</summary>
        private object WorkerResultAfterReleasing(string key)
        {
            var worker = Field<BackgroundWorker>("_phoneWorker");
            var results = new BlockingCollection<object>();
            // Handlers run in the order they were added, so this one runs after Form1's and sees
            // the Result it set. It runs on the worker thread, hence the blocking collection.
            DoWorkEventHandler afterForm1 = (sender, e) => results.Add(e.Result);
            worker.DoWork += afterForm1;
            try
            {
                Run("xdotool", "key " + key);
                Assert.True(results.TryTake(out var result, 15000));
                return result;
            }
            finally
            {
                // Removed so later tests don't collect results from this one.
                worker.DoWork -= afterForm1;
            }
        }

        private static void Copy(string text) => Run("xclip", "-selection clipboard", text);

        private static void CloseMessageBox() =>
            Run("xdotool", "search --sync --onlyvisible --name ^OK$ mousemove --window %1 10 10 click 1");

        /// <summary>
        /// xdotool prints one window id a line; empty lines are not counted.
        /// </summary>
        private static int Windows(string name) =>
            Run("xdotool", "search --onlyvisible --name ^" + name + "$", output: true).Split('\n').Count(line => line.Length > 0);

        private static string Run(string program, string arguments, string input = null, bool output = false)
        {
            // An empty string still redirects input, so Copy("") sets the clipboard to empty text.
            var start = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardInput = input != null, RedirectStandardOutput = output };
            using (var process = Process.Start(start))
            {
                if (input != null)
                {
                    process.StandardInput.Write(input);
                    // Closing stdin ends the input so the program can finish.
                    process.StandardInput.Close();
                }
                // Read to the end before waiting, so a full output pipe can't keep the process
                // from exiting.
                var written = output ? process.StandardOutput.ReadToEnd() : null;
                Assert.True(process.WaitForExit(10000));
                return written;
            }
        }
    }
}
