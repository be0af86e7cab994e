using UnityEngine;

public class TouchControl : MonoBehaviour {
		private GUITexture movingRound;
		private GUITexture movingRoundIn;
        private GUITexture shootButton;
		private GUITexture nextWeapon;
		private GUITexture preWeapon;
        private int i;
        /// <summary>
        /// Screen size is read once when the component is created, so the layout does not follow
        /// later resolution changes.
        /// </summary>
        private int width=Screen.width;
        private int height = Screen.height;
        private float x;
        private float y;
		private Animator moving;

	// Use this for initialization
	void Start () {
        movingRound = GameObject.Find("moving-round").GetComponent<GUITexture>();
        movingRoundIn = GameObject.Find("moving-round-in").GetComponent<GUITexture>();
        shootButton = GameObject.Find("fire-button").GetComponent<GUITexture>();
		nextWeapon = GameObject.Find("next-weapon").GetComponent<GUITexture> ();
		preWeapon = GameObject.Find("previous-weapon").GetComponent<GUITexture> ();

        //Vector2(0, 0) is the center of screen
        movingRound.pixelInset = new Rect(-width / 2 + height / 10, -height / 2 + height / 10, height / 5, height / 5);
        movingRoundIn.pixelInset = movingRound.pixelInset;
        shootButton.pixelInset = new Rect(width / 2 - height / 5 - height / 10, -height / 2 + height / 10, height / 5, height / 5);
		// The next and previous buttons sit height/20 either side of centre; previous's right edge
		// touches next's left edge.
		nextWeapon.pixelInset = new Rect (height/20, -height / 2 + height / 20, height / 10, height / 10);
		preWeapon.pixelInset = new Rect (-height/20, -height / 2 + height / 20, height / 10, height / 10);

        //position of movingRoundIn
        x = movingRound.pixelInset.x;
        y = movingRound.pixelInset.y;

		moving = gameObject.GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () 
    {
        if(Input.touchCount>0)
        {
            // The index is a field because Move reads the current touch through it.
            for(i=0;i<Input.touchCount;i++)
            {
                Move();
            }
        }
	}

    private void Move()
    {
        //touch moving on the small round
        if (Input.GetTouch(i).phase==TouchPhase.Moved)
        {
            if (movingRoundIn.HitTest(Input.GetTouch(i).position))
            {
                //calculate the rotation degree from the small round's offset to its original position
                transform.eulerAngles=new Vector3(0, Mathf.Atan2(movingRoundIn.pixelInset.x - x, movingRoundIn.pixelInset.y - y) * Mathf.Rad2Deg, 0);
                //when beginning to touch and moved to a place,the moving-round-in won't lerp to the original position.
                if ((movingRoundIn.pixelInset.x - x) * (movingRoundIn.pixelInset.x - x) + (movingRoundIn.pixelInset.y - y) * (movingRoundIn.pixelInset.y - y) < movingRoundIn.pixelInset.width * movingRoundIn.pixelInset.width)
                {
                    // centred under the finger; the inset is measured from the screen's centre
                    movingRoundIn.pixelInset = new Rect(Input.GetTouch(i).position.x - width / 2 - height / 10, Input.GetTouch(i).position.y - height / 2 - height / 10, height / 5, height / 5);
					gameObject.GetComponent<Animator>().SetBool("walking",true);
                }
            }
        }
        else if (movingRoundIn.HitTest(Input.GetTouch(i).position))
        {
			// A touch on the small round that is not moving stops walking and starts the return;
			// touches elsewhere, such as the fire button, leave it alone.
			gameObject.GetComponent<Animator>().SetBool("walking",false);
            //small round back to original position when stop touching
            if (movingRoundIn.pixelInset.x!=movingRound.pixelInset.x||movingRoundIn.pixelInset.y!=movingRound.pixelInset.y)
            {
                // Each frame covers half the remaining distance, so the circle nears its resting
                // point quickly but reaches it exactly only through float rounding.
                movingRoundIn.pixelInset = new Rect(Mathf.Lerp(movingRoundIn.pixelInset.x, x, 0.5f), Mathf.Lerp(movingRoundIn.pixelInset.y, y, 0.5f), height / 5, height / 5);
            }
        }
    }
}
