/*
 * Abstract base for view models, carrying the same Created, Updated and optional Deleted bindings
 * as ModelEntity; tags 500 and 501 let protobuf-net restore int-keyed and long-keyed ModelView
 * subclasses.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace ModelLayer
{
    [DataContract]
    [ProtoBuf.ProtoInclude(500, typeof(ModelView<int>))]
    [ProtoBuf.ProtoInclude(501, typeof(ModelView<long>))]
    public abstract class ModelViewBase : Model
    {
        /// <summary>
        /// InputOutput direction lets the procedure return the stored timestamp into the property.
        /// </summary>
        [Bind("Created", SqlDbType.DateTime, ParameterDirection = ParameterDirection.InputOutput)]
        [TypeAttribute(true)]
        [DataMember]
        public DateTime Created { get; set; }

        [Bind("Updated", SqlDbType.DateTime, ParameterDirection = ParameterDirection.InputOutput)]
        [TypeAttribute(true)]
        [DataMember]
        public DateTime Updated { get; set; }

        [Bind("Deleted", SqlDbType.DateTime, ParameterDirection = ParameterDirection.InputOutput, IsOptional = true)]
        [TypeAttribute(true)]
        [DataMember]
        public DateTime? Deleted { get; set; }
    }
}
