namespace Vector.DaVinci.ProjectMerge.LinqHelper.GenericDelegates
{
    /// <summary>
    /// Callback without arguments or result, used for events and undo steps.
    /// </summary>
    internal delegate void Action();

    /// <summary>
    /// Callback without arguments that gives a result.
    /// </summary>
    internal delegate TResult Func<TResult>();

    /// <summary>
    /// Callback with one argument that gives a result.
    /// </summary>
    internal delegate TResult Func<T, TResult>(T arg);

    /// <summary>
    /// Callback with two arguments that gives a result.
    /// </summary>
    internal delegate TResult Func<T1, T2, TResult>(T1 arg1, T2 arg2);
}
