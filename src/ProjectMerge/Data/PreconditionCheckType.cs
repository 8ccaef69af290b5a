namespace Vector.DaVinci.ProjectMerge.Data
{
    /// <summary>
    /// Initial = 0 is the default for new results and for templates that set no Type.
    /// </summary>
    internal enum PreconditionCheckType
    {
        Initial = 0,
        Ok,
        Error,
        Warning
    }
}
