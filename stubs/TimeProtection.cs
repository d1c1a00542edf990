// Stand-in for the speed-hack detector: raises onSpeedHackDetect when the game clock runs ahead of the
// device clock. The host feeds both clocks each frame (a speed hack makes the game clock run faster).
using System;

public static class TimeProtection
{
	private const double TOLERANCE_SEC = 1.0;

	public static event Action onSpeedHackDetect;

	/// <summary>Compares the game clock with the device clock; detection is raised once.</summary>
	public static void Check(double dGameTime, double dDeviceTime)
	{
		if (dGameTime - dDeviceTime <= TOLERANCE_SEC + dDeviceTime * 0.1)
			return;
		Action detected = onSpeedHackDetect;
		onSpeedHackDetect = null;
		detected?.Invoke();
	}
}
