/*
 * Parameterless internal delegate type used for license ability info change notices.
 */
namespace TorreVio
{
    delegate void LicenseAbilitiesInfoChangeDelegate();
}
