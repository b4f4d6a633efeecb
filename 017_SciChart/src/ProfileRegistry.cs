/*
 * Holds the single process-wide registry of profile entries, created eagerly and reached through
 * Instance. Each ProfileEntry adds itself to the full list when it is constructed, and ResetAll
 * and the report walk that list in registration order. A second list works as a stack of running
 * entries: PushEntry adds to its top, and ProfileEntry.Exit calls PopEntry when its outermost exit
 * records time. BuildReport turns the totals into text, and WriteReport appends that text to a
 * file.
 */
using System.Collections.Generic;
using System.Text;
using System;
using System.IO;

internal sealed class ProfileRegistry
{
    private readonly List<ProfileEntry> _timerList;
    private readonly List<ProfileEntry> _splitTimerList;

    private ProfileRegistry()
    {
        _timerList = new List<ProfileEntry>();
        _splitTimerList = new List<ProfileEntry>();
    }

    private static readonly ProfileRegistry _instance = new ProfileRegistry();

    public static ProfileRegistry Instance
    {
        get { return _instance; }
    }

    internal void PushEntry(ProfileEntry timer)
    {
        _splitTimerList.Add(timer);
    }

    /// <summary>
    /// Removes the top of the stack whatever entry is passed, and takes runtime off the exclusive
    /// time of the entry beneath it. For example, an outer entry charged 0.3 s by an inner one that
    /// later records 1.0 s itself keeps 0.7 s exclusive. With a single entry no parent is charged;
    /// with an empty stack RemoveAt(-1) throws.
    /// </summary>
    internal void PopEntry(ProfileEntry timer, double runtime)
    {
        int index = _splitTimerList.Count;
        if (index > 1)
        {
            _splitTimerList[index - 2].ExclusiveSeconds -= runtime;
        }
        _splitTimerList.RemoveAt(index - 1);
    }

    internal void RegisterEntry(ProfileEntry timer)
    {
        _timerList.Add(timer);
    }

    /// <summary>
    /// Resets all the named timers.
    /// </summary>
    public void ResetAll()
    {
        foreach (ProfileEntry timer in _timerList)
        {
            timer.Reset();
        }
    }

    /// <summary>
    /// Returns a string report of all the timings, in milliseconds, together with the percentage each 
    /// named timer used of the given total time and its execution count.
    /// </summary>
    public string BuildReport(double total)
    {
        StringBuilder bldrDebugMsg = new StringBuilder();
        bldrDebugMsg.Append(ResourceStore.GetString(20487));
        bldrDebugMsg.Append(ResourceStore.GetString(20974));

        foreach (ProfileEntry timer in _timerList)
        {
            // Entries that never recorded time are left out of the report.
            if (timer.GetInclusiveSeconds() > 0)
            {
                // The inclusive percentage is capped at 99.99 and the exclusive one is not; for
                // example, 0.5 s of a 2 s total shows 25.
                bldrDebugMsg.Append(string.Format(ResourceStore.GetString(20952), timer.GetInclusiveSeconds() * 1000)
                    + ResourceStore.GetString(20901)
                    + string.Format(ResourceStore.GetString(20952), timer.GetExclusiveSeconds() * 1000)
                    + ResourceStore.GetString(20901)
                    + string.Format(ResourceStore.GetString(20905), Math.Min(99.99, timer.GetInclusiveSeconds() / total * 100))
                    + ResourceStore.GetString(20915)
                    + string.Format(ResourceStore.GetString(20905), timer.GetExclusiveSeconds() / total * 100)
                    + ResourceStore.GetString(20915)
                    + timer.Label);
                bldrDebugMsg.Append(ResourceStore.GetString(20918) + timer.Count.ToString() + ResourceStore.GetString(20923));
            }
        }
        bldrDebugMsg.Append(ResourceStore.GetString(20924));
        return bldrDebugMsg.ToString();
    }


    public void WriteReport(string filename, double total)
    {
        // FileMode.Append creates the file if needed and writes after any earlier reports.
        FileStream fs = new FileStream(filename, FileMode.Append, FileAccess.Write);
        StreamWriter m_streamWriter = new StreamWriter(fs);
        m_streamWriter.Write(BuildReport(total));
        m_streamWriter.Close();
        fs.Close();
    }
}
