using System.Configuration;

namespace Jallavex.Web.API.BE.Configuration
{
	/// <summary>
	/// Specifies Tasks Process Config Settings.
	/// </summary>
	public class TasksConfigSection : ConfigurationSection
	{
		/// <summary>
		/// Gets the TasksConfigSection Instance
		/// </summary>
		public static TasksConfigSection Instance { get { return s_instance; } }

		/// <summary>
		/// Section name in Configuration file.
		/// </summary>
		private static readonly string SectionName;

		private static TasksConfigSection s_instance;
		
		/// <summary>
		/// Runs once per AppDomain on first use, so the section is read only once.
		/// </summary>
		static TasksConfigSection()
		{
            SectionName = "tasksSection";
			s_instance = ConfigurationManager.GetSection(SectionName) as TasksConfigSection;
			// A missing or wrongly typed section throws here; the error surfaces as a
			// TypeInitializationException, and every later use of the type fails the same way.
			if ( s_instance == null )
			{
                throw new ConfigurationErrorsException(string
                    .Format("Can't load {0} section configuration", SectionName));
			}
		}

		/// <summary>
		/// Internal process base url
		/// </summary>
		[ConfigurationProperty("internalBaseProcessURL", IsRequired = true)]
		public string InternalBaseProcessURL
		{
			get { return (string)this["internalBaseProcessURL"]; }
			set { this["internalBaseProcessURL"] = value; }
		}

        /// <summary>
		/// External process base url
		/// </summary>
        [ConfigurationProperty("externalBaseProcessURL", IsRequired = true)]
        public string ExternalBaseProcessURL
        {
            get { return (string)this["externalBaseProcessURL"]; }
            set { this["externalBaseProcessURL"] = value; }
        }

		/// <summary>
		/// Register trial organization url
		/// </summary>
		[ConfigurationProperty("registerTrialOrganizationURL", IsRequired = true)]
		public string RegisterTrialOrganizationURL
		{
			get { return (string)this["registerTrialOrganizationURL"]; }
			set { this["registerTrialOrganizationURL"] = value; }
		}

        /// <summary>
        /// Basic search definition
        /// </summary>
        [ConfigurationProperty("searchDefinitions", IsRequired = true)]
        public SearchDefinitionsElement SearchDefinitions
        {
            get { return (SearchDefinitionsElement)this["searchDefinitions"]; }
            set { this["searchDefinitions"] = value; }
        }
	}
}
