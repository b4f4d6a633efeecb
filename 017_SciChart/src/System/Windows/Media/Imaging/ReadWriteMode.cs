/*
 * Declared inside System.Windows.Media.Imaging, with ReadOnly 0 and ReadWrite 1.
 */
namespace System.Windows.Media.Imaging
{
    public enum ReadWriteMode
    {
        ReadOnly,

        ReadWrite
    }
}
