/*
 * Carries the result of creating a document through the data contract: the new document's id and
 * base version id, and its path, name, extension and family code. It also carries whatever
 * BaseResponse adds.
 */
using System;
using System.Runtime.Serialization;
using Jallavex.Web.API.BE.Base;

namespace Jallavex.Web.API.BE.Drive
{
    [Serializable]
    [DataContract]
    public class CreateDocumentResponse : BaseResponse
    {
        [DataMember]
        public Guid BaseVersionId { get; set; }

        [DataMember]
        public Guid CreatedDocumentId { get; set; }

        [DataMember]
        public string FilePath { get; set; }

        [DataMember]
        public string FamilyCode { get; set; }

        [DataMember]
        public string FileExtension { get; set; }

        [DataMember]
        public string FileName { get; set; }
    }
}
