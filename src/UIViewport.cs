using UnityEngine;

/// <summary>
/// Attaching this script to a camera will lock the specified target to the specified corners of the camera.
/// </summary>

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;
	
	Camera mCam;
	
	void Start()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}
	
	void LateUpdate()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);
			
			// Viewport rect is a 0..1 fraction measured from bottom-left, so br.y is the origin.
			// E.g. tl=(100,500), br=(300,200) on 400x800 gives (0.25,0.25,0.5,0.375).
			Rect rect = new Rect(tl.x / Screen.width,
				br.y / Screen.height,
				(br.x - tl.x) / Screen.width,
				(tl.y - br.y) / Screen.height);
				
			// Orthographic size shrinks in step with the viewport's height fraction.
			float size = fullSize * rect.height;
					
			if(rect != mCam.rect)
				mCam.rect = rect;
			
			if(mCam.orthographicSize != size)
				mCam.orthographicSize = size;
		}
	}
}
