/*
 * Internal unsafe callback that receives a native Galrarel.AvgError_t query error.
 */
namespace TorreVio
{
    unsafe delegate void QueryErrorDelegate(Galrarel.AvgError_t error);
}
