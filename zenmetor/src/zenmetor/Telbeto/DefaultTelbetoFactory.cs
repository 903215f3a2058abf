namespace zenmetor.Telbeto
{
    /// <summary>
    /// Hands out the client's one Telbeto, TelbetoImpl.
    /// </summary>
    public class DefaultTelbetoFactory : TelbetoFactory
    {
        public Telbeto Telbeto
        {
            get { return TelbetoImpl.Instance; }
        }
    }
}
