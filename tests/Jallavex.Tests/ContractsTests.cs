/*
 * Checks the data contracts and configuration of the API library. A GeneralResponse carrying a
 * DynamicSerializable must survive a DataContractSerializer round trip, and the same payload must
 * survive BinaryFormatter. Drive structures must swap null lists and a null root for empty ones.
 * The tasks configuration section must read its values from the test configuration.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Jallavex.Web.API.BE.Base;
using Jallavex.Web.API.BE.Configuration;
using Jallavex.Web.API.BE.Drive;
using Jallavex.Web.API.BE.Entities;
using Xunit;

namespace Jallavex.Tests
{
    public class ContractsTests
    {
        /// <summary>
        /// Writes the value into memory and reads it back with the same serializer.
        /// </summary>
        private static T RoundTrip<T>(T value, XmlObjectSerializer serializer)
        {
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, value);
                // Rewinds the stream; without this, ReadObject would start at the end and find
                // nothing.
                stream.Position = 0;
                return (T)serializer.ReadObject(stream);
            }
        }

        [Fact]
        public void GeneralResponseCarriesDynamicValuesThroughSerialization()
        {
            dynamic data = new DynamicSerializable();
            data.Name = "a.asm";
            data.Count = 3;
            var response = new GeneralResponse { ResponseStatus = ResponseStatuses.OK, ResponseData = data };

            // The payload must come back as DynamicSerializable with each member and its type
            // kept, so the string and the int read back as before.
            var back = RoundTrip(response, new DataContractSerializer(typeof(GeneralResponse)));
            Assert.Equal(ResponseStatuses.OK, back.ResponseStatus);
            Assert.IsType<DynamicSerializable>(back.ResponseData);
            dynamic backData = back.ResponseData;
            Assert.Equal("a.asm", (string)backData.Name);
            Assert.Equal(3, (int)backData.Count);

            using (var stream = new MemoryStream())
            {
                // The same dynamic object must also round-trip through BinaryFormatter.
                new BinaryFormatter().Serialize(stream, data);
                stream.Position = 0;
                dynamic copy = new BinaryFormatter().Deserialize(stream);
                Assert.Equal("a.asm", (string)copy.Name);
            }
        }

        [Fact]
        public void DriveListsAndRootAreNeverNull()
        {
            // Setting either list to null still leaves an empty list when read.
            var folder = new DriveFolder { Folders = null, Documents = null };
            Assert.Empty(folder.Folders);
            Assert.Empty(folder.Documents);

            // A null Root must come back as an empty folder after deserialization.
            var back = RoundTrip(new DriveStructureResponse { Root = null }, new DataContractSerializer(typeof(DriveStructureResponse)));
            Assert.NotNull(back.Root);
            Assert.Empty(back.Root.Folders);
            Assert.Empty(back.Root.Documents);
        }

        [Fact]
        public void TasksSectionIsReadFromConfiguration()
        {
            // Both values come from the test configuration file.
            Assert.Equal("http://127.0.0.1:8090/internal/", TasksConfigSection.Instance.InternalBaseProcessURL);
            Assert.Equal("10,25,50", TasksConfigSection.Instance.SearchDefinitions.PageSizeValuesElement);
        }
    }
}
