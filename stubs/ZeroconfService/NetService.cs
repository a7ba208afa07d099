// A stand-in for the ZeroconfService library (Bonjour service publishing), which can't be had here.
// It sends nothing on the network: Publish() only raises DidPublishService, and Stop() does nothing.
// The phone finds the program by its address instead (TCP port 3467).
using System;

namespace ZeroconfService
{
    public class DNSServiceException : Exception
    {
        public DNSServiceException(string message) : base(message)
        {
        }
    }

    public class NetService
    {
        public delegate void ServicePublished(NetService service);
        public delegate void ServiceNotPublished(NetService service, DNSServiceException exception);

        public event ServicePublished DidPublishService;
        public event ServiceNotPublished DidNotPublishService;

        public string Domain { get; private set; }
        public string Type { get; private set; }
        public string Name { get; private set; }

        public NetService(string domain, string type, string name, int port)
        {
            Domain = domain;
            Type = type;
            Name = name;
        }

        public void Publish()
        {
            if (DidPublishService != null)
                DidPublishService(this);
        }

        public void Stop()
        {
        }
    }
}
