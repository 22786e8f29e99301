namespace SolidEdge.AddIn.PribeVo
{
	using System.Reflection;
	using QualaRen;
	using SolidEdge.Framework.Interop;

	public partial class PribeVo
	{
		/// <summary>
		/// This function is called first, when the host loads the addin. The application events are
		/// hooked only when the license and sign-in check passes; otherwise the session token stays
		/// empty and OnConnectToEnvironment registers no command.
		/// </summary>
		public void OnConnection(object Application, SeConnectMode ConnectMode, AddIn AddInInstance)
		{
			_application = (Application)Application;
			_addInEx = AddInInstance;
			_resourceAssembly = Assembly.GetExecutingAssembly();
			Version = _resourceAssembly.GetName().Version;
			Util = new Utility();
			Util.DependencyKey = Util.SEDependencyKey;
			Dependencies = new Dependencies(_application, Util);
			if (Util.CheckLicenseAndAuthentication(_resourceAssembly, "SolidEdge"))
				HookEvents(_application.ApplicationEvents, typeof(ISEApplicationEvents).GUID);
			else
				ApplSession.SessionToken = "";
		}
	}
}
