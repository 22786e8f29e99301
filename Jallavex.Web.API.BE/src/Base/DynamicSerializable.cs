/*
 * Holds named values that are set and read through dynamic member access, and writes each one out
 * as a separate serialization entry. The protected constructor reads those entries back into the
 * same dictionary, so a round trip restores every name and value.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Runtime.Serialization;

namespace Jallavex.Web.API.BE.Base
{
    /// <summary>
    /// A dynamic object of named values. It serializes itself through ISerializable, so both the
    /// binary formatter and the DataContract serializers carry every value it holds.
    /// </summary>
    [Serializable]
    public class DynamicSerializable : DynamicObject, ISerializable
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public DynamicSerializable()
        {
        }

        /// <summary>
        /// The field initializer has already created the dictionary when this runs, so each entry
        /// is added straight into it.
        /// </summary>
        protected DynamicSerializable(SerializationInfo info, StreamingContext context)
        {
            foreach (SerializationEntry entry in info)
                _values[entry.Name] = entry.Value;
        }

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            // An unknown name returns false, which makes the dynamic binder raise an error instead
            // of yielding null.
            return _values.TryGetValue(binder.Name, out result);
        }

        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            _values[binder.Name] = value;
            return true;
        }

        public override IEnumerable<string> GetDynamicMemberNames()
        {
            return _values.Keys;
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            foreach (var pair in _values)
                info.AddValue(pair.Key, pair.Value);
        }
    }
}
