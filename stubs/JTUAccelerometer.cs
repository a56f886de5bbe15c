// Stand-in for the JTUtilities accelerometer helper: the tilt less the values stored by Caliberate().
using UnityEngine;

namespace JTUtilities
{
	public static class JTUAccelerometer
	{
		static float zeroX, zeroY;
		public static float x => Input.acceleration.x - zeroX;
		public static float y => Input.acceleration.y - zeroY;

		public static void Caliberate()
		{
			zeroX = Input.acceleration.x;
			zeroY = Input.acceleration.y;
		}
	}
}
