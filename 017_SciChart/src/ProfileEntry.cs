using System;
using System.Diagnostics;

/// <summary>
/// Keeps track of a named time span in the code, which may be entered again while it is running.
/// Only the outermost exit records time: the inclusive time holds all of it, the exclusive time leaves out
/// the time spent in entries that ran inside this one.
/// NOTE: This is not multi-thread safe so should be restricted to single-threaded areas.  
/// </summary>
internal class ProfileEntry
{
    /// <summary>
    /// Stopwatch tick count at the outermost entry, or 0 when idle; IsRunning relies on 0 meaning
    /// not running.
    /// </summary>
    internal long StartTicks;
    internal uint Depth;
    internal uint Count;
    internal string Label;
    internal double InclusiveSeconds;
    internal double ExclusiveSeconds;

    /// <summary>
    /// Shared by every entry so all start and stop ticks come from the same clock; created lazily
    /// on first use.
    /// </summary>
    static Stopwatch _timer;

    private long GetTimeStamp()
    {
        if (_timer == null)
        {
            _timer = new Stopwatch();
            _timer.Start();
        }
        // ElapsedTicks counts from when the first entry asked for a time stamp, so a start taken
        // in the very first tick would read as 0.
        return _timer.ElapsedTicks;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ProfileEntry"/> class.
    /// </summary>
    /// <param name="name">The name.</param>
    public ProfileEntry(string name)
    {
        Reset();
        // Registered before the label is set; the registry keeps the entry for reports and
        // ResetAll for the rest of the process.
        ProfileRegistry.Instance.RegisterEntry(this);
        Label = name;
    }

    /// <summary>
    /// Gets a value indicating whether this <see cref="ProfileEntry"/> is started.
    /// </summary>
    /// <returns>
    ///   <c>true</c> if started; otherwise, <c>false</c>.
    /// </returns>
    public bool IsRunning()
    {
        return StartTicks > 0;
    }

    /// <summary>
    /// Called whenever a timing sequence is completed. Only the outermost exit records the elapsed time; once it has been
    /// recorded, StartTicks is reset to 0.
    /// </summary>
    public void Exit()
    {
        // Exit without a matching entry is an error rather than a silent no-op, so unbalanced
        // calls surface at once.
        if (Depth == 0)
        {
            throw new System.InvalidOperationException();
        }

        Depth--;
        // Inner re-entries only unwind the depth; timing the outer span once avoids counting the
        // same time twice.
        if (Depth != 0)
        {
            return;
        }

        // Check number of ticks
        var ticks = GetTimeStamp() - StartTicks;
        StartTicks = 0;

        // Converts ticks to seconds, e.g. 50,000 ticks at a frequency of 10,000,000 gives 0.005 s.
        double value = (double)ticks / System.Diagnostics.Stopwatch.Frequency;

        InclusiveSeconds += value;
        ExclusiveSeconds += value;
        // The parent on the split stack has this runtime taken off its exclusive time.
        ProfileRegistry.Instance.PopEntry(this, value);
    }

    /// <summary>
    /// Resets Timer
    /// </summary>
    internal void Reset()
    {
        StartTicks = 0;
        Depth = 0;
        Count = 0;
        InclusiveSeconds = 0;
        ExclusiveSeconds = 0;
    }

    /// <summary>
    /// Total recorded time in seconds
    /// </summary>
    public double GetInclusiveSeconds()
    {
        return InclusiveSeconds;
    }

    /// <summary>
    /// Recorded time in seconds without the time of nested entries
    /// </summary>
    public double GetExclusiveSeconds()
    {
        return ExclusiveSeconds;
    }
}
