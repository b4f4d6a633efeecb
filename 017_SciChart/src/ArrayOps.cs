using System;

internal static class ArrayOps
{
    // Copies the sequence of Bytes to the destination array
    public static void CopyBytes(byte[] destination, int destinationIndex, byte[] source, int sourceIndex, int count)
    {
        // Bounds are checked only by the array access. A bad index throws partway through, after
        // earlier elements are already written.
        for (int i = 0; i < count; i++)
        {
            destination[destinationIndex + i] = source[sourceIndex + i];
        }
    }

    // Copies the sequence of integers to the destination array
    public static void CopyInts(int[] destination, int destinationIndex, int[] source, int sourceIndex, int count)
    {
        for (int i = 0; i < count; i++)
        {
            destination[destinationIndex + i] = source[sourceIndex + i];
        }
    }

    /// Copies the sequence of single-precision floating-point numbers to the destination array
    public static void CopyFloats(float[] destination, int destinationIndex, float[] source, int sourceIndex, int count)
    {
        for (int i = 0; i < count; i++)
        {
            // Both indexes advance together, which matches the indexed form used in the other
            // copies.
            destination[destinationIndex++] = source[sourceIndex++];
        }
    }

    /// Copies a sequence of bytes from a source array to a destination array if the copy cannot overwrite unread source elements
    public static void CopyBytesSafe(byte[] destination, int destinationIndex, byte[] source, int sourceIndex, int count)
    {
        // Only a forward copy within one array is allowed, since it reads each element before it
        // can be overwritten. Equal indexes are rejected too.
        if (source == destination && destinationIndex >= sourceIndex)
        {
            throw new Exception(ResourceStore.GetString(23856));
        }

        CopyBytes(destination, destinationIndex, source, sourceIndex, count);
    }

    /// Copies a sequence of integers from a source array to a destination array if the copy cannot overwrite unread source elements
    public static void CopyIntsSafe(int[] destination, int destinationIndex, int[] source, int sourceIndex, int count)
    {
        // Same overlap rule as the byte copy: within one array, the destination must start before
        // the source.
        if (source == destination && destinationIndex >= sourceIndex)
        {
            throw new Exception(ResourceStore.GetString(23823));
        }

        CopyInts(destination, destinationIndex, source, sourceIndex, count);
    }

    /// Copies a sequence of single-precision floating-point numbers from a source array to a destination array if the copy cannot overwrite unread source elements
    public static void CopyFloatsSafe(float[] destination, int destinationIndex, float[] source, int sourceIndex, int count)
    {
        // Same overlap rule as the byte copy: within one array, the destination must start before
        // the source.
        if (source == destination && destinationIndex >= sourceIndex)
        {
            throw new Exception(ResourceStore.GetString(24298));
        }

        CopyFloats(destination, destinationIndex, source, sourceIndex, count);
    }

    /// Fills a sequence of integers in the destination array with the given value
    public static void FillInts(int[] destination, int destinationIndex, int value, int count)
    {
        for (int i = 0; i < count; i++)
        {
            destination[destinationIndex + i] = value;
        }
    }

    /// Fills a sequence of bytes in the destination array with the given value
    public static void FillBytes(byte[] destination, int destinationIndex, byte value, int count)
    {
        for (int i = 0; i < count; i++)
        {
            destination[destinationIndex + i] = value;
        }
    }

    // Sets a sequence of integers at the specified location to zero
    public static void ClearInts(int[] destination, int destinationIndex, int count)
    {
        for (int i = 0; i < count; i++)
        {
            destination[destinationIndex + i] = 0;
        }
    }

    // Sets a sequence of bytes at the specified location to zero
    public static void ClearBytes(byte[] destination, int destinationIndex, int count)
    {
        for (int i = 0; i < count; i++)
        {
            destination[destinationIndex + i] = 0;
        }
    }

    public static bool AreApproximatelyEqual(double value1, double value2, double tolerance)
    {
        // The boundary counts as equal. With tolerance 0.1, the values 1.0 and 1.1 compare equal.
        return Math.Abs(value1 - value2) <= tolerance;
    }

    public static double ToRadians(double degrees)
    {
        // 180 degrees gives pi, and 90 gives pi/2.
        return (degrees * Math.PI) / 180.0;
    }

    public static double ToDegrees(double radians)
    {
        return (radians * 180.0) / Math.PI;
    }

    public static int RoundToNearestInt(double value)
    {
        // The cast truncates toward zero, so shifting by half first rounds halves away from zero:
        // 2.5 gives 3, -2.5 gives -3, 2.4 gives 2.
        return (int)(value < 0 ? (value - 0.5) : (value + 0.5));
    }

    public static int ClampToLimit(double value, int limit)
    {
        double current = value;
        double lowerLimit = -limit;

        // Values outside plus or minus limit return the bound without rounding. With limit 100,
        // -250.7 gives -100 and 100.2 gives 100.
        if (current < lowerLimit)
        {
            return -limit;
        }

        if (value > limit)
        {
            return limit;
        }

        // Only values within plus or minus limit reach rounding, so the result stays inside the
        // int range.
        return RoundToNearestInt(value);
    }

    public static int RoundToUInt(double value)
    {
        // Adds half before truncating, so 2.5 gives 3 and 2.4 gives 2.
        return (int)(uint)(value + .5);
    }

    public static int TruncateToUInt(double value)
    {
        return (int)(uint)value;
    }

    public static int CeilingToUInt(double value)
    {
        return (int)(uint)Math.Ceiling(value);
    }

    public enum ResultState
    {
        Success,

        Failure,
    }

    /// <summary>
    /// Specifies different boundary values.
    /// </summary>
    public enum BufferLimits
    {
        SmallBlock = 8,

        ByteRange = 0x100,

        ByteMask = 0xff
    }
}
