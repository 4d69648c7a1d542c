using System.ServiceModel;

namespace KactusDiscovery
{
    /// <summary>
    /// Opens a session channel of contract T to the service serviceName under the application
    /// server address appserverAddress, over NetTcp without transport security.
    /// </summary>
    public class ServiceWrapper<T>
    {
        public T Channel { get; private set; }

        public ServiceWrapper(string appserverAddress, string serviceName)
        {
            ChannelFactory<T> factory = new ChannelFactory<T>(new NetTcpBinding(SecurityMode.None), new EndpointAddress(appserverAddress + "/" + serviceName));
            Channel = factory.CreateChannel();
        }
    }
}
