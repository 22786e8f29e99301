// Stand-in for the Solid Edge application, which can't be had here: a console host that loads an
// add-in assembly, connects it as Solid Edge would and runs typed commands on plain text documents
// (see stubs/SolidEdge). Not Solid Edge.
//
// Usage: SolidEdgeHost.exe <add-in assembly> [/Version <host version, 110.0.4.3 unless given>]
//        [host options such as /JallavexServer <url>]
// Commands (one a line on standard input):
//   open <path> | new <asm|par|psm|dft> | saveas <path> | close | active
//   commands            the add-in's commands in the active environment, enabled or not
//   run <command name>  runs an add-in command
//   dialogs | press <button> | type <control name or *> <text> | tick   answer the open dialog
//   quit
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using SolidEdge.Framework.Interop;
using Application = SolidEdge.Framework.Interop.Application;

namespace SolidEdgeHost
{
    public class Host
    {
        public const int SaveAsCommand = 57604;
        private static readonly string[] DialogVerbs = { "dialogs", "press", "type", "tick" };
        private readonly Application application;
        private readonly AddIn handle = new AddIn();
        private readonly object addIn;
        private readonly HashSet<string> entered = new HashSet<string>();
        private readonly HashSet<Form> shown = new HashSet<Form>();
        private readonly HashSet<Form> announced = new HashSet<Form>();
        private readonly Queue<string> waiting = new Queue<string>();
        private bool connected;
        private string environment;
        private Form invoker;

        public Host(string addInPath, string version)
        {
            application = new Application(version);
            // The add-in's own dependencies are found in its folder.
            string folder = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(addInPath));
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                string file = System.IO.Path.Combine(folder, new AssemblyName(e.Name).Name + ".dll");
                return System.IO.File.Exists(file) ? System.Reflection.Assembly.LoadFrom(file) : null;
            };
            Type type = System.Reflection.Assembly.LoadFrom(addInPath).GetTypes()
                .First(t => t.GetCustomAttribute<ProgIdAttribute>() != null && typeof(ISolidEdgeAddIn).IsAssignableFrom(t));
            Console.WriteLine("loaded add-in " + type.GetCustomAttribute<ProgIdAttribute>().Value);
            addIn = Activator.CreateInstance(type);
        }

        public void Run()
        {
            invoker = new Form { ShowInTaskbar = false };
            IntPtr created = invoker.Handle;
            var watch = new System.Windows.Forms.Timer { Interval = 200 };
            watch.Tick += (s, e) => AnnounceDialogs();
            watch.Start();
            invoker.BeginInvoke(new Action(() =>
            {
                Execute("connect");
                connected = true;
                while (waiting.Count > 0)
                {
                    string command = waiting.Dequeue();
                    invoker.BeginInvoke(new Action(() => Execute(command)));
                }
            }));
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    string command = line;
                    if (command.Trim().Length > 0) invoker.BeginInvoke(new Action(() => Dispatch(command)));
                }
                invoker.BeginInvoke(new Action(() => Dispatch("quit")));
            }) { IsBackground = true }.Start();
            System.Windows.Forms.Application.Run();
        }

        /// <summary>
        /// Solid Edge opens no document before its add-ins' OnConnection has returned: until then only
        /// the lines that answer a dialog run, and the others wait, in the order typed.
        /// </summary>
        private void Dispatch(string line)
        {
            if (connected || DialogVerbs.Contains(line.Trim().Split(' ')[0])) Execute(line);
            else waiting.Enqueue(line);
        }

        private void AnnounceDialogs()
        {
            foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
            {
                // A dialog is told of one tick after it shows, once it has laid itself out.
                if (form == invoker || !form.Visible || announced.Contains(form) || shown.Add(form)) continue;
                announced.Add(form);
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                Console.WriteLine(OneLine("dialog " + (form.Name == "" ? form.GetType().Name : form.Name) + ": " + form.Text + (text == null ? "" : " - " + text.GetValue(form))));
            }
        }

        public static string OneLine(string text)
        {
            return System.Text.RegularExpressions.Regex.Replace(text, @"\s*[\r\n]+\s*", " ");
        }

        private Form TopDialog()
        {
            return System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(f => f != invoker && f.Visible);
        }

        private static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control inner in All(child)) yield return inner;
            }
        }

        /// <summary>Enters the active document's environment, connecting the add-in to it.</summary>
        private void EnterEnvironment()
        {
            string now = application.ActiveEnvironment;
            if (now == environment) return;
            // The add-in gets null for the environment object, where Solid Edge passes the
            // environment's dispatch interface; bFirstTime comes from entered.Add, so it is true
            // only on the first entry into that environment.
            environment = now;
            ((ISolidEdgeAddIn)addIn).OnConnectToEnvironment(application.Environments.Item(now).CATID, null, entered.Add(now));
            Console.WriteLine("environment " + now);
        }

        private List<KeyValuePair<int, string>> Commands()
        {
            List<KeyValuePair<int, string>> commands;
            return handle.Commands.TryGetValue(new Guid(application.Environments.Item(environment).CATID).ToString("B"), out commands) ? commands : new List<KeyValuePair<int, string>>();
        }

        public void Execute(string line)
        {
            string verb = line.Trim().Split(' ')[0];
            string rest = line.Trim().Substring(verb.Length).Trim();
            var document = application.ActiveDocument as SolidEdgeDocument;
            try
            {
                switch (verb)
                {
                    case "connect":
                        ((ISolidEdgeAddIn)addIn).OnConnection(application, SeConnectMode.seConnectAtStartup, handle);
                        break;
                    case "open":
                        application.Documents.Open(rest);
                        break;
                    case "new":
                        application.Documents.Add(rest);
                        break;
                    case "saveas":
                        application.ApplicationEvents.Fire("BeforeCommandRun", SaveAsCommand);
                        document.SaveAs(rest);
                        application.ApplicationEvents.Fire("AfterCommandRun", SaveAsCommand);
                        break;
                    case "close":
                        document.Close();
                        break;
                    case "active":
                        Console.WriteLine(document == null ? "no document" : "document " + document.Name + " " + document.FullName + (document.ReadOnly ? " read-only" : ""));
                        break;
                    case "commands":
                        foreach (var command in Commands())
                        {
                            int flags = 0, bitmap = 0;
                            string text;
                            ((ISEAddInEvents)addIn).OnCommandUpdateUI(command.Key, ref flags, out text, ref bitmap);
                            Console.WriteLine("command " + command.Key + " " + command.Value + ((flags & 1) != 0 ? " enabled" : " disabled"));
                        }
                        break;
                    case "run":
                        var found = Commands().Where(c => c.Value == rest).ToList();
                        if (found.Count == 0) throw new ArgumentException("no command " + rest);
                        ((ISEAddInEvents)addIn).OnCommand(found[0].Key);
                        break;
                    case "dialogs":
                        foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f != invoker && f.Visible))
                            Console.WriteLine("dialog " + form.Name + ": " + form.Text + " [" + string.Join(", ", All(form).OfType<Button>().Select(b => b.Text)) + "]");
                        break;
                    case "press":
                        All(TopDialog()).OfType<Button>().First(b => b.Text.Replace("&", "") == rest || b.Name == rest).PerformClick();
                        break;
                    case "type":
                        int space = rest.IndexOf(' ');
                        string name = space < 0 ? rest : rest.Substring(0, space);
                        // "*" is the first box that takes typed text, such as a file dialog's file name.
                        All(TopDialog()).First(c => name == "*" ? c.Visible && (c is TextBox || c is ComboBox && ((ComboBox)c).DropDownStyle != ComboBoxStyle.DropDownList) : c.Name == name)
                            .Text = space < 0 ? "" : rest.Substring(space + 1);
                        break;
                    case "tick":
                        foreach (DataGridView grid in All(TopDialog()).OfType<DataGridView>())
                            foreach (DataGridViewRow row in grid.Rows)
                                foreach (DataGridViewCell cell in row.Cells.OfType<DataGridViewCheckBoxCell>()) cell.Value = true;
                        break;
                    case "quit":
                        ((ISolidEdgeAddIn)addIn).OnDisconnection(SeDisconnectMode.seDisconnectAtShutdown);
                        Console.WriteLine("done quit");
                        System.Windows.Forms.Application.Exit();
                        return;
                    default:
                        throw new ArgumentException("unknown command " + verb);
                }
                if (!DialogVerbs.Contains(verb)) EnterEnvironment();
                Console.WriteLine("done " + verb);
            }
            catch (Exception ex)
            {
                Console.WriteLine("error " + verb + ": " + ex.Message);
            }
        }
    }

    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("Usage: SolidEdgeHost.exe <add-in assembly> [/JallavexServer <url>]");
                return 1;
            }
            int version = Array.IndexOf(args, "/Version") + 1;
            new Host(args[0], version > 0 && version < args.Length ? args[version] : "110.0.4.3").Run();
            return 0;
        }
    }
}
