/*
 * Compiles small host programs from C# source against the client's assembly into a temporary
 * folder, runs each under mono in a process of its own and checks the lines it prints. MONO_PATH
 * points at the tests' folder, so the host, sitting elsewhere, still resolves RBD.Client.exe and
 * its references. One host drives the client's main-window loop and prints what happens when
 * Application.Exit() is called from a modal dialog. Another loads a compiled plugin into a menu
 * group and prints the group's items. Each run's folder is deleted afterwards, whether the run
 * passed or failed.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.CSharp;
using NUnit.Framework;

namespace RBD.Tests.Client.Start
{
    /// <summary>
    /// The main window's message loop as the client's start runs it (EgeApplicationLauncher.RunMainForm), in a process
    /// of its own: Application.Exit() called inside a modal dialog over the main window (as the updater dialog and the
    /// backup restore call it) ends the program.
    /// </summary>
    [TestFixture]
    public class MainWindowLoopTests
    {
        /// <summary>
        /// The host derives from EgeApplicationLauncher so it can call RunMainForm unqualified.
        /// Each BeginInvoke defers its work until the Shown handler has returned. The dialog
        /// therefore opens inside the running main loop, and Exit runs inside the dialog's own
        /// modal loop. The ApplicationExit handler prints first, and the second line prints only
        /// once RunMainForm has returned.
        /// </summary>
        private const string HostSource = @"
using System;
using System.Windows.Forms;

class Host : RBD.Client.ApplicationLaunchers.EgeApplicationLauncher
{
    [STAThread]
    static void Main()
    {
        var main = new Form { Text = ""main"" };
        main.Shown += (sender, e) => main.BeginInvoke(new Action(() =>
        {
            var dialog = new Form { Text = ""dialog"" };
            dialog.Shown += (a, b) => dialog.BeginInvoke(new Action(Application.Exit));
            dialog.ShowDialog(main);
        }));
        Application.ApplicationExit += (sender, e) => Console.WriteLine(""ApplicationExit"");
        RunMainForm(main);
        Console.WriteLine(""the main loop has ended"");
    }
}";

        [Test]
        public void ApplicationExitInAModalDialogEndsTheMainWindowsLoop()
        {
            // This is the folder holding RBD.Client.exe and the assemblies it references.
            string bin = TestContext.CurrentContext.TestDirectory;
            // A new GUID-named folder keeps repeated or concurrent runs from sharing Host.exe.
            string folder = Path.Combine(Path.GetTempPath(), "rbd-main-loop-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // The client executable is referenced by full path. GenerateExecutable makes the
                // output a program mono can start.
                var parameters = new CompilerParameters(new[] { Path.Combine(bin, "RBD.Client.exe"), "System.dll", "System.Windows.Forms.dll" },
                    Path.Combine(folder, "Host.exe")) { GenerateExecutable = true };
                var compiled = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, HostSource);
                // Every compiler error is joined into the failure message.
                Assert.IsFalse(compiled.Errors.HasErrors, string.Join("\n", compiled.Errors.Cast<CompilerError>()));

                // The path is quoted so a temporary folder containing spaces stays one argument.
                var start = new ProcessStartInfo("mono", "\"" + Path.Combine(folder, "Host.exe") + "\"")
                {
                    WorkingDirectory = folder, UseShellExecute = false, RedirectStandardOutput = true
                };
                // Without this, the runtime could not load RBD.Client.exe, which is not copied
                // next to Host.exe.
                start.EnvironmentVariables["MONO_PATH"] = bin;
                using (var process = Process.Start(start))
                {
                    // Output is read asynchronously before waiting, so a full pipe cannot stall
                    // the child while WaitForExit blocks.
                    var output = process.StandardOutput.ReadToEndAsync();
                    // After 60 seconds a loop that never ended is killed, so no stray process
                    // outlives the test.
                    bool ended = process.WaitForExit(60000);
                    if (!ended) process.Kill();
                    Assert.IsTrue(ended, "the program still runs after Application.Exit() in the dialog");
                    // Trimming drops carriage returns and empty lines. Both lines must appear, in
                    // this order.
                    Assert.AreEqual(new[] { "ApplicationExit", "the main loop has ended" },
                        output.Result.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0).ToArray());
                }
            }
            finally
            {
                // The recursive delete removes Host.exe together with the folder.
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// The concrete Plugin adds nothing to its abstract base. The base, which has a public
        /// constructor, implements both plugin interfaces and asks for a place in the import group
        /// with the text "Plugin".
        /// </summary>
        private const string PluginSource = @"
using System;
using System.Windows.Forms;
using RBD.Common.Interfaces;
using RBD.Common.Plugin;

public abstract class PluginBase : IPluginSetting, IPluginInstance
{
    private readonly PluginVersion version = new PluginVersion();
    public PluginBase() { }
    public bool Enable { get { return true; } }
    public PluginMenuSetting Menu { get { return new PluginMenuSetting { MenuGroup = PluginMenu.ImportGroup, MenuText = ""Plugin"" }; } }
    public PluginVersion PluginVersion { get { return version; } }
    public IPluginInstance Instance { get { return this; } }
    public event Action<string> OnWriteLogError;
    public Func<ExecuteQueryArg, object> ExecuteQuery { get; set; }
    public void Show(IWin32Window owner) { }
}

public class Plugin : PluginBase { }";

        /// <summary>
        /// The group's Tag carries the same name as PluginMenu.ImportGroup. With no arguments the
        /// group already holds an "Import" item; any argument leaves it empty. LoadPlugins is found
        /// by name on the client's assembly and invoked as a static method with a null first
        /// argument. The host then prints the group's items in order.
        /// </summary>
        private const string PluginHostSource = @"
using System;
using System.Windows.Forms;

class Host
{
    [STAThread]
    static void Main(string[] args)
    {
        var group = new ToolStripMenuItem(""Exchange"") { Tag = ""ImportGroup"" };
        if (args.Length == 0) group.DropDownItems.Add(new ToolStripMenuItem(""Import""));
        var menu = new MenuStrip();
        menu.Items.Add(group);
        typeof(RBD.Client.ApplicationLaunchers.EgeApplicationLauncher).Assembly.GetType(""RBD.Client.PlugIn.PluginsController"")
            .GetMethod(""LoadPlugins"").Invoke(null, new object[] { null, menu });
        foreach (ToolStripItem item in group.DropDownItems) Console.WriteLine(item.Text);
    }
}";

        /// <summary>
        /// The start's plugin loading (PluginsController.LoadPlugins) over a folder whose RBD*.dll holds a plugin that derives
        /// from an abstract base with a public constructor: the plugin's item comes into its menu group.
        /// </summary>
        [Test]
        public void APluginWithAnAbstractBaseGetsItsMenuItem()
        {
            // The plugin's item comes before the existing "Import" item, so it is placed at the
            // group's front.
            Assert.AreEqual(new[] { "Plugin", "Import" }, LoadPluginsIntoTheGroup(""));
        }

        /// <summary>A plugin whose menu group has no items yet gets its item as the group's first.</summary>
        [Test]
        public void APluginGetsItsMenuItemInAnEmptyGroup()
        {
            // Any non-empty argument works here; the host only checks that there is one.
            Assert.AreEqual(new[] { "Plugin" }, LoadPluginsIntoTheGroup("empty"));
        }

        /// <summary>
        /// Compiles the plugin and the host into a fresh folder and runs the host with the given
        /// argument string. It returns the trimmed, non-empty lines the host printed.
        /// </summary>
        private static string[] LoadPluginsIntoTheGroup(string hostArguments)
        {
            string bin = TestContext.CurrentContext.TestDirectory;
            string folder = Path.Combine(Path.GetTempPath(), "rbd-plugins-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // The plugin is compiled first, as RBD.Plugin.dll against RBD.Common.dll, then the
                // host against RBD.Client.exe. Item2 is the output file and Item3 the one
                // referenced assembly.
                foreach (var part in new[] { Tuple.Create(PluginSource, "RBD.Plugin.dll", "RBD.Common.dll"), Tuple.Create(PluginHostSource, "Host.exe", "RBD.Client.exe") })
                {
                    // Only the .exe is built as an executable; the plugin becomes a library.
                    var parameters = new CompilerParameters(new[] { Path.Combine(bin, part.Item3), "System.dll", "System.Drawing.dll", "System.Windows.Forms.dll" },
                        Path.Combine(folder, part.Item2)) { GenerateExecutable = part.Item2.EndsWith(".exe") };
                    var compiled = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, part.Item1);
                    Assert.IsFalse(compiled.Errors.HasErrors, string.Join("\n", compiled.Errors.Cast<CompilerError>()));
                }
                // An empty argument string leaves the host with no arguments.
                var start = new ProcessStartInfo("mono", "\"" + Path.Combine(folder, "Host.exe") + "\" " + hostArguments)
                {
                    WorkingDirectory = folder, UseShellExecute = false, RedirectStandardOutput = true
                };
                start.EnvironmentVariables["MONO_PATH"] = bin;
                using (var process = Process.Start(start))
                {
                    var output = process.StandardOutput.ReadToEndAsync();
                    // A timeout is not asserted here: the host is killed and whatever it printed
                    // is returned. The caller's comparison then fails.
                    if (!process.WaitForExit(60000)) process.Kill();
                    return output.Result.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0).ToArray();
                }
            }
            finally
            {
                // The recursive delete removes both compiled files with the folder.
                Directory.Delete(folder, true);
            }
        }
    }
}
