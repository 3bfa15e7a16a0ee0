using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace EmailReportForGA.Tests
{
    /// <summary>
    /// Runs the program as a user does: Program.Main in an AppDomain of its own, from the exe's
    /// folder, with the sample from stubs/ (its data, its site served on this machine, the Notepad
    /// stand-in on PATH). Code handed to Run executes in the program's domain, on its UI thread;
    /// it must capture nothing, and takes its argument and returns its result through the call.
    /// </summary>
    public sealed class App : IDisposable
    {
        public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        public static readonly string ConfigPath = Path.Combine(Dir, "ReportingGA.exe.config");
        public static readonly string OutputPath = Path.Combine(Dir, @".\結果.txt");
        public static readonly string Site;
        private const string ProgramDomain = "ReportingGA";

        private readonly AppDomain domain;
        private readonly Thread thread;

        static App()
        {
            // The program's domains touch App too; the sample site is served from the test domain alone.
            if (AppDomain.CurrentDomain.FriendlyName == ProgramDomain) return;
            var stubs = Dir;
            while (!Directory.Exists(Path.Combine(stubs, "stubs"))) stubs = Path.GetDirectoryName(stubs.TrimEnd('/'));
            stubs = Path.Combine(stubs, "stubs");
            Environment.SetEnvironmentVariable("ANALYTICS_STUB_DATA", Path.Combine(stubs, "data"));
            Environment.SetEnvironmentVariable("PATH", stubs + ":" + Environment.GetEnvironmentVariable("PATH"));

            // Every page of the sample site was last modified on 2024-05-01.
            foreach (var page in Directory.GetFiles(Path.Combine(stubs, "site"), "*", SearchOption.AllDirectories))
                File.SetLastWriteTimeUtc(page, new DateTime(2024, 5, 1, 12, 0, 0, DateTimeKind.Utc));
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var server = Process.Start(new ProcessStartInfo("python3", "-m http.server " + port + " --bind 127.0.0.1 --directory " + Path.Combine(stubs, "site"))
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
            });
            // xunit runs the tests in a domain of their own, unloaded when the run ends.
            AppDomain.CurrentDomain.DomainUnload += (s, e) => server.Kill();
            Site = "http://127.0.0.1:" + port;
            for (var i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); break; }
                catch (SocketException) { Thread.Sleep(100); }
            }
        }

        /// <summary>
        /// The config as it ships, pointed at the sample view and site (or at the given view), and
        /// no saved choices: Properties.Settings starts from its defaults.
        /// </summary>
        public static void Reset(string viewId = "12345678")
        {
            var config = File.ReadAllText(Path.Combine(Dir, "App.shipped.config"))
                .Replace("key=\"ViewId\" value=\"\"", "key=\"ViewId\" value=\"" + viewId + "\"")
                .Replace("key=\"Domain\" value=\"\"", "key=\"Domain\" value=\"" + Site + "\"");
            File.WriteAllText(ConfigPath, config);
            File.Delete(OutputPath);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
        }

        public static void EditConfig(string from, string to)
        {
            var config = File.ReadAllText(ConfigPath);
            if (!config.Contains(from)) throw new ArgumentException(from);
            File.WriteAllText(ConfigPath, config.Replace(from, to));
        }

        public App(string workingFolder = null)
        {
            Environment.CurrentDirectory = workingFolder ?? Dir;
            domain = AppDomain.CreateDomain(ProgramDomain, null, new AppDomainSetup { ApplicationBase = Dir, ConfigurationFile = ConfigPath });
            thread = new Thread(() => domain.ExecuteAssembly(Path.Combine(Dir, "ReportingGA.exe")));
            thread.SetApartmentState(ApartmentState.STA);
            // Where Mono leaves the program's thread in its message loop (see Dispose), a background
            // thread does not keep the test run from ending.
            thread.IsBackground = true;
            thread.Start();
            WaitFor(_ => Application.OpenForms.OfType<MainForm>().Any(f => f.IsHandleCreated));
        }

        /// <summary>Whether the program has ended (Program.Main returned).</summary>
        public bool Ended(int seconds = 20)
        {
            return thread.Join(seconds * 1000);
        }

        public object Run(Func<object, object> code, object arg = null)
        {
            domain.SetData("code", code);
            domain.SetData("arg", arg);
            domain.DoCallBack(RunOnUiThread);
            return domain.GetData("result");
        }

        private static void RunOnUiThread()
        {
            var data = AppDomain.CurrentDomain;
            var code = (Func<object, object>)data.GetData("code");
            var main = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
            data.SetData("result", main == null ? code(data.GetData("arg")) : main.Invoke(code, data.GetData("arg")));
        }

        /// <summary>Waits until code returns true, or fails after 30 seconds.</summary>
        public void WaitFor(Func<object, object> code, object arg = null)
        {
            for (var i = 0; i < 300; i++)
            {
                if (Run(code, arg) is true) return;
                Thread.Sleep(100);
            }
            throw new TimeoutException("The program did not get there.");
        }

        /// <summary>Waits for a message box, closes it and returns its text.</summary>
        public string Message()
        {
            WaitFor(_ => CloseMessageBox() != null);
            return (string)Run(_ => AppDomain.CurrentDomain.GetData("message"));
        }

        public void Dispose()
        {
            // Once the program has closed its window, the domain is unloaded without waiting: in a
            // domain of its own, Mono does not always end the thread after Application.Exit.
            if (thread.IsAlive && (bool)Run(_ => Application.OpenForms.Count > 0))
            {
                // Dialogs are closed first: under Mono, Application.Exit does not end a modal loop.
                while ((bool)Run(_ => Application.OpenForms.Cast<Form>().Where(f => f.Modal).Select(f => { f.Close(); return f; }).Any()))
                    Thread.Sleep(100);
                Run(_ => { Application.Exit(); return null; });
                thread.Join(20000);
            }
            AppDomain.Unload(domain);
        }

        // What follows runs in the program's domain, on its UI thread.

        public static Form Form(string name)
        {
            return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == name);
        }

        public static T Control<T>(string form, string name) where T : Control
        {
            return (T)Form(form).Controls.Find(name, true).Single();
        }

        /// <summary>Clicks a button once the current event is done, so that a dialog it opens does not block.</summary>
        public static object Click(string form, string button)
        {
            var target = Control<Button>(form, button);
            target.BeginInvoke(new Action(target.PerformClick));
            return null;
        }

        public static object MenuClick(string item)
        {
            var main = Form("MainForm");
            var menu = main.MainMenuStrip.Items.OfType<ToolStripMenuItem>()
                .SelectMany(top => new[] { top }.Concat(top.DropDownItems.OfType<ToolStripMenuItem>()))
                .Single(i => i.Name == item);
            main.BeginInvoke(new Action(menu.PerformClick));
            return null;
        }

        private static string CloseMessageBox()
        {
            var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
            if (box == null) return null;
            var text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            AppDomain.CurrentDomain.SetData("message", text);
            box.Close();
            return text;
        }
    }
}
