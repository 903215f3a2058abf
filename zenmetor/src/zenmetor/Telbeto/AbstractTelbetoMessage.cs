namespace zenmetor.Telbeto
{
    /// <summary>
    /// Common base class for all REQUEST messages.
    /// </summary>
    public abstract class AbstractTelbetoMessage
    {
        /// <summary>
        /// Should only be called from a subclass.
        /// 
        /// This class should only be instantiated through concrete subclass definitions.
        /// </summary>
        protected AbstractTelbetoMessage()
        {
        }

        public string passthrough { get; set; }
    }
}
