/*
 * Maps a configuration element whose required pageSizeValues attribute is exposed as one raw,
 * unparsed string.
 */
using System.Configuration;

namespace Jallavex.Web.API.BE.Configuration
{
    public class SearchDefinitionsElement : ConfigurationElement
    {
        [ConfigurationProperty("pageSizeValues", IsRequired = true)]
        public string PageSizeValuesElement
        {
            get { return (string)this["pageSizeValues"]; }
        }
    }
}
