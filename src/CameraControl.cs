/*
 * Makes the camera follow the object named danbo on the x and z axes, easing toward it each frame
 * while keeping its own height.
 */
using UnityEngine;


public class CameraControl : MonoBehaviour
{
	private void Start()
	{
		this.player = GameObject.Find("danbo");
	}

	private void Update()
	{
		// When the player is outside a limit, the last in-range coordinate is kept, so the camera
		// halts at the edge instead of following.
		if (this.player.transform.position.x > this.leftLimit)
		{
			if (this.player.transform.position.x < this.rightLimit)
			{
				this.playerX = this.player.transform.position.x;
			}
		}
		if (this.player.transform.position.z > this.downLimit)
		{
			if (this.player.transform.position.z < this.upLimit)
			{
				this.playerZ = this.player.transform.position.z;
			}
		}
		// Each frame closes 10% of the remaining gap, aiming 5 units behind the player on z.
		base.transform.position = Vector3.Lerp(base.transform.position, new Vector3(this.playerX, base.transform.position.y, this.playerZ - 5f), 0.1f);
	}

	public float leftLimit;

	public float rightLimit;

	public float upLimit;

	public float downLimit;

	private GameObject player;

	private float playerX;

	private float playerZ;
}
