/*
 * Holds an activity's title, the assignee's username and instructions as serializable strings;
 * nothing here validates them.
 */
using System;
using System.Runtime.Serialization;

namespace Jallavex.Web.API.BE.Entities
{
    [Serializable]
    [DataContract]
    public class Activity
    {
        [DataMember]
        public string Title { get; set; }
        [DataMember]
        public string AssigneeUsername { get; set; }
        [DataMember]
        public string Instructions { get; set; }      
    }
}
