namespace zenmetor.Telbeto
{
    /// <summary>
    /// Common base class for all CGS payload types.
    /// </summary>
    public abstract class AbstractCGSPayload: IJsonSerializable
    {
        protected AbstractCGSPayload()
        {
        }
    }
}
