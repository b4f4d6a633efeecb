/*
 * Declares a contract for converting a value of one type and converting it back.
 */
namespace ScichartV6Helpers
{
    public interface ISimpleValueConverter<T>
    {
        T Convert(T value);

        T ConvertBack(T value);
    }
}
