/*
 * Internal callback reporting NVR readiness, with the bool marshalled as a one-byte value.
 */
using System.Runtime.InteropServices;

namespace TorreVio
{
    delegate void NvrReadyDelegate([MarshalAs(UnmanagedType.U1)] bool bReady);
}
