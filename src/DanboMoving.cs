/*
 * Turns and walks the hero from the on-screen joystick object named Single Joystick.
 */
using System;
using UnityEngine;

public class DanboMoving : MonoBehaviour
{
	private void Start()
	{
		this.joystick = GameObject.Find("Single Joystick").GetComponent<Joystick>();
	}

	private void Update()
	{
		if (Vector2.SqrMagnitude(this.joystick.position) > 0f)
		{
			if (this.joystick.position.x >= 0f)
			{
				// Vector3.Angle is unsigned (0 to 180), so the sign comes from the stick's x: a
				// stick at (-1,0) gives -90 degrees, facing left.
				base.transform.eulerAngles = new Vector3(0f, Vector3.Angle(Vector3.forward, new Vector3(this.joystick.position.x, 0f, this.joystick.position.y)), 0f);
			}
			else
			{
				base.transform.eulerAngles = new Vector3(0f, -Vector3.Angle(Vector3.forward, new Vector3(this.joystick.position.x, 0f, this.joystick.position.y)), 0f);
			}
			// Deflections of 0.4 or less on both axes only turn the hero; beyond that it moves
			// forward along its facing at 3 units per second.
			if (Mathf.Abs(this.joystick.position.x) > 0.4f || Mathf.Abs(this.joystick.position.y) > 0.4f)
			{
				base.transform.Translate(Vector3.forward * 3f * Time.deltaTime);
			}
		}
	}

	private void OnGUI()
	{
	}

	private Rect defaultRect;

	private float joyx;

	private float joyy;

	private GameObject gui;

	private Joystick joystick;
}
