/*
 * Plain pair of Int32 fields marking a start and an end index.
 */
using System;

internal struct IndexRange
{
    public Int32 Start;
    public Int32 End;
}
