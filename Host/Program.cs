/*
 * The host's part: creates through the constructor service the services of one run and waits
 * until the vision window is closed.
 *   usage: SRV1Host.exe [v1]   (v1: the version 1 drive instead of version 2)
 */
extern alias v1;
using System;
using System.Threading;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Hosting;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Services.Constructor;
using W3C.Soap;

namespace SRV1Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            DssEnvironment.Initialize();
            ConstructorPort constructor = DssEnvironment.ConstructorPort;
            Created(SRV1.Camera.Proxy.Contract.CreateService(constructor));
            // Exactly one argument equal to "v1" selects the version 1 drive; no arguments, or
            // "v1" followed by anything else, gives the version 2 drive.
            Created(args.Length == 1 && args[0] == "v1"
                ? v1::SRV1.Drive.Proxy.Contract.CreateService(constructor)
                : SRV1.Drive.Proxy.Contract.CreateService(constructor));
            Created(Create(constructor, WorldMap.Proxy.Contract.Identifier));
            Created(Create(constructor, Microsoft.Robotics.Services.Sample.BlobTracker.Proxy.Contract.Identifier));
            // The vision service's address is kept because Main waits on that service alone.
            string vision = Created(Create(constructor, Microsoft.Robotics.Services.Sample.SimpleVision.Contract.Identifier));
            Created(Create(constructor, Localize.Contract.Identifier));
            Created(ExampleSRV1App.Proxy.Contract.CreateService(constructor));
            // Main blocks here until the vision service is dropped; the other services do not end
            // the run.
            DssEnvironment.WaitForDrop(vision);
            return 0;
        }

        /// <summary>
        /// Posts a Create with only the contract and a null service path, then returns at once;
        /// Created does the waiting.
        /// </summary>
        static DsspResponsePort<CreateResponse> Create(ConstructorPort constructor, string contract)
        {
            DsspResponsePort<CreateResponse> response = new DsspResponsePort<CreateResponse>();
            constructor.Post(new Create(new ServiceInfoType(contract, null), response));
            return response;
        }

        /// <summary>Waits for the creation's answer; a fault ends the run.</summary>
        static string Created(PortSet<CreateResponse, Fault> response)
        {
            string service = null;
            Fault fault = null;
            // The event turns the asynchronous answer into a blocking wait for the calling thread.
            ManualResetEvent answered = new ManualResetEvent(false);
            // Choice runs just one of the two handlers, so either service or fault is set before
            // the event is signalled.
            Arbiter.Choice(response,
                delegate (CreateResponse created) { service = created.Service; answered.Set(); },
                delegate (Fault f) { fault = f; answered.Set(); }).Start(null);
            answered.WaitOne();
            // The exception leaves Main unhandled, so a service that fails to create stops every
            // later creation.
            if (fault != null) throw new InvalidOperationException(fault.ToString());
            Console.WriteLine("created " + service);
            return service;
        }
    }
}
