/*
 * Defines the empty request body that the InitController operation carries to the service. With no
 * fields, CopyTo, Clone, Serialize and Deserialize move no data, and the request's meaning comes
 * only from its type.
 */
namespace ExampleSRV1App.Proxy
{
    using System;
    using Microsoft.Dss.Core.Attributes;
    using System.Xml.Serialization;
    
    /// <summary>
    /// InitControllerRequest Type
    /// </summary>
    [DataContract(Namespace="http://schemas.teltatia.edu/2010/09/examplesrv1app.html")]
    [XmlRoot(Namespace="http://schemas.teltatia.edu/2010/09/examplesrv1app.html", ElementName="InitControllerRequest")]
    public class InitControllerRequest : Microsoft.Dss.Core.IDssSerializable, System.ICloneable
    {
        
        public InitControllerRequest()
        {
        }
        
        public virtual void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            InitControllerRequest typedTarget = ((InitControllerRequest)(target));
        }
        
        public virtual object Clone()
        {
            InitControllerRequest cloneTarget = new InitControllerRequest();
            CopyTo(cloneTarget);
            return cloneTarget;
        }
        
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
        }
        
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // Nothing is read from the stream, so the current instance is itself the deserialized
            // result and the reader's position is left unchanged.
            return this;
        }
    }
}
