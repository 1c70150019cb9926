/*
 * Defines the state message the service returns for Get. It carries no fields, so copying, cloning
 * and binary serialization all move no data. Clone builds a fresh instance and runs CopyTo into
 * it.
 */
namespace ExampleSRV1App.Proxy
{
    using System;
    using Microsoft.Dss.Core.Attributes;
    using System.Xml.Serialization;
    
    /// <summary>
    /// AForgeNetState Type
    /// </summary>
    [DataContract(Namespace="http://schemas.teltatia.edu/2010/09/examplesrv1app.html")]
    [XmlRoot(Namespace="http://schemas.teltatia.edu/2010/09/examplesrv1app.html", ElementName="AForgeNetState")]
    public class AForgeNetState : Microsoft.Dss.Core.IDssSerializable, System.ICloneable
    {
        
        public AForgeNetState()
        {
        }
        
        public virtual void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            // The cast throws InvalidCastException when target is not an AForgeNetState; with no
            // fields there is nothing further to copy.
            AForgeNetState typedTarget = ((AForgeNetState)(target));
        }
        
        public virtual object Clone()
        {
            AForgeNetState cloneTarget = new AForgeNetState();
            CopyTo(cloneTarget);
            return cloneTarget;
        }
        
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
        }
        
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            return this;
        }
    }
}
