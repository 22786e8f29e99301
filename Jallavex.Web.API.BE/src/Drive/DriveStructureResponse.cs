/*
 * Returns a drive's folder tree, hung from a single root folder.
 */
using System;
using System.Runtime.Serialization;
using Jallavex.Web.API.BE.Entities;
using Jallavex.Web.API.BE.Base;

namespace Jallavex.Web.API.BE.Drive
{
    [Serializable]
    [DataContract]
    public class DriveStructureResponse : BaseResponse
    {
        private DriveFolder _root = null;
        [DataMember]
        public DriveFolder Root
        {
            // Root is created empty on first read, so a reply deserialized without a root still
            // yields a folder rather than null.
            get { if (_root == null) _root = new DriveFolder(); return _root; }
            set { _root = value; }
        }
    }
}
