namespace Dss.Transforms.TransformExampleSRV1App
{
    using Microsoft.Dss.Core.Transforms;
    using Microsoft.Dss.Core.Attributes;
    using submissionTypes = Dss.Transforms.TransformExampleSRV1App;
    
    using proxy0 = ExampleSRV1App.Proxy;
    using src0 = ExampleSRV1App;
    
    public class Transforms :  TransformBase {
        
        static proxy0.AForgeNetState _cachedInstance0;
        static src0.AForgeNetState _cachedInstance;
        
        static proxy0.InitControllerRequest _cachedInstance2;
        static src0.InitControllerRequest _cachedInstance1;
        
        /// <summary>
        /// Runs once, before any member of Transforms is used, so the registered conversions can be
        /// called as soon as Register returns.
        /// </summary>
        static Transforms()
        {
            _cachedInstance0 = new proxy0.AForgeNetState();
			_cachedInstance = new src0.AForgeNetState();
            
            _cachedInstance2 = new proxy0.InitControllerRequest();
			_cachedInstance1 = new src0.InitControllerRequest();
            
            // The cached objects are created first so a conversion never returns null, even when
            // it runs straight after registration.
            Register();
        }
        
        /// <summary>
        /// Get all the transforms and register them
        /// </summary>
        public static void Register()
        {
            // Each message type is registered in both directions, so the runtime can convert it
            // from proxy to service and from service to proxy.
            AddProxyTransform(typeof(proxy0.AForgeNetState),
                new Transform(ExampleSRV1App_Proxy_AForgeNetState_TO_ExampleSRV1App_AForgeNetState));
            AddSourceTransform(typeof(src0.AForgeNetState),
                new Transform(ExampleSRV1App_AForgeNetState_TO_ExampleSRV1App_Proxy_AForgeNetState));
            AddProxyTransform(typeof(proxy0.InitControllerRequest),
                new Transform(ExampleSRV1App_Proxy_InitControllerRequest_TO_ExampleSRV1App_InitControllerRequest));
            AddSourceTransform(typeof(src0.InitControllerRequest),
                new Transform(ExampleSRV1App_InitControllerRequest_TO_ExampleSRV1App_Proxy_InitControllerRequest));
        }
        
        /// <summary>
        /// Returns the object created in the static constructor, so every call hands out that same
        /// instance.
        /// </summary>
        public static object ExampleSRV1App_Proxy_AForgeNetState_TO_ExampleSRV1App_AForgeNetState(object transformFrom)
        {
			return _cachedInstance;
        }
        
        public static object ExampleSRV1App_AForgeNetState_TO_ExampleSRV1App_Proxy_AForgeNetState(object transformFrom)
        {
			return _cachedInstance0;
        }
        
        public static object ExampleSRV1App_Proxy_InitControllerRequest_TO_ExampleSRV1App_InitControllerRequest(object transformFrom)
        {
			return _cachedInstance1;
        }
        
        public static object ExampleSRV1App_InitControllerRequest_TO_ExampleSRV1App_Proxy_InitControllerRequest(object transformFrom)
        {
			return _cachedInstance2;
        }
        
    }
}
