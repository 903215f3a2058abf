/*
 * Message carrying one ServiceType value, given to the constructor or set afterwards.
 */
namespace zenmetor.Telbeto
{
    public class ServiceAttached : AbstractTelbetoMessage
    {
        public ServiceAttached( ServiceType serviceType )
        {
            this.serviceType = serviceType;
        }
        
        public ServiceAttached()
        {
        }
    
        public ServiceType serviceType { get; set; }
    }
}
