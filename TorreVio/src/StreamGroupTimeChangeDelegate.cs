/*
 * Parameterless internal delegate type used for stream group time change notices.
 */
namespace TorreVio
{
    delegate void StreamGroupTimeChangeDelegate();
}
