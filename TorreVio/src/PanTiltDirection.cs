/*
 * Eight pan-tilt directions, four sides plus four diagonals; UpLeft is 0, the default.
 */
namespace TorreVio
{
    public enum PanTiltDirection
    {
        UpLeft,
        Up,
        UpRight,
        Left,
        Right,
        DownLeft,
        Down,
        DownRight
    }
}
