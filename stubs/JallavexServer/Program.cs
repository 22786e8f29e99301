// Stand-in for the Jallavex servers, which can't be had here: one process that serves the
// Access and Drive web services (WCF, http://127.0.0.1:8090/Jallavex.Web.API/), the web API's
// KDocuments.svc and the add-in version service, and the local Jallavex Drive client
// (http://localhost:9191/), all on one shared state. Not the real product.
//
// Usage: JallavexServer.exe [driveFolder] [dataFile]   (defaults: /K and standin-data.json)
using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;
using Jallavex.Web.API;
using Microsoft.Win32;

namespace JallavexServer
{
    public class StandIn : IDisposable
    {
        public const int Port = 8090;
        public State State { get; private set; }
        private ServiceHost access, drive;
        private HttpEndpoints http;

        /// <summary>Starts every service on one state, and writes the Drive client's registry values.</summary>
        public static StandIn Start(string driveFolder = "/K", string dataFile = null)
        {
            dataFile = dataFile ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "standin-data.json");
            var standIn = new StandIn { State = new State(driveFolder, State.LoadSettings(dataFile)) };
            var driveService = new DriveService(standIn.State);
            string baseAddress = "http://127.0.0.1:" + Port + "/Jallavex.Web.API/";
            standIn.access = Host(new AccessService(standIn.State), typeof(IAccess), baseAddress + "Access.svc");
            standIn.drive = Host(driveService, typeof(IDrive), baseAddress + "Drive.svc");
            standIn.http = new HttpEndpoints(standIn.State, driveService, Port);

            var user = standIn.State.DriveUser;
            using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Jallavex\Jallavex Drive"))
            {
                key.SetValue("Sync Directory", driveFolder);
                key.SetValue("Token", user.Organization + "_" + user.DriveToken);
                key.SetValue("Organization", user.OrganizationName);
            }
            return standIn;
        }

        private static ServiceHost Host(object service, Type contract, string address)
        {
            var host = new ServiceHost(service, new Uri(address));
            var binding = new WebHttpBinding { MaxReceivedMessageSize = int.MaxValue };
            host.AddServiceEndpoint(contract, binding, "").Behaviors.Add(new WebHttpBehavior());
            host.Open();
            return host;
        }

        public void Dispose()
        {
            http.Stop();
            access.Close();
            drive.Close();
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            var standIn = StandIn.Start(args.Length > 0 ? args[0] : "/K", args.Length > 1 ? args[1] : null);
            Console.WriteLine("Jallavex stand-in: web services on http://127.0.0.1:{0}/, Drive client on http://localhost:9191/, drive folder {1}",
                StandIn.Port, standIn.State.Root);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
