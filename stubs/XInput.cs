// Stand-in for XInputDotNetPure (the gamepad rumble device): SetVibration records the motor levels per pad.
using System.Collections.Generic;

namespace XInputDotNetPure
{
    public enum PlayerIndex { One, Two, Three, Four }

    public static class GamePad
    {
        /// <summary>Last (left, right) motor levels set for each pad.</summary>
        public static readonly Dictionary<PlayerIndex, (float left, float right)> vibration = new Dictionary<PlayerIndex, (float, float)>();
        public static void SetVibration(PlayerIndex pad, float leftMotor, float rightMotor) => vibration[pad] = (leftMotor, rightMotor);
    }
}
