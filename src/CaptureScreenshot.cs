/*
 * Holds screenshot settings: a quality level from 1 to 5, an output folder, a base file name and a
 * file counter.
 */
using UnityEngine;

public class CaptureScreenshot : MonoBehaviour
{
	
	public enum SCQuality
	{
		LOW = 1,
		MEDIUM = 2,
		GOOD = 3,
		HIGH = 4,
		FANTASTIC = 5
	}
	
	private int fileNo;
	public SCQuality quality = SCQuality.LOW;
	public string path = "/users/sampleuser/desktop/4";
	public string fileName = "Screenshot";

}
