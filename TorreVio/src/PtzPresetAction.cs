/*
 * PTZ preset actions: set, clear or go to; PresetSet is 0.
 */
namespace TorreVio
{
    public enum PtzPresetAction
    {
        PresetSet,
        PresetClear,
        PresetGoto
    }
}
