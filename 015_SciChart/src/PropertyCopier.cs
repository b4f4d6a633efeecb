using System;

internal static class PropertyCopier
{
    /// <summary>
    /// Copies public, gettable-settable properties between objects of the same type
    /// </summary>
    public static void CopyProperties<T>(T source, T dest)
    {
        // Runs before any reflection, so a class or struct type argument throws even when source
        // and dest are valid objects.
        EnsureInterface<T>();

        // Get all properties via reflection and copy values from one to the other
        var propertyInfos = typeof (T).GetProperties();
        for (int i = 0; i < propertyInfos.Length; i++)
        {
            var prop = propertyInfos[i];
            bool cantCopyBecauseGetterNotPublicOrMissing = !prop.CanRead;
            bool cantCopyBecauseSetterNotPublicOrMissing = !prop.CanWrite;
            // Indexers also report CanRead and CanWrite, but SetValue with null index would fail
            // on them.
            if (cantCopyBecauseGetterNotPublicOrMissing || cantCopyBecauseSetterNotPublicOrMissing || prop.GetIndexParameters().Length > 0) continue;
            prop.SetValue(dest, prop.GetValue(source, null), null);
        }
    }

    private static void EnsureInterface<T>()
    {
        if (typeof (T).IsInterface == false)
        {
            // The stored message is formatted with the offending type as its argument.
            throw new Exception(string.Format(ResourceStrings.GetStoredString(7003), typeof (T)));
        }
    }
}
