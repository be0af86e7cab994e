using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// On-screen stick or touchpad. Position reads in -1..1 per axis after dead zone and optional
/// normalizing.
/// </summary>
[RequireComponent( typeof( GUITexture ) )] 
public class Joystick : MonoBehaviour {

	//////////////////////////////////////////////////////////////////////////
	// Public members
	//////////////////////////////////////////////////////////////////////////
		// Should the joystick be a touchpad? A touchpad does not return to center when
		// the user lets go - its position remains unchanged.

	private static string joysticksTag = "joystick";
	public bool touchPad;
	public bool fadeGUI;
	public bool normalize;
	public Vector2 deadZone = Vector2.zero;
	/// <summary>
	/// Counts taps that land inside tapTimeDelta of each other; reset to 0 once the window runs
	/// out.
	/// </summary>
	public int tapCount = -1;

	private static float tapTimeDelta = 0.3f;         // Time allowed between taps


	//////////////////////////////////////////////////////////////////////////
	// Properties
	//////////////////////////////////////////////////////////////////////////

	public bool isFingerDown
	{
		// -1 means no finger is latched.
		get { return (lastFingerId != -1); }
	}

	public int latchedFinger
	{
		// Called by other joysticks when they take a finger; if that finger was ours, release it
		// so one finger drives only one joystick.
		set
		{
			if (lastFingerId == value)
				this.Restart();
		}
	}

	public Vector2 position
	{
		get;
		private set;
	}

	//////////////////////////////////////////////////////////////////////////
	// Unity methods
	//////////////////////////////////////////////////////////////////////////
	private void Reset()
	{
		try
		{
			// Assigning an undefined tag throws, so the error is logged and rethrown for the
			// editor to show.
			this.gameObject.tag = Joystick.joysticksTag;
		}
		catch (Exception)
		{
			Debug.LogError("The \"" + Joystick.joysticksTag + "\" tag has not yet been defined in the Tag Manager.");
			throw;
		}
	}

	private void Awake()
	{

		_gui = GetComponent< GUITexture >();

		// Do we have the GUITexture required??
		if( _gui.texture == null )
		{
			Debug.LogError( "Joystick object requires a valid texture!" );
			gameObject.active = false;
			return;
		}

		// We only need one copy of the list of joystick GameObjects - only query for
		// them once a scene, and share the list between all instances of Joystick.
		if(enumeratedJoysticks == false)
		{
			try
			{
				GameObject[] joystickObjects = GameObject.FindGameObjectsWithTag(Joystick.joysticksTag);
				Joystick.joysticks = new List<Joystick>(joystickObjects.Length);
				foreach(GameObject go in joystickObjects)
				{
					Joystick j = go.GetComponent<Joystick>();
					if(j == null)
					{
						// Every object with the joystick tag must carry a Joystick, otherwise
						// collection aborts with this exception.
						throw new NullReferenceException("Joystick gameObject found without a suitable Joystick component.");
					}

					Joystick.joysticks.Add(j);
				}

				Joystick.enumeratedJoysticks = true;
			}
			catch(Exception e)
			{
				Debug.LogError("Error collecting Joystick objects: " +  e.Message);
				throw;
			}

		}

		// Graphic and touch zone are fixed at 150,150 with size 150x150 in pixels, whatever the
		// screen size.
		_defaultRect = new Rect( 150,  150,  150, 150 );

		// GUITexture uses pixelInset for placement, so the transform is zeroed in x and y and only
		// z is kept.
		transform.position = new Vector3(0, 0, transform.position.z);

		if( touchPad )
		{
			// This is a finger trackpad, not a traditional joystick - so we want to track
			// the finger's movement, (delta x & y) instead of the actual touch position.
			touchZone = _defaultRect;
		}
		else
		{
			// Store the offset into the gui texture that the user is allowed to press in.
			// Should be ( 0, 0 ) in the middle of the texture, and at the very edges when
			// at the extremity of the joystick. (to allow the texture to overhang the edges
			// of the joystick background image).
			_guiTouchOffset.x = _defaultRect.width * 0.5f;
			_guiTouchOffset.y = _defaultRect.height * 0.5f;

			// Cache the center of the GUI, since it doesn't change.
			_guiCenter.x = _defaultRect.x + _guiTouchOffset.x;
			_guiCenter.y = _defaultRect.y + _guiTouchOffset.y;

			// Let's build the GUI boundary, so we can clamp our finger position to it
			// later.
			_guiBoundary.min.x = _defaultRect.x - _guiTouchOffset.x;
			// With the 150 rect this gives x from 75 to 225, letting the knob move half its width
			// either way.
			_guiBoundary.max.x = _defaultRect.x + _guiTouchOffset.x;
			_guiBoundary.min.y = _defaultRect.y - _guiTouchOffset.y;
			_guiBoundary.max.y = _defaultRect.y + _guiTouchOffset.y;
		}
	}

	public void Enable()
	{
		this.enabled = true;
	}

	public void Disable()
	{
		this.enabled = false;
	}

	private void OnDestroy()
	{
		// The next joystick to wake collects the joysticks anew, so a loaded scene does not keep
		// the list of the one it replaced.
		enumeratedJoysticks = false;
	}

	/// <summary>
	/// Returns the graphic to its default rect and drops the finger; the touchpad fades to nearly
	/// invisible.
	/// </summary>
	public void Restart()
	{
		// Clear our last-touch flag.
		_gui.pixelInset = _defaultRect;
		lastFingerId = -1;
		position = Vector2.zero;
		fingerDownPos = Vector2.zero;

		if (touchPad && fadeGUI)
			_gui.color = new Color( _gui.color.r,  _gui.color.g, _gui.color.b, 0.025f );   
	}

	private void Update() 
	{
		int i = 0;
		int touchCount = Input.touchCount;

		// Adjust the tap time window while it still available
		if( tapTimeWindow > 0 ) {
			tapTimeWindow -= Time.deltaTime;
		} else {
			tapCount = 0;
		}


		// Do not count any more taps after the time window is over.
		if(touchCount == 0)
		{
			// With no touches at all every joystick restarts each frame, which is what releases
			// the stick.
			this.Restart();
		}

		// Go through the current list of touches and check if any of them are
		// over the joystick zone - if they are, latch onto their touch index.
		for(; i < touchCount; ++i)
		{
			Touch t = Input.GetTouch(i);

			Vector2 iPosition = t.position;
			// Shifts the touch so the knob is centred under the finger rather than hanging from
			// its corner.
			iPosition.x -= _guiTouchOffset.x;
			iPosition.y -= _guiTouchOffset.y;

			bool fingerOverZone = false;
			if (touchPad && touchZone.Contains( t.position )) {
				fingerOverZone = true;
			} else if (_gui.HitTest (t.position)) {
				fingerOverZone = true;
			}


			if(fingerOverZone == true)
			{
				// A finger already latched here is skipped so taps and the other joysticks are not
				// touched again every frame.
				if(this.lastFingerId == -1 || this.lastFingerId != t.fingerId)
				{
					// Store the last finger Id which even touched us, and if this joystick is
					// a touchpad, the original touch position too.
					if (touchPad) {

						// Show the touchpad texture but remove opacity
						if (fadeGUI)
							_gui.color = new Color( _gui.color.r, _gui.color.g, _gui.color.b, 0.15f );

						lastFingerId = t.fingerId;

						// Start tracking position
						fingerDownPos = t.position;
					}

					lastFingerId = t.fingerId;

					//check for additional taps
					if( tapTimeWindow > 0 ) {
						tapCount ++;
					} else {
						tapCount = 1;
						tapTimeWindow = tapTimeDelta;
					}

					foreach(Joystick j in Joystick.joysticks)
					{
						if(j == this)
							continue;

						j.latchedFinger = t.fingerId;
					}
				}


			}
			// Latch the finger if this is a new touch.

			if( lastFingerId == t.fingerId)
			{
				// So if there were additional touches on the joystick zone, use the
				// latest one. (new presses give new indexes).
				if (t.tapCount > tapCount) {
					tapCount = t.tapCount;
				}



				if( touchPad ) {
					// Offset from the touch-down point, scaled by half the zone size: 75 pixels
					// right on a 150 wide zone gives x = 1.
					position = new Vector2( Mathf.Clamp( ( t.position.x - fingerDownPos.x ) / ( touchZone.width / 2 ), -1, 1 ), Mathf.Clamp( ( t.position.y - fingerDownPos.y ) / ( touchZone.height / 2 ), -1, 1 ) );
				} else {
					// Adjust the position of the joystick graphic if it is currently
					// being dragged.
					_gui.pixelInset = new Rect( Mathf.Clamp( iPosition.x, _guiBoundary.min.x, _guiBoundary.max.x ),  Mathf.Clamp( iPosition.y, _guiBoundary.min.y, _guiBoundary.max.y ),  _gui.pixelInset.width, _gui.pixelInset.height);

				}

				if(t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
				{
					this.Restart();
				}
			}
		}

		// Get a value between -1 and 1 based on the joystick graphic location.
		if(!touchPad)
		{
			// Knob offset from centre over half width: inset x 225 with offset 75 and centre 225
			// gives (225+75-225)/75 = 1.
			position = new Vector2( ( _gui.pixelInset.x + _guiTouchOffset.x - _guiCenter.x ) / _guiTouchOffset.x, ( _gui.pixelInset.y + _guiTouchOffset.y - _guiCenter.y ) / _guiTouchOffset.y );
		}

		float xAbs = Mathf.Abs( position.x );
		float yAbs = Mathf.Abs( position.y );

		if( xAbs < deadZone.x )
			position = new Vector2( 0, position.y );
		else if (normalize)
			position = new Vector2( Mathf.Sign( position.x ) * ( xAbs - deadZone.x ) / ( 1 - deadZone.x ), position.y );

		if( yAbs < deadZone.y )
			position = new Vector2( position.x, 0 );
		else if (normalize)
			position = new Vector2( position.x,  Mathf.Sign( position.y ) * ( yAbs - deadZone.y  ) / ( 1 - deadZone.y ) );


	}

	
	//////////////////////////////////////////////////////////////////////////
	// Private members
	//////////////////////////////////////////////////////////////////////////
	private Rect touchZone;
	private int lastFingerId = -1; // Finger last used for this joystick
	private float tapTimeWindow; // Time window for russing additional taps
	private Vector2 fingerDownPos;
	private float firstDeltaTime;

	GUITexture _gui; // Joystick graphic
	Rect _defaultRect; // Default position / extents of the joystick graphic
	Boundary _guiBoundary = new Boundary(); // Boundary for joystick graphic

	Vector2 _guiTouchOffset; // Offset to apply to touch input
	Vector2 _guiCenter; // Center of joystick

	static List<Joystick> joysticks;// A list of joysticks, so we can see if the finger latched onto one is already being used by another one.
	static bool enumeratedJoysticks = false;

}
