using UnityEngine;

public class FPSTarget : MonoBehaviour
{
	public int target = 60;

	void Awake ()
	{
		Application.targetFrameRate = target;
	}

	void Update ()
	{
		// Re-applies every frame, picking up Inspector edits or other scripts changing the global
		// cap.
		if(Application.targetFrameRate != target)
		{
			Application.targetFrameRate = target;
		}
	}
}
