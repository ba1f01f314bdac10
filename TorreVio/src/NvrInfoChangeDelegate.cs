/*
 * Parameterless internal delegate type used for NVR info change notices.
 */
namespace TorreVio
{
    delegate void NvrInfoChangeDelegate();
}
