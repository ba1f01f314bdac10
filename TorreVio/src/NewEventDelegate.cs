/*
 * Internal unsafe callback delegate that receives a pointer to a Galrarel.db.
 */
namespace TorreVio
{
    unsafe delegate void NewEventDelegate(Galrarel.db* pEvent);
}
