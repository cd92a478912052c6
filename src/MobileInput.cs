/*
 * Turns mouse drags into page swipes for a horizontal slider of screens. Swipe runs each frame: a
 * press starts tracking, and movement past the dead zone locks the drag to vertical or horizontal.
 * Only a horizontal lock moves the slider. On release a target screen is chosen and MoveToScreen
 * sets it, and UpdateScreenPosition eases the slider there whenever no drag is in progress.
 */
using UnityEngine;
using UnityEngine.UI;

class MobileInput : MonoBehaviour
{
	bool inputDetected = false;
	/// <summary>
	/// Pixels the pointer must travel from the press point before a direction is chosen.
	/// </summary>
	float touchDeadzone = 15f;

	const int CONST_NO_LOCK = 0;
	const int CONST_LOCK_VERTICAL = 1;
	const int CONST_LOCK_HORIZONTAL = 2;

	Vector2 firstPressCoords;
	Vector2 thisFramePos;
	Vector2 lastFramePos;

	float pressDistance;

	int lockDirection;

	Vector2 tempPressPosMouse;

	Vector2 tempSwipeMouse;

	public RectTransform sliderRect;
	Vector2 screenVelocity;
	float friction = 0.8f;
	float swipeThreshold = 3f;

	float snapToX;
	float currentX;
	float currentY;
	float snapTime = 0.4f;
	float percentageToNextScreen;
	float t;
	public int currentScreen;

	bool beingMoved = false;

	public bool useTouch;
    Touch touch;

    UI ui;

	void Start () {
		ui = GameObject.Find("UI").GetComponent<UI>();
	}
	void Update ()
	{
		Swipe();	
	}
	public void Swipe()
	{
        if (Input.GetMouseButtonDown(0) && !inputDetected)
        {
            useTouch = false;
            firstPressCoords = new Vector2(Input.mousePosition.x, Input.mousePosition.y); //Register the initial position as the coordinates of first press
            inputDetected = true;
            lockDirection = CONST_NO_LOCK;
        }

        if (inputDetected)
        {
            thisFramePos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            pressDistance = Vector2.Distance(firstPressCoords, thisFramePos); //Calculate the distance of the touch
            //If the distance of a touch is greater than the dead zone, consider for direction
            if (lockDirection == CONST_NO_LOCK)
            { //If lock is not activated...
                if (pressDistance > touchDeadzone)
                {
                    //Set the direction of the swipe
                    tempPressPosMouse = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                    tempSwipeMouse = new Vector2(tempPressPosMouse.x - firstPressCoords.x, tempPressPosMouse.y - firstPressCoords.y);
                    tempSwipeMouse.Normalize(); //Normalized to it for easier reading

                    //If the y coordinate is more than +/-0.5, lock to vertical.
                    if ((tempSwipeMouse.y > 0 || tempSwipeMouse.y < 0) && (tempSwipeMouse.x < 0.5 && tempSwipeMouse.x > -0.5))
                    {
                        // The vector is normalized, so x within ±0.5 means y beyond about ±0.87; a
                        // diagonal like (0.71, 0.71) sets neither lock and is tested again next
                        // frame.
                        lockDirection = CONST_LOCK_VERTICAL;
                    }


                    //If the x coordinate is more than +/-0.5, lock to horizontal.
                    if ((tempSwipeMouse.x > 0 || tempSwipeMouse.x < 0) && (tempSwipeMouse.y < 0.5 && tempSwipeMouse.y > -0.5))
                    {
                        beingMoved = true;
                        lockDirection = CONST_LOCK_HORIZONTAL;
                    }
                }
            }
            //Otherwise, move the slider along with the horizontal drag
            else if (lockDirection == CONST_LOCK_HORIZONTAL)
            {
                // Positive when dragging left; the slider moves by minus this, so it follows the
                // pointer.
                float deltaX = lastFramePos.x - thisFramePos.x;

                ((Transform)sliderRect).localPosition = ((Transform)sliderRect).localPosition - new Vector3(deltaX, 0, 0);
                screenVelocity = new Vector2(deltaX, 0); ;
                screenVelocity *= Mathf.Pow(friction, Time.deltaTime);

                currentX = ((Transform)sliderRect).localPosition.x;

                t = 0;
                float sliderWidth = sliderRect.rect.width;
                float amountLeftToMove = snapToX - currentX;
                // Percent of a slider width dragged past the current snap point: on screen 1 (snap
                // -1920) at x -2900 with width 1920, that is 980/1920*100 ≈ 51, enough to advance
                // on release.
                percentageToNextScreen = (amountLeftToMove / sliderWidth) * 100;
            }
            lastFramePos = thisFramePos;
        }

        if (Input.GetMouseButtonUp(0))
        {
            ScreenReleased();
        }

		// Easing pauses while a horizontal drag owns the slider; vertical drags leave it running.
		if (!beingMoved)
			UpdateScreenPosition ();
	}
	void ScreenReleased()
	{
		//Reset
		inputDetected = false;
		beingMoved = false;
		useTouch = false;

		// If neither test passes, snapToX is unchanged, so easing pulls the slider back to the
		// current screen.
		if (screenVelocity.x > swipeThreshold || percentageToNextScreen > 50)
		{
			// Move left
			int childCount = ((Transform)sliderRect).transform.childCount - 1;

			if (currentScreen == childCount - 1)
			{
				
				MoveToScreen(currentScreen);
			}
			else
			{
				MoveToScreen (currentScreen + 1);
			}
		}
		// This runs after the first test, so if both hold, the later MoveToScreen wins.
		if(screenVelocity.x < -swipeThreshold || percentageToNextScreen < -50)
		{
			// Move right
			if (currentScreen == 0)
			{
				MoveToScreen(currentScreen);
			}
			else
			{
				MoveToScreen (currentScreen-1);
			}
		}
		percentageToNextScreen = 0;
		screenVelocity = Vector2.zero;
	}
	public void MoveToScreen(int screenVal)
	{
		// Screens sit 1920 units apart leftwards, e.g. screen 2 snaps to x = -3840.
		snapToX = 1920*screenVal*-1;
		currentX = ((Transform)sliderRect).localPosition.x;

		t = 0;

		currentScreen = screenVal;
	}

	void UpdateScreenPosition()
	{
		((Transform)sliderRect).localPosition = Vector3.Lerp (new Vector3(currentX,currentY,0), new Vector3(snapToX,currentY,0), t);

		// t reaches 1 after about 0.4 seconds; Lerp clamps t, so passing 1 is harmless.
		if (t < 1)
			t += Time.deltaTime/snapTime;

		
	}
}
