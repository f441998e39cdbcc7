using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Rexifer.Tests
{
    /// <summary>Test input made in the test, and waiting for the program's background work.</summary>
    internal static class TestFiles
    {
        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "rexifer-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>A JPEG holding only an Exif block with DateTimeOriginal ("yyyy:MM:dd HH:mm:ss") and, if given, the maker (Make).</summary>
        public static string Jpeg(string path, string date, string make = null)
        {
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            ushort entries = (ushort)(make == null ? 1 : 2);
            uint exifIfd = 8u + 2u + 12u * entries + 4u, dateAt = exifIfd + 18u;
            w.Write(new byte[] { 0x49, 0x49, 0x2A, 0 }); w.Write(8u);
            w.Write(entries);
            if (make != null) { w.Write((ushort)0x010F); w.Write((ushort)2); w.Write((uint)make.Length + 1); w.Write(dateAt + 20u); }
            w.Write((ushort)0x8769); w.Write((ushort)4); w.Write(1u); w.Write(exifIfd); w.Write(0u);
            w.Write((ushort)1); w.Write((ushort)0x9003); w.Write((ushort)2); w.Write(20u); w.Write(dateAt); w.Write(0u);
            w.Write(Encoding.ASCII.GetBytes(date + "\0" + (make == null ? "" : make + "\0")));
            byte[] tiff = ms.ToArray();
            int length = 2 + 6 + tiff.Length;
            File.WriteAllBytes(path, new byte[] { 0xFF, 0xD8, 0xFF, 0xE1, (byte)(length >> 8), (byte)length }
                .Concat(Encoding.ASCII.GetBytes("Exif\0\0")).Concat(tiff).Concat(new byte[] { 0xFF, 0xD9 }).ToArray());
            return path;
        }

        /// <summary>An MP4 without Exif whose moov/mvhd creation time is the given UTC time.</summary>
        public static string Mp4(string path, DateTime utc)
        {
            uint seconds = (uint)(utc - new DateTime(1904, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
            byte[] mvhd = Box("mvhd", new byte[4].Concat(BigEndian(seconds)).Concat(BigEndian(seconds)).Concat(new byte[88]).ToArray());
            File.WriteAllBytes(path, Box("ftyp", Encoding.ASCII.GetBytes("isom\0\0\0\0isommp41")).Concat(Box("moov", mvhd)).ToArray());
            return path;
        }

        private static byte[] Box(string type, byte[] payload)
        {
            return BigEndian((uint)(8 + payload.Length)).Concat(Encoding.ASCII.GetBytes(type)).Concat(payload).ToArray();
        }

        private static byte[] BigEndian(uint value)
        {
            return BitConverter.GetBytes(value).Reverse().ToArray();
        }

        public static string[] Names(string dir)
        {
            return Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }

        /// <summary>The menu item of a strip with this text, at any depth.</summary>
        public static ToolStripMenuItem MenuItem(ToolStrip strip, string text)
        {
            var items = new Stack<ToolStripItem>(strip.Items.Cast<ToolStripItem>());
            while (items.Count > 0)
            {
                var item = items.Pop() as ToolStripMenuItem;
                if (item == null) continue;
                if (item.Text == text) return item;
                foreach (ToolStripItem sub in item.DropDownItems) items.Push(sub);
            }
            throw new ArgumentException(text);
        }

        private static BlockingCollection<Action> uiWork;

        /// <summary>
        /// Starts the one thread that makes every window, before any test runs (see WindowThread): Mono posts
        /// the background work of all windows to the thread that made the first control.
        /// </summary>
        public static void StartUiThread()
        {
            uiWork = new BlockingCollection<Action>();
            var ready = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                ready.Set();
                foreach (Action action in uiWork.GetConsumingEnumerable()) action();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
        }

        /// <summary>
        /// Runs a test's body on the one thread that makes every window; xunit moves between threads.
        /// </summary>
        public static void OnUiThread(Action body)
        {
            Exception error = null;
            using (var done = new ManualResetEvent(false))
            {
                uiWork.Add(() => { try { body(); } catch (Exception e) { error = e; } done.Set(); });
                done.WaitOne();
            }
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>Runs this thread's message loop until done, as the program's window would.</summary>
        public static void Pump(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < 20000)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done());
        }
    }

    /// <summary>All test classes share one collection, whose fixture starts the window thread before any test.</summary>
    [CollectionDefinition("Rexifer")]
    public class RexiferCollection : ICollectionFixture<RexiferCollection.WindowThread>
    {
        public class WindowThread
        {
            public WindowThread()
            {
                TestFiles.StartUiThread();
            }
        }
    }

    /// <summary>Answers each message box the program shows with the given button and keeps its text.</summary>
    internal sealed class MessageBoxAnswer : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };

        public MessageBoxAnswer(DialogResult answer)
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (form.GetType().Name != "MessageBoxForm") continue;
                    Texts.Add((string)field(form, "msgbox_text"));
                    Button[] buttons = ((Button[])field(form, "buttons")).Where(b => b != null).ToArray();
                    (buttons.FirstOrDefault(b => b.DialogResult == answer) ?? buttons[0]).PerformClick();
                }
            };
            timer.Start();
        }

        private static object field(Form form, string name)
        {
            return form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
