/// <summary>
/// Licence record: its parts are read and written by the native licensing library through the
/// overrides in LicenseRecord.
/// </summary>
public abstract class Profile
{
    public virtual Label2 PrimaryLabel { get; set; }
    public virtual Session Session { get; set; }
    public virtual Session Backup { get; set; }
    public virtual Description Details { get; set; }
    public virtual Label2 SecondaryLabel { get; set; }
    public virtual NativeStringList Segment { get; set; }
    public virtual Label2 Tag { get; set; }
}

/// <summary>
/// Opaque values of the native licensing library; managed code only passes them on.
/// </summary>
public class Session
{
}

public class Label2
{
}

public class Description
{
}

public class Dimensions
{
}

public class Options
{
}

public class NativeSession
{
}

public class ResultObject
{
}

public class NativeValue
{
    public NativeValue()
    {
    }

    protected NativeValue(NativeValue other)
    {
    }
}
