using UnityEngine;

public class rotate : MonoBehaviour
{
	public static float rotateSpeed = -6.0f;

	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void FixedUpdate()
	{
		// Inside FixedUpdate, deltaTime is the fixed step, giving -6 degrees per second.
		transform.Rotate(new Vector3(0, 0, rotateSpeed) * Time.deltaTime);
	}
}
