/*
 * Hands out resamplers for the requested X and Y types, which must both be IComparable.
 */
namespace SciChart.Data.Numerics.PointResamplers
{
    public interface IPointResamplerFactory
    {
        IPointResampler<TX, TY> GetPointResampler<TX, TY>() 
            where TX : System.IComparable where TY : System.IComparable;
        IUniformPointResampler<TY> GetUniformPointResampler<TY>()
            where TY : System.IComparable;
    }
}
