/*
 * Parameterless internal delegate type used for text source info change notices.
 */
namespace TorreVio
{
    delegate void TextSourceInfoChangeDelegate();
}
