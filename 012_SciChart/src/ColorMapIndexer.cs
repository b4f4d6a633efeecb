/*
 * A contract that takes a type-and-value setting and maps double values to integer indices.
 */
using System;

internal interface ColorMapIndexer
{
    void SetTypeValue(Type type, double value);

    int GetValueIndex(double value);
}
