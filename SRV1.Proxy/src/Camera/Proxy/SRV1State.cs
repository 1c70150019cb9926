/*
 * Describes the SRV1 camera's state as a WebCamState subtype with no fields of its own, so
 * copying, cloning and binary serialization all pass straight through to the base class. Clone
 * builds a new instance and fills it through CopyTo, and Deserialize fills the current instance
 * from the reader.
 */
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using System;
using System.Collections.Generic;
using W3C.Soap;
using Microsoft.Dss.Core.Attributes;
using System.Xml.Serialization;
using System.IO;
using Microsoft.Robotics.Services.WebCam.Proxy;

namespace SRV1.Camera.Proxy
{
    /// <summary>
    /// Represents the state of the SRV1 robot's camera
    /// </summary>
    [DataContract(Namespace = "http://schemas.teltatia.edu/2010/10/srv1.html")]
    [XmlRoot(ElementName = "SRV1State", Namespace = "http://schemas.teltatia.edu/2010/10/srv1.html")]
    public class SRV1State : WebCamState
    {
        /// <summary>
        /// Adds no initialization; every default comes from the WebCamState constructor.
        /// </summary>
        public SRV1State()
            : base()
        {
        }

        /// <summary>
        ///  Copy to.
        /// </summary>
        public override void CopyTo(IDssSerializable target)
        {
            base.CopyTo(target);

            // The cast throws InvalidCastException if target is not an SRV1State, even though the
            // base copy has already run.
            SRV1State typedTarget = (SRV1State)target;
        }

        /// <summary>
        /// Clone object
        /// </summary>
        public override object Clone()
        {
            SRV1State target = new SRV1State();
            // The copy holds exactly what the base CopyTo transfers, since this class keeps no
            // state of its own.
            this.CopyTo(target);

            return target;
        }

        /// <summary>
        /// Serialize
        /// </summary>
        public override void Serialize(System.IO.BinaryWriter writer)
        {
            base.Serialize(writer);
        }

        /// <summary>
        /// Deserialize
        /// </summary>
        public override object Deserialize(System.IO.BinaryReader reader)
        {
            base.Deserialize(reader);

            // Returns this same instance, now filled from the reader, instead of creating a new
            // object.
            return this;
        }
    }
}
