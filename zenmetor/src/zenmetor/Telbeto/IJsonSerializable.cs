namespace zenmetor.Telbeto
{
    /// <summary>
    /// Marks the payload types of the custom game server, which travel inside messages.
    /// </summary>
    public interface IJsonSerializable
    {
    }
}
