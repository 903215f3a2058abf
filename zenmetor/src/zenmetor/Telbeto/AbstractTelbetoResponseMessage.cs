namespace zenmetor.Telbeto
{
    /// <summary>
    /// Common base class for all RESPONSE and NOTIFICIATION messages.
    /// </summary>
    public abstract class AbstractTelbetoResponseMessage : AbstractTelbetoMessage
    {
        /// <summary>
        /// Should only be called from a subclass.
        /// 
        /// This class should only be instantiated through concrete subclass definitions.
        /// </summary>
        protected AbstractTelbetoResponseMessage()
        {
        }

        public TelbetoResponseStatus status { get; set; }
        public ErrorType errorType { get; set; }
        public string description { get; set; }
        public ErrorAction action { get; set; }

        public string StatusToString()
        {
            string status = "Status: ";

            if (this.status == TelbetoResponseStatus.SUCCESS)
            {
                status += "Success";
            }
            else
            {
                status += "Failure" +
                    "\n    errorType: " + errorType +
                    "\n    description: " + description +
                    "\n    action: " + action;
            }

            return status;
        }
    }
}
