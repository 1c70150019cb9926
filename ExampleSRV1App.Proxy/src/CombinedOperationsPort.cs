/*
 * Wraps the AForgeNetOperations port set in a combined operations port. The constructor creates
 * the port set, describes it with one metadata entry under the contract identifier and port name,
 * then hands that array to Initialize.
 */
namespace ExampleSRV1App.Proxy
{
    using Microsoft.Dss.Core;
    using Microsoft.Ccr.Core;
    
    
    public class CombinedOperationsPort : DssCombinedOperationsPort
    {
        
        public AForgeNetOperations AForgeNetOperations;
        
        public CombinedOperationsPort()
        {
            this.AForgeNetOperations = new AForgeNetOperations();
            DssOperationsPortMetadata[] operationsPortMetadata = new DssOperationsPortMetadata[1];
            operationsPortMetadata[0] = new DssOperationsPortMetadata(this.AForgeNetOperations, Contract.Identifier, "AForgeNetOperations", "");
            this.Initialize(operationsPortMetadata);
        }
    }
}
