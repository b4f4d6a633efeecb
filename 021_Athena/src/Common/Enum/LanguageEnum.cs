/*
 * UI language choices, stored globally in AppGlobal.Language.
 */
namespace Athena.Common.Enum
{
    public enum LanguageEnum
    {
        Default,
        Chinese
    }
}
