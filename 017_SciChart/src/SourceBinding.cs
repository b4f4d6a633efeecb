/// <summary>
/// The weights of an image filter: a kernel of a given diameter, sampled in 1/256 pixel steps.
/// </summary>
internal class SourceBinding
{
}
