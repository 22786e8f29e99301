using System;
using System.IO;
using JallavexServer;
using Xunit;

namespace Jallavex.Tests
{
    /// <summary>Starts the Jallavex stand-in once for every test that talks to it.</summary>
    public sealed class StandInFixture : IDisposable
    {
        public const string Server = "http://127.0.0.1:8090/Jallavex.Web.API/";
        public StandIn StandIn { get; } = StandIn.Start("/K");

        /// <summary>A new, empty folder under the drive; returns its full path in the drive's form (/K\name).</summary>
        public string NewFolder(string prefix)
        {
            string name = prefix + "-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Directory.CreateDirectory(Path.Combine("/K", name));
            return "/K\\" + name;
        }

        public static string Disk(string drivePath)
        {
            return drivePath.Replace('\\', '/');
        }

        public void Dispose()
        {
            StandIn.Dispose();
        }
    }

    [CollectionDefinition("StandIn")]
    public class StandInCollection : ICollectionFixture<StandInFixture>
    {
    }
}
