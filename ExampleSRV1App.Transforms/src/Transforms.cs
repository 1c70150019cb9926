/*
 * Registers conversions between the proxy and source forms of two types, AForgeNetState and
 * InitControllerRequest, in both directions. The static constructor builds one default instance of
 * each of the four types and then calls Register. Every conversion ignores its input and returns
 * one of those shared instances. So no field values cross between the two forms, and all callers
 * get the same object per type.
 */
namespace Dss.Transforms.TransformExampleSRV1App
{
    using Microsoft.Dss.Core.Transforms;
    using Microsoft.Dss.Core.Attributes;
    
    using proxy = ExampleSRV1App.Proxy;
    using source = ExampleSRV1App;
    
    public class Transforms :  TransformBase {
        
        /// <summary>
        /// The four static fields each hold one default instance per type and side, and the
        /// conversion methods return these.
        /// </summary>
        static proxy.AForgeNetState _proxyAForgeNetState;
        static source.AForgeNetState _sourceAForgeNetState;
        
        static proxy.InitControllerRequest _proxyInitControllerRequest;
        static source.InitControllerRequest _sourceInitControllerRequest;
        
        /// <summary>
        /// Runs once before the class is first used, so the fields are filled before any registered
        /// transform can run.
        /// </summary>
        static Transforms()
        {
            _proxyAForgeNetState = new proxy.AForgeNetState();
			_sourceAForgeNetState = new source.AForgeNetState();
            
            _proxyInitControllerRequest = new proxy.InitControllerRequest();
			_sourceInitControllerRequest = new source.InitControllerRequest();
            
            Register();
        }
        
        /// <summary>
        /// Get all the transforms and register them
        /// </summary>
        public static void Register()
        {
            // Each proxy-side registration maps a proxy type to its source counterpart, and each
            // source-side registration maps the other way.
            AddProxyTransform(typeof(proxy.AForgeNetState),
                new Transform(ExampleSRV1App_Proxy_AForgeNetState_TO_ExampleSRV1App_AForgeNetState));
            AddSourceTransform(typeof(source.AForgeNetState),
                new Transform(ExampleSRV1App_AForgeNetState_TO_ExampleSRV1App_Proxy_AForgeNetState));
            AddProxyTransform(typeof(proxy.InitControllerRequest),
                new Transform(ExampleSRV1App_Proxy_InitControllerRequest_TO_ExampleSRV1App_InitControllerRequest));
            AddSourceTransform(typeof(source.InitControllerRequest),
                new Transform(ExampleSRV1App_InitControllerRequest_TO_ExampleSRV1App_Proxy_InitControllerRequest));
        }
        
        /// <summary>
        /// The transformFrom argument is never read, so this returns the same default source
        /// instance whatever proxy state is passed.
        /// </summary>
        public static object ExampleSRV1App_Proxy_AForgeNetState_TO_ExampleSRV1App_AForgeNetState(object transformFrom)
        {
			return _sourceAForgeNetState;
        }
        
        public static object ExampleSRV1App_AForgeNetState_TO_ExampleSRV1App_Proxy_AForgeNetState(object transformFrom)
        {
			return _proxyAForgeNetState;
        }
        
        public static object ExampleSRV1App_Proxy_InitControllerRequest_TO_ExampleSRV1App_InitControllerRequest(object transformFrom)
        {
			return _sourceInitControllerRequest;
        }
        
        /// <summary>
        /// Likewise returns the shared proxy instance and does not read the source request.
        /// </summary>
        public static object ExampleSRV1App_InitControllerRequest_TO_ExampleSRV1App_Proxy_InitControllerRequest(object transformFrom)
        {
			return _proxyInitControllerRequest;
        }
        
    }
}
