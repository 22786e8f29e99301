using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using JallavexServer;
using Xunit;

namespace Jallavex.Tests
{
    /// <summary>Starts the Jallavex stand-in once for every test that talks to it.</summary>
    public sealed class StandInFixture : IDisposable
    {
        public const string Server = "http://127.0.0.1:8090/Jallavex.Web.API/";
        public StandIn StandIn { get; } = StandIn.Start("/K");
        private readonly System.Collections.Generic.List<string> folders = new System.Collections.Generic.List<string>();

        /// <summary>
        /// On Mono, the first use of System.Web's HttpUtility swaps the process's configuration
        /// system for the web one, which does not read this test assembly's config file, so the
        /// WCF proxies would find no client endpoints. The tests use both in one process: do that
        /// swap once here and put the application's configuration system back.
        /// </summary>
        static StandInFixture()
        {
            var field = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            ConfigurationManager.GetSection("system.serviceModel/client");
            object appConfiguration = field.GetValue(null);
            System.Web.HttpUtility.UrlEncode("a b\\c");
            field.SetValue(null, appConfiguration);
            // Mono's WCF client completes its calls through the current synchronization context;
            // a WinForms one on the test thread would wait for the blocked thread itself.
            System.Windows.Forms.WindowsFormsSynchronizationContext.AutoInstall = false;
        }

        /// <summary>A new, empty folder under the drive; returns its full path in the drive's form (/K\name).</summary>
        public string NewFolder(string prefix)
        {
            string name = prefix + "-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Directory.CreateDirectory(Path.Combine("/K", name));
            folders.Add(Path.Combine("/K", name));
            return "/K\\" + name;
        }

        public static string Disk(string drivePath)
        {
            return drivePath.Replace('\\', '/');
        }

        public void Dispose()
        {
            StandIn.Dispose();
            foreach (string folder in folders)
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }
    }

    [CollectionDefinition("StandIn")]
    public class StandInCollection : ICollectionFixture<StandInFixture>
    {
    }
}
