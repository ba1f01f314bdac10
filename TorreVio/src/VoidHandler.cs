/*
 * Public callback that takes no arguments and returns nothing.
 */
namespace TorreVio
{
    public delegate void VoidHandler();
}
