/*
 * Parameterless internal delegate type used for stream group info change notices.
 */
namespace TorreVio
{
    delegate void StreamGroupInfoChangeDelegate();
}
