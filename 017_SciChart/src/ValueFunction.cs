/// <summary>
/// Takes vertex data, object arguments and float values, and returns an object.
/// </summary>
internal delegate object ValueFunction(PathVertexData data, object[] arguments, float[] values);
