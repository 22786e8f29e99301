namespace SolidEdge.AddIn.PribeVo {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SolidEdge.AddIn.PribeVo.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string AboutCommandName {
            get {
                return ResourceManager.GetString("AboutCommandName", resourceCulture);
            }
        }

        internal static string BoxCaption {
            get {
                return ResourceManager.GetString("BoxCaption", resourceCulture);
            }
        }

        internal static string BoxCommandName {
            get {
                return ResourceManager.GetString("BoxCommandName", resourceCulture);
            }
        }

        internal static string BoxStatusBar {
            get {
                return ResourceManager.GetString("BoxStatusBar", resourceCulture);
            }
        }

        internal static string BoxTooltip {
            get {
                return ResourceManager.GetString("BoxTooltip", resourceCulture);
            }
        }

        internal static string CalendarCaption {
            get {
                return ResourceManager.GetString("CalendarCaption", resourceCulture);
            }
        }

        internal static string CalendarCommandName {
            get {
                return ResourceManager.GetString("CalendarCommandName", resourceCulture);
            }
        }

        internal static string CalendarStatusBar {
            get {
                return ResourceManager.GetString("CalendarStatusBar", resourceCulture);
            }
        }

        internal static string CalendarTooltip {
            get {
                return ResourceManager.GetString("CalendarTooltip", resourceCulture);
            }
        }

        internal static string CameraCaption {
            get {
                return ResourceManager.GetString("CameraCaption", resourceCulture);
            }
        }

        internal static string CameraCommandName {
            get {
                return ResourceManager.GetString("CameraCommandName", resourceCulture);
            }
        }

        internal static string CameraStatusBar {
            get {
                return ResourceManager.GetString("CameraStatusBar", resourceCulture);
            }
        }

        internal static string CameraTooltip {
            get {
                return ResourceManager.GetString("CameraTooltip", resourceCulture);
            }
        }

        internal static string Checkbox1Caption {
            get {
                return ResourceManager.GetString("Checkbox1Caption", resourceCulture);
            }
        }

        internal static string Checkbox1CommandName {
            get {
                return ResourceManager.GetString("Checkbox1CommandName", resourceCulture);
            }
        }

        internal static string Checkbox1StatusBar {
            get {
                return ResourceManager.GetString("Checkbox1StatusBar", resourceCulture);
            }
        }

        internal static string Checkbox1Tooltip {
            get {
                return ResourceManager.GetString("Checkbox1Tooltip", resourceCulture);
            }
        }

        internal static string Checkbox2Caption {
            get {
                return ResourceManager.GetString("Checkbox2Caption", resourceCulture);
            }
        }

        internal static string Checkbox2CommandName {
            get {
                return ResourceManager.GetString("Checkbox2CommandName", resourceCulture);
            }
        }

        internal static string Checkbox2StatusBar {
            get {
                return ResourceManager.GetString("Checkbox2StatusBar", resourceCulture);
            }
        }

        internal static string Checkbox2Tooltip {
            get {
                return ResourceManager.GetString("Checkbox2Tooltip", resourceCulture);
            }
        }

        internal static string Checkbox3Caption {
            get {
                return ResourceManager.GetString("Checkbox3Caption", resourceCulture);
            }
        }

        internal static string Checkbox3CommandName {
            get {
                return ResourceManager.GetString("Checkbox3CommandName", resourceCulture);
            }
        }

        internal static string Checkbox3StatusBar {
            get {
                return ResourceManager.GetString("Checkbox3StatusBar", resourceCulture);
            }
        }

        internal static string Checkbox3Tooltip {
            get {
                return ResourceManager.GetString("Checkbox3Tooltip", resourceCulture);
            }
        }

        internal static string CheckInCommandName {
            get {
                return ResourceManager.GetString("CheckInCommandName", resourceCulture);
            }
        }

        internal static string CheckInListCommandName {
            get {
                return ResourceManager.GetString("CheckInListCommandName", resourceCulture);
            }
        }

        internal static string CheckOutCommandName {
            get {
                return ResourceManager.GetString("CheckOutCommandName", resourceCulture);
            }
        }

        internal static string ClockCaption {
            get {
                return ResourceManager.GetString("ClockCaption", resourceCulture);
            }
        }

        internal static string ClockCommandName {
            get {
                return ResourceManager.GetString("ClockCommandName", resourceCulture);
            }
        }

        internal static string ClockStatusBar {
            get {
                return ResourceManager.GetString("ClockStatusBar", resourceCulture);
            }
        }

        internal static string ClockTooltip {
            get {
                return ResourceManager.GetString("ClockTooltip", resourceCulture);
            }
        }

        internal static string ConfigurationCaption {
            get {
                return ResourceManager.GetString("ConfigurationCaption", resourceCulture);
            }
        }

        internal static string ConfigurationCommandName {
            get {
                return ResourceManager.GetString("ConfigurationCommandName", resourceCulture);
            }
        }

        internal static string ConfigurationStatusBar {
            get {
                return ResourceManager.GetString("ConfigurationStatusBar", resourceCulture);
            }
        }

        internal static string ConfigurationTooltip {
            get {
                return ResourceManager.GetString("ConfigurationTooltip", resourceCulture);
            }
        }

        internal static string DependenciesCommandName {
            get {
                return ResourceManager.GetString("DependenciesCommandName", resourceCulture);
            }
        }
        internal static string DisplayDependenciesCommandName {
            get {
                return ResourceManager.GetString("DisplayDependenciesCommandName", resourceCulture);
            }
        }

        internal static string EmailCaption {
            get {
                return ResourceManager.GetString("EmailCaption", resourceCulture);
            }
        }

        internal static string EmailCommandName {
            get {
                return ResourceManager.GetString("EmailCommandName", resourceCulture);
            }
        }

        internal static string EmailStatusBar {
            get {
                return ResourceManager.GetString("EmailStatusBar", resourceCulture);
            }
        }

        internal static string EmailTooltip {
            get {
                return ResourceManager.GetString("EmailTooltip", resourceCulture);
            }
        }

        internal static string FavoritesCaption {
            get {
                return ResourceManager.GetString("FavoritesCaption", resourceCulture);
            }
        }

        internal static string FavoritesCommandName {
            get {
                return ResourceManager.GetString("FavoritesCommandName", resourceCulture);
            }
        }

        internal static string FavoritesStatusBar {
            get {
                return ResourceManager.GetString("FavoritesStatusBar", resourceCulture);
            }
        }

        internal static string FavoritesTooltip {
            get {
                return ResourceManager.GetString("FavoritesTooltip", resourceCulture);
            }
        }

        internal static string FindDocumentsWithoutDependenciesCommandName {
            get {
                return ResourceManager.GetString("FindDocumentsWithoutDependenciesCommandName", resourceCulture);
            }
        }

        internal static string FolderCaption {
            get {
                return ResourceManager.GetString("FolderCaption", resourceCulture);
            }
        }

        internal static string FolderCommandName {
            get {
                return ResourceManager.GetString("FolderCommandName", resourceCulture);
            }
        }

        internal static string FolderStatusBar {
            get {
                return ResourceManager.GetString("FolderStatusBar", resourceCulture);
            }
        }

        internal static string FolderTooltip {
            get {
                return ResourceManager.GetString("FolderTooltip", resourceCulture);
            }
        }

        internal static string HelpCaption {
            get {
                return ResourceManager.GetString("HelpCaption", resourceCulture);
            }
        }

        internal static string HelpCommandName {
            get {
                return ResourceManager.GetString("HelpCommandName", resourceCulture);
            }
        }

        internal static string HelpStatusBar {
            get {
                return ResourceManager.GetString("HelpStatusBar", resourceCulture);
            }
        }

        internal static string HelpTooltip {
            get {
                return ResourceManager.GetString("HelpTooltip", resourceCulture);
            }
        }

        internal static string MonitorCaption {
            get {
                return ResourceManager.GetString("MonitorCaption", resourceCulture);
            }
        }

        internal static string MonitorCommandName {
            get {
                return ResourceManager.GetString("MonitorCommandName", resourceCulture);
            }
        }

        internal static string MonitorStatusBar {
            get {
                return ResourceManager.GetString("MonitorStatusBar", resourceCulture);
            }
        }

        internal static string MonitorTooltip {
            get {
                return ResourceManager.GetString("MonitorTooltip", resourceCulture);
            }
        }

        internal static string PhotographCaption {
            get {
                return ResourceManager.GetString("PhotographCaption", resourceCulture);
            }
        }

        internal static string PhotographCommandName {
            get {
                return ResourceManager.GetString("PhotographCommandName", resourceCulture);
            }
        }

        internal static string PhotographStatusBar {
            get {
                return ResourceManager.GetString("PhotographStatusBar", resourceCulture);
            }
        }

        internal static string PhotographTooltip {
            get {
                return ResourceManager.GetString("PhotographTooltip", resourceCulture);
            }
        }

        internal static string PlayCaption {
            get {
                return ResourceManager.GetString("PlayCaption", resourceCulture);
            }
        }

        internal static string PlayCommandName {
            get {
                return ResourceManager.GetString("PlayCommandName", resourceCulture);
            }
        }

        internal static string PlayStatusBar {
            get {
                return ResourceManager.GetString("PlayStatusBar", resourceCulture);
            }
        }

        internal static string PlayTooltip {
            get {
                return ResourceManager.GetString("PlayTooltip", resourceCulture);
            }
        }

        internal static string QuestionCaption {
            get {
                return ResourceManager.GetString("QuestionCaption", resourceCulture);
            }
        }

        internal static string QuestionCommandName {
            get {
                return ResourceManager.GetString("QuestionCommandName", resourceCulture);
            }
        }

        internal static string QuestionStatusBar {
            get {
                return ResourceManager.GetString("QuestionStatusBar", resourceCulture);
            }
        }

        internal static string QuestionTooltip {
            get {
                return ResourceManager.GetString("QuestionTooltip", resourceCulture);
            }
        }

        internal static string RadioButton1Caption {
            get {
                return ResourceManager.GetString("RadioButton1Caption", resourceCulture);
            }
        }

        internal static string RadioButton1CommandName {
            get {
                return ResourceManager.GetString("RadioButton1CommandName", resourceCulture);
            }
        }

        internal static string RadioButton1StatusBar {
            get {
                return ResourceManager.GetString("RadioButton1StatusBar", resourceCulture);
            }
        }

        internal static string RadioButton1Tooltip {
            get {
                return ResourceManager.GetString("RadioButton1Tooltip", resourceCulture);
            }
        }

        internal static string RadioButton2Caption {
            get {
                return ResourceManager.GetString("RadioButton2Caption", resourceCulture);
            }
        }

        internal static string RadioButton2CommandName {
            get {
                return ResourceManager.GetString("RadioButton2CommandName", resourceCulture);
            }
        }

        internal static string RadioButton2StatusBar {
            get {
                return ResourceManager.GetString("RadioButton2StatusBar", resourceCulture);
            }
        }

        internal static string RadioButton2Tooltip {
            get {
                return ResourceManager.GetString("RadioButton2Tooltip", resourceCulture);
            }
        }

        internal static string RadioButton3Caption {
            get {
                return ResourceManager.GetString("RadioButton3Caption", resourceCulture);
            }
        }

        internal static string RadioButton3CommandName {
            get {
                return ResourceManager.GetString("RadioButton3CommandName", resourceCulture);
            }
        }

        internal static string RadioButton3StatusBar {
            get {
                return ResourceManager.GetString("RadioButton3StatusBar", resourceCulture);
            }
        }

        internal static string RadioButton3Tooltip {
            get {
                return ResourceManager.GetString("RadioButton3Tooltip", resourceCulture);
            }
        }

        internal static string ReadOnlyAccessCommandName {
            get {
                return ResourceManager.GetString("ReadOnlyAccessCommandName", resourceCulture);
            }
        }

        internal static string RefreshCaption {
            get {
                return ResourceManager.GetString("RefreshCaption", resourceCulture);
            }
        }

        internal static string RefreshCommandName {
            get {
                return ResourceManager.GetString("RefreshCommandName", resourceCulture);
            }
        }

        internal static string RefreshStatusBar {
            get {
                return ResourceManager.GetString("RefreshStatusBar", resourceCulture);
            }
        }

        internal static string RefreshTooltip {
            get {
                return ResourceManager.GetString("RefreshTooltip", resourceCulture);
            }
        }

        internal static string RenameCommandName {
            get {
                return ResourceManager.GetString("RenameCommandName", resourceCulture);
            }
        }

        internal static string ReplaceCommandName {
            get {
                return ResourceManager.GetString("ReplaceCommandName", resourceCulture);
            }
        }

        internal static string RibbonGroup1 {
            get {
                return ResourceManager.GetString("RibbonGroup1", resourceCulture);
            }
        }

        internal static string RibbonGroup2 {
            get {
                return ResourceManager.GetString("RibbonGroup2", resourceCulture);
            }
        }

        internal static string RibbonGroup3 {
            get {
                return ResourceManager.GetString("RibbonGroup3", resourceCulture);
            }
        }

        internal static string RibbonGroup4 {
            get {
                return ResourceManager.GetString("RibbonGroup4", resourceCulture);
            }
        }

        internal static string RibbonGroup5 {
            get {
                return ResourceManager.GetString("RibbonGroup5", resourceCulture);
            }
        }

        internal static string RibbonGroup6 {
            get {
                return ResourceManager.GetString("RibbonGroup6", resourceCulture);
            }
        }

        internal static string RibbonGroup7 {
            get {
                return ResourceManager.GetString("RibbonGroup7", resourceCulture);
            }
        }

        internal static string SearchCaption {
            get {
                return ResourceManager.GetString("SearchCaption", resourceCulture);
            }
        }

        internal static string SearchCommandName {
            get {
                return ResourceManager.GetString("SearchCommandName", resourceCulture);
            }
        }

        internal static string SearchStatusBar {
            get {
                return ResourceManager.GetString("SearchStatusBar", resourceCulture);
            }
        }

        internal static string SearchTooltip {
            get {
                return ResourceManager.GetString("SearchTooltip", resourceCulture);
            }
        }

        internal static string SkipToEndCaption {
            get {
                return ResourceManager.GetString("SkipToEndCaption", resourceCulture);
            }
        }

        internal static string SkipToEndCommandName {
            get {
                return ResourceManager.GetString("SkipToEndCommandName", resourceCulture);
            }
        }

        internal static string SkipToEndStatusBar {
            get {
                return ResourceManager.GetString("SkipToEndStatusBar", resourceCulture);
            }
        }

        internal static string SkipToEndTooltip {
            get {
                return ResourceManager.GetString("SkipToEndTooltip", resourceCulture);
            }
        }

        internal static string SkipToStartCaption {
            get {
                return ResourceManager.GetString("SkipToStartCaption", resourceCulture);
            }
        }

        internal static string SkipToStartCommandName {
            get {
                return ResourceManager.GetString("SkipToStartCommandName", resourceCulture);
            }
        }

        internal static string SkipToStartStatusBar {
            get {
                return ResourceManager.GetString("SkipToStartStatusBar", resourceCulture);
            }
        }

        internal static string SkipToStartTooltip {
            get {
                return ResourceManager.GetString("SkipToStartTooltip", resourceCulture);
            }
        }

        internal static string SteeringWheelCaption {
            get {
                return ResourceManager.GetString("SteeringWheelCaption", resourceCulture);
            }
        }

        internal static string SteeringWheelCommandName {
            get {
                return ResourceManager.GetString("SteeringWheelCommandName", resourceCulture);
            }
        }

        internal static string SteeringWheelStatusBar {
            get {
                return ResourceManager.GetString("SteeringWheelStatusBar", resourceCulture);
            }
        }

        internal static string SteeringWheelTooltip {
            get {
                return ResourceManager.GetString("SteeringWheelTooltip", resourceCulture);
            }
        }

        internal static string ToolsCaption {
            get {
                return ResourceManager.GetString("ToolsCaption", resourceCulture);
            }
        }

        internal static string ToolsCommandName {
            get {
                return ResourceManager.GetString("ToolsCommandName", resourceCulture);
            }
        }

        internal static string ToolsStatusBar {
            get {
                return ResourceManager.GetString("ToolsStatusBar", resourceCulture);
            }
        }

        internal static string ToolsTooltip {
            get {
                return ResourceManager.GetString("ToolsTooltip", resourceCulture);
            }
        }

        internal static string ToUseTheNumberGeneratorLaterVersionisneeded {
            get {
                return ResourceManager.GetString("ToUseTheNumberGeneratorLaterVersionisneeded", resourceCulture);
            }
        }

        internal static string UnlockListCommandName {
            get {
                return ResourceManager.GetString("UnlockListCommandName", resourceCulture);
            }
        }

        internal static string Version11MP4orlaterisneeded {
            get {
                return ResourceManager.GetString("Version11MP4orlaterisneeded", resourceCulture);
            }
        }

        internal static string VersionsCommandName {
            get {
                return ResourceManager.GetString("VersionsCommandName", resourceCulture);
            }
        }

        internal static string WhereUsedCommandName {
            get {
                return ResourceManager.GetString("WhereUsedCommandName", resourceCulture);
            }
        }

        internal static string WriteAccessCommandName {
            get {
                return ResourceManager.GetString("WriteAccessCommandName", resourceCulture);
            }
        }
    }
}
