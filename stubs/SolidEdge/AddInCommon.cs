// Stand-in for SolidEdge.AddIn.Common, the helper library of Solid Edge add-ins: add-in attributes,
// the ribbon command table, category ids, registry registration and GetActiveEnvironmentGuid.
// Written for this project from how the add-in uses it; not the original library.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using SolidEdge.Framework.Interop;

namespace SolidEdge.AddIn.Common
{
    [AttributeUsage(AttributeTargets.Class)]
    public class AddInInfoAttribute : Attribute
    {
        public AddInInfoAttribute(string title, string summary, bool autoConnect)
        {
            Title = title;
            Summary = summary;
            AutoConnect = autoConnect;
        }

        public string Title { get; private set; }
        public string Summary { get; private set; }
        public bool AutoConnect { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class AddInEnvironmentCategoryAttribute : Attribute
    {
        public AddInEnvironmentCategoryAttribute(string categoryId)
        {
            CategoryId = new Guid(categoryId);
        }

        public Guid CategoryId { get; private set; }
    }

    public static class CategoryIds
    {
        public static readonly Guid SEApplication = new Guid("{26618394-09D6-11d1-BA07-080036230602}");
        public static readonly Guid SEAssembly = new Guid("{26618395-09D6-11d1-BA07-080036230602}");
        public static readonly Guid SEPart = new Guid("{26618396-09D6-11d1-BA07-080036230602}");
        public static readonly Guid SESheetMetal = new Guid("{26618398-09D6-11D1-BA07-080036230602}");
        public static readonly Guid SEDraft = new Guid("{08244193-B78D-11D2-9216-00C04F79BE98}");
    }

    public delegate void RibbonCommandDelegate(RibbonCommand ribbonCommand);

    public class RibbonCommand
    {
        public RibbonCommand(string group, int commandId, string name, string caption, string statusBarText, string tooltip, SeButtonStyle style, RibbonCommandDelegate callback)
        {
            Group = group;
            CommandId = commandId;
            Name = name;
            Caption = caption;
            StatusBarText = statusBarText;
            Tooltip = tooltip;
            Style = style;
            Callback = callback;
            Enabled = true;
        }

        public string Group { get; private set; }
        public int CommandId { get; private set; }
        public string Name { get; private set; }
        public string Caption { get; private set; }
        public string StatusBarText { get; private set; }
        public string Tooltip { get; private set; }
        public SeButtonStyle Style { get; private set; }
        public RibbonCommandDelegate Callback { get; private set; }
        public bool Enabled { get; set; }
        public bool Checked { get; set; }
        /// <summary>The environment the command was registered for.</summary>
        public Guid EnvironmentGuid { get; internal set; }
    }

    public class RibbonCommandInfo
    {
        public string RibbonTabName { get; set; }
        public string EnvironmentCatID { get; set; }
        public int IDColorBitmapLarge { get; set; }
        public int IDColorBitmapMedium { get; set; }
        public string ResourceFilename { get; set; }
        public List<RibbonCommand> RibbonCommands { get; } = new List<RibbonCommand>();
    }

    /// <summary>Keeps the ribbon commands of each environment and hands them to the host.</summary>
    public static class RibbonHelper
    {
        private static readonly Dictionary<Guid, List<RibbonCommand>> commands = new Dictionary<Guid, List<RibbonCommand>>();

        public static void AddRibbonCommands(ISEAddInEx2 addIn, RibbonCommandInfo info, bool firstTime)
        {
            var environment = new Guid(info.EnvironmentCatID);
            foreach (var command in info.RibbonCommands) command.EnvironmentGuid = environment;
            commands[environment] = info.RibbonCommands.ToList();
            addIn.AddRibbonCommands(info.EnvironmentCatID, info.RibbonTabName, info.RibbonCommands.Select(c => c.CommandId).ToArray(),
                info.RibbonCommands.Select(c => c.Name).ToArray(), info.RibbonCommands.Select(c => c.Caption).ToArray());
        }

        public static RibbonCommand LookupRibbonCommandByCommandId(Guid environmentCategoryId, int commandId)
        {
            List<RibbonCommand> list;
            return commands.TryGetValue(environmentCategoryId, out list) ? list.FirstOrDefault(c => c.CommandId == commandId) : null;
        }

        public static void Reset()
        {
            commands.Clear();
        }
    }

    /// <summary>Writes what an add-in's attributes say under HKEY_CLASSES_ROOT\CLSID, and removes it.</summary>
    public static class RegistrationHelper
    {
        private static string Key(Type type)
        {
            return @"CLSID\" + type.GUID.ToString("B");
        }

        public static void Register(Type type)
        {
            var info = (AddInInfoAttribute)Attribute.GetCustomAttribute(type, typeof(AddInInfoAttribute));
            using (var key = Registry.ClassesRoot.CreateSubKey(Key(type)))
            {
                key.SetValue("AutoConnect", info != null && info.AutoConnect ? 1 : 0, RegistryValueKind.DWord);
                if (info != null)
                {
                    key.SetValue("409", info.Title);
                    using (var summary = key.CreateSubKey("Summary")) summary.SetValue("409", info.Summary);
                }
                foreach (AddInEnvironmentCategoryAttribute category in Attribute.GetCustomAttributes(type, typeof(AddInEnvironmentCategoryAttribute)))
                    key.CreateSubKey(@"Environment Categories\" + category.CategoryId.ToString("B")).Close();
                var progId = (ProgIdAttribute)Attribute.GetCustomAttribute(type, typeof(ProgIdAttribute));
                if (progId != null) using (var prog = key.CreateSubKey("ProgID")) prog.SetValue("", progId.Value);
            }
        }

        public static void Unregister(Type type)
        {
            Registry.ClassesRoot.DeleteSubKeyTree(Key(type), false);
        }
    }
}

namespace SolidEdge.AddIn.Common.Extensions
{
    public static class ApplicationExtensions
    {
        public static Guid GetActiveEnvironmentGuid(this Application application)
        {
            return new Guid(application.Environments.Item(application.ActiveEnvironment).CATID);
        }
    }
}
