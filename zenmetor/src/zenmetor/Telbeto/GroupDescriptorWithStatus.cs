namespace zenmetor.Telbeto
{
    /// <summary>
    /// One group of a (un)subscribe call, with how that call went for it.
    /// </summary>
    public class GroupDescriptorWithStatus : GroupDescriptor
    {
        public TelbetoResponseStatus status { get; set; }
        public ErrorType errorType { get; set; }

        public override string ToString()
        {
            return base.ToString() + "\n    status: " + status + "\n    errorType: " + errorType;
        }
    }
}
