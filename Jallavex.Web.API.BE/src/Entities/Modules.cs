/*
 * Serializes a list of Module items as a collection data contract.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Jallavex.Web.API.BE.Entities
{
    [Serializable]
    [CollectionDataContract]
    public class Modules : List<Module> { }
}
