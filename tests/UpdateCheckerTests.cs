/*
 * Runs the update checker against an HttpListener on this machine, bound to the same scheme, host
 * and port as Properties.Resources.UrlUpdateCheck, which answers every request with the version
 * string in served. The check helper starts a check and pumps messages until a message box was
 * answered or the server counted a new request. It then pumps about half a second more so a late
 * box is still caught, and returns the recorded texts. The tests compare a version one build above
 * the assembly's own against the same version, in startup and user modes, from the Help menu and
 * after the listener stops.
 */
using System;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Rexifer.Tests
{
    /// <summary>The update check against a listener on this machine standing at the configured address.</summary>
    [Collection("Rexifer")]
    public class UpdateCheckerTests
    {
        /// <summary>
        /// Read by the listener thread on each request, so it must be set before the check starts.
        /// </summary>
        private string served;
        /// <summary>
        /// Counted only after the response is closed. check compares it with its value from before
        /// the start.
        /// </summary>
        private int requests;

        private HttpListener serve()
        {
            var listener = new HttpListener();
            // GetLeftPart(Authority) keeps only the scheme, host and port, and the trailing slash
            // is required for a listener prefix, so any path on that authority is answered.
            listener.Prefixes.Add(new Uri(Properties.Resources.UrlUpdateCheck).GetLeftPart(UriPartial.Authority) + "/");
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    // The loop ends only when Stop or Dispose makes GetContext throw one of the
                    // exceptions caught below.
                    while (true)
                    {
                        HttpListenerContext context = listener.GetContext();
                        byte[] body = Encoding.ASCII.GetBytes(served);
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                        Interlocked.Increment(ref requests);
                    }
                }
                catch (HttpListenerException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
            return listener;
        }

        private string[] check(UpdateCheckMode mode)
        {
            return check(() => new UpdateChecker(mode, null));
        }

        private string[] check(Action start)
        {
            int before = requests;
            using (var answer = new MessageBoxAnswer(DialogResult.No))
            {
                start();
                // Both conditions are needed: a startup check that finds the latest version shows
                // no box, so only the request count shows that it finished.
                TestFiles.Pump(() => answer.Texts.Count > 0 || requests > before);
                // 50 passes of 10 ms give roughly 0.5 s of extra pumping.
                for (int i = 0; i < 50; i++) { Application.DoEvents(); Thread.Sleep(10); }
                return answer.Texts.ToArray();
            }
        }

        [Fact]
        public void NewerVersionIsOfferedTheSameIsLatestOnlyWhenAskedAndAFailureIsSaid()
        {
            TestFiles.OnUiThread(() =>
            {
                Settings.Current = new Settings();
                Version current = typeof(UpdateChecker).Assembly.GetName().Version;
                string newer = new Version(current.Major, current.Minor, current.Build + 1).ToString();

                using (HttpListener listener = serve())
                {
                    served = newer;
                    Assert.Equal(new[] { "新しいバージョン (Ver." + newer + ") が公開されています。\nWebページを開きますか？" }, check(UpdateCheckMode.Startup));
                    served = current.ToString();
                    Assert.Equal(new[] { "お使いのバージョンは最新です。" }, check(UpdateCheckMode.User));
                    // The same version in startup mode stays silent.
                    Assert.Empty(check(UpdateCheckMode.Startup));
                    listener.Stop();
                }
                // With the listener stopped, no request is counted, so the pump waits for the
                // failure box.
                Assert.Equal(new[] { "更新確認に失敗しました。" }, check(UpdateCheckMode.User));
            });
        }

        [Fact]
        public void HelpMenuChecksWhenTheCheckAtStartIsOff()
        {
            TestFiles.OnUiThread(() =>
            {
                Settings.Current = new Settings();
                Settings.Current.UpdateCheckOnStartup = false;
                Version current = typeof(UpdateChecker).Assembly.GetName().Version;
                string newer = new Version(current.Major, current.Minor, current.Build + 1).ToString();

                using (HttpListener listener = serve())
                using (var main = new FrmMain())
                {
                    served = newer;
                    main.Show();
                    // About one second of pumping with no request shows that showing the form did
                    // not start a check.
                    for (int i = 0; i < 100; i++) { Application.DoEvents(); Thread.Sleep(10); }
                    Assert.Equal(0, requests);
                    // The menu item is found by its text, including the mnemonic.
                    ToolStripMenuItem update = TestFiles.MenuItem(main.MainMenuStrip, "更新確認(&U)");
                    Assert.Equal(new[] { "新しいバージョン (Ver." + newer + ") が公開されています。\nWebページを開きますか？" }, check(update.PerformClick));
                    served = current.ToString();
                    Assert.Equal(new[] { "お使いのバージョンは最新です。" }, check(update.PerformClick));
                    listener.Stop();
                }
            });
        }
    }
}
