/// <summary>
/// Base of the resamplers that thin a plain list of values: ResamplingDispatcher derives from it
/// and hands itself on under this type from WithMode.
/// </summary>
internal abstract class Resampler
{
}
