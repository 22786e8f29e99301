/*
 * Builds a WCF REST client over HTTPS for a given address. The binding allows cookies, uses
 * 25-minute timeouts and raises the message size and XML reader limits to Int32.MaxValue, with a 2
 * MB buffer pool. The web HTTP behavior is attached to the endpoint when the channel is created.
 */
using Jallavex.Web.API.BE.Client;
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Xml;
using QualaRen;

namespace QualaRen
{
    class innerClient : JallavexDriveClient
    {
        /// <summary>
        /// WebHttpSecurityMode.Transport requires an https address; TimeSpan.Parse of "00:25:00"
        /// gives 25 minutes for each timeout.
        /// </summary>
        public innerClient(String address) : base(new WebHttpBinding(WebHttpSecurityMode.Transport)
        {
            AllowCookies = true,
            CloseTimeout = TimeSpan.Parse("00:25:00"),
            OpenTimeout = TimeSpan.Parse("00:25:00"),
            ReceiveTimeout = TimeSpan.Parse("00:25:00"),
            SendTimeout = TimeSpan.Parse("00:25:00"),
            MaxBufferPoolSize = 2097152L,
            MaxBufferSize = System.Int32.MaxValue,
            MaxReceivedMessageSize = System.Int32.MaxValue,
            ReaderQuotas = new XmlDictionaryReaderQuotas()
            {
                MaxDepth = System.Int32.MaxValue,
                MaxStringContentLength = System.Int32.MaxValue,
                MaxArrayLength = System.Int32.MaxValue,
                MaxBytesPerRead = System.Int32.MaxValue,
                MaxNameTableCharCount = System.Int32.MaxValue
            }
        }, address)
        { }

        protected override Jallavex.Web.API.IDrive CreateChannel()
        {
            // WebHttpBehavior maps operation calls onto plain HTTP requests; a WebHttpBinding
            // endpoint cannot format messages without it.
            Endpoint.Behaviors.Add(new WebHttpBehavior());
            return base.CreateChannel();
        }
    }
}
