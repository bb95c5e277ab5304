using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Threading;
using Xunit;

namespace FendeTia.Tests
{
    /// <summary>
    /// Runs the tool's own Main in this process with the given arguments, capturing what it prints.
    /// </summary>
    internal static class Tool
    {
        private static readonly Type programType = Type.GetType("FendeTia.Program, FendeTia", true);
        private static readonly Type optionsType = Type.GetType("FendeTia.CliCommandLineOptions, FendeTia", true);

        public static string ExePath => programType.Assembly.Location;

        /// <summary>
        /// Exit code and output; an exception escaping Main comes out as a ToolFailure. Main runs on a
        /// thread of its own, as in a process of its own: Mono's WCF leaves an ambient transaction on the
        /// thread after a failed connect, which would enlist the agent's settings store here.
        /// </summary>
        public static (int Code, string Output) Run(params string[] args)
        {
            // a fresh set of switches, as a new process has
            optionsType.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static).SetValue(null, null);
            var main = programType.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            // clients of earlier runs close in their finalizers and print there: not into this run's output
            GC.Collect();
            GC.WaitForPendingFinalizers();
            var output = new StringWriter();
            var stdout = Console.Out;
            int code = 0;
            Exception error = null;
            Console.SetOut(output);
            try
            {
                var thread = new Thread(() =>
                {
                    try { code = (int)main.Invoke(null, new object[] { args }); }
                    catch (TargetInvocationException e) { error = e.InnerException; }
                });
                thread.Start();
                thread.Join();
            }
            finally
            {
                Console.SetOut(stdout);
            }
            if (error != null)
                throw new ToolFailure(output.ToString(), error);
            return (code, output.ToString());
        }
    }

    /// <summary>
    /// An exception that left the tool's Main (in a process: unhandled, printed by the runtime).
    /// </summary>
    public sealed class ToolFailure : Exception
    {
        public readonly string Output;

        public ToolFailure(string output, Exception inner) : base("Main threw: " + inner, inner)
        {
            Output = output;
        }
    }

    /// <summary>
    /// One process-wide setting for every test here: the machine registry (HKLM) in a temp folder.
    /// Mono reads MONO_REGISTRY_PATH when HKLM is first opened, so this runs before any test.
    /// </summary>
    public sealed class ToolEnvironment : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "fendetia-" + Guid.NewGuid().ToString("N"));
        private readonly string registryPath = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");

        public ToolEnvironment()
        {
            UseThisAssemblysConfig();
            Directory.CreateDirectory(Path.Combine(Dir, "registry"));
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Dir, "registry"));
        }

        /// <summary>
        /// The tests run in the test host's domain, whose configuration is the host's: this assembly's
        /// .config (the endpoint map that FendeTia.exe.config and the agent's config carry) takes its place.
        /// Mono reads the entry assembly's file into ClientConfigurationSystem.cfg; the framework reads APP_CONFIG_FILE.
        /// </summary>
        private static void UseThisAssemblysConfig()
        {
            string path = typeof(ToolEnvironment).Assembly.Location;
            AppDomain.CurrentDomain.SetData("APP_CONFIG_FILE", path + ".config");
            object system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static)?.GetValue(null);
            system?.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance)?.SetValue(system, ConfigurationManager.OpenExeConfiguration(path));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registryPath);
            Directory.Delete(Dir, true);
        }
    }

    [CollectionDefinition("FendeTia")]
    public class ToolCollection : ICollectionFixture<ToolEnvironment>
    {
    }
}
