/// <summary>
/// Five states of a task, from Pending at 0 to Failed at 4.
/// </summary>
internal enum ResultCode
{
    Pending = 0,
    Running = 1,
    Paused = 2,
    Completed = 3,
    Failed = 4
}
