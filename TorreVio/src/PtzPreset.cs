/*
 * PTZ preset as a mutable struct with two public fields: a name and an unsigned 32-bit index.
 */
using System;

namespace TorreVio
{
    public struct PtzPreset
    {
        public string name;
        public UInt32 index;
    }
}
