using Vector.DaVinci.ProjectMerge;

namespace Vector.DaVinci.ProjectMerge.Data
{
    /// <summary>
    /// Ok and Warning let the merge continue; Error does not. Initial means the check must wait for
    /// other checks, and Failure means the check itself could not run.
    /// </summary>
    internal enum PreconditionCheckType
    {
        Ok,     // Precondition checked and is fine
        Warning,// An optional Precondition is not Ok -> Warning, can be ignored
        Initial,// Precondition checked but not ready to be checked now (dependences that have to be checked before)
        Error,  // Precondition fails -> Error, cannot be ignored
        Failure // Checking of the Precondition was not possible (error during check)
    }
}
