/*
 * Chooses the camera pose from the current screen resolution. Screens of about 320x480 or 240x320
 * get fixed small-screen poses, and any other size gets a default. adjustCameraPosition writes the
 * pose straight onto a camera, and for other sizes it keeps the camera's existing pose. The
 * getters only return values for a caller to apply. Each method reads Screen.currentResolution
 * again, so results follow the display at call time.
 */
using UnityEngine;

/**
 * 根据用户当前设定分辨率调整视图
 */
public class CameraAdjust
{
	public static void adjustCameraPosition (Camera cam)
	{
		float width,height;
		Vector3 cameraPosition;
		Quaternion cameraRotation;
		
		Resolution res = Screen.currentResolution;
		width = res.width;
		height = Screen.currentResolution.height;
		
		cameraPosition = cam.transform.position;
		cameraRotation = cam.transform.rotation;
		// Orientation matters: 480x320 matches neither case, so the camera keeps the pose it had.
		if (around(width, 320) && around(height, 480)) {
			//android
			cameraRotation = Quaternion.Euler ( 16.6f, 180f, 0 );
			cameraPosition = new Vector3 ( -0.04f, 0.98f, 3.3f );
		} else if (around(width, 240) && around (height, 320)) {
			cameraRotation = Quaternion.Euler ( 17.5f, 180f, 0 );
			cameraPosition = new Vector3 ( -0.04f, 0.98f, 3.3f );
		}
		
		cam.transform.position = cameraPosition;
		cam.transform.rotation = cameraRotation;
	}
	
	//获取摄影机的当前位置
	public static Vector3 getCameraPosition ()
	{
		float width,height;
		Vector3 cameraPosition;
		
		Resolution res = Screen.currentResolution;
		width = res.width;
		height = Screen.currentResolution.height;
		
		// Default for unmatched resolutions; both small-screen cases share one closer position.
		cameraPosition = new Vector3 ( -0.04f, 1.2f, 3.6f);
		if (around(width, 320) && around(height, 480)) {
			//android
			cameraPosition = new Vector3 ( -0.04f, 0.98f, 3.3f );
		} else if (around(width, 240) && around (height, 320)) {
			cameraPosition = new Vector3 ( -0.04f, 0.98f, 3.3f );
		}
		
		return cameraPosition;
	}
	
	//获取摄影机的当前旋转
	public static Quaternion getCameraQuaternion ()
	{
		float width,height;
		// Default pitch is 17.4 degrees, with yaw 180.
		Quaternion cameraRotation = Quaternion.Euler ( 17.4f, 180f, 0 );
		
		Resolution res = Screen.currentResolution;
		width = res.width;
		height = Screen.currentResolution.height;
		
		if (around(width, 320) && around(height, 480)) {
			//android
			cameraRotation = Quaternion.Euler ( 16.6f, 180f, 0 );
		} else if (around(width, 240) && around (height, 320)) {
			cameraRotation = Quaternion.Euler ( 17.5f, 180f, 0 );
		}
		return cameraRotation;
	}
	
	//获取近景视图的位置
	public static Vector3 getCameraNearFieldPosition(){
		float width,height;
		Vector3 cameraPosition;
		
		Resolution res = Screen.currentResolution;
		width = res.width;
		height = Screen.currentResolution.height;
		
		// The near-field default sits at z = -7, unlike the other defaults. On small screens this
		// returns the same pose as getCameraPosition.
		cameraPosition = new Vector3(-0.03431397f, 0.6236784f, -7f);
		if (around(width, 320) && around(height, 480)) {
			//android
			cameraPosition = new Vector3 ( -0.04f, 0.98f, 3.3f );
		} else if (around(width, 240) && around (height, 320)) {
			cameraPosition = new Vector3 ( -0.04f, 0.98f, 3.3f );
		}
		
		return cameraPosition;
	}
	
	//获取近景视图的旋转
	public static Quaternion getCameraNearFieldQuation(){
		float width,height;
		// Gives the same rotation as getCameraQuaternion in every case.
		Quaternion cameraRotation = Quaternion.Euler ( 17.4f, 180f, 0 );
		
		Resolution res = Screen.currentResolution;
		width = res.width;
		height = Screen.currentResolution.height;
		
		if (around(width, 320) && around(height, 480)) {
			//android
			cameraRotation = Quaternion.Euler ( 16.6f, 180f, 0 );
		} else if (around(width, 240) && around (height, 320)) {
			cameraRotation = Quaternion.Euler ( 17.5f, 180f, 0 );
		}
		return cameraRotation;
	}
	
	/// <summary>
	/// With whole-pixel sizes, a 0.2 tolerance means an exact match: 321 against 320 differs by 1
	/// and fails.
	/// </summary>
	private static bool around(float a,float b){
		return Mathf.Abs(a - b)<0.2f;
	}
}
