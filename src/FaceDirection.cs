/*
 * Sets the facing direction from the keyboard buttons or the MobileInput flags, with right winning
 * over left. With neither pressed the last direction is kept, and each frame it is mirrored onto
 * the x scale.
 */
using UnityEngine;

public class FaceDirection : AbstractBehaviour
{
		void Start ()
		{
		
		}

		void Update ()
		{

				bool moveRight = inputState.GetButtonValue (inputButtons [0]);
				bool moveLeft = inputState.GetButtonValue (inputButtons [1]);

				bool moveRightMobile = GameObject.Find ("MobileGUI").GetComponent<MobileInput> ().faceRight;
				bool moveLeftMobile = GameObject.Find ("MobileGUI").GetComponent<MobileInput> ().faceLeft;

				if (moveRight || moveRightMobile) {
						inputState.direction = Directions.Right;
				} else if (moveLeft || moveLeftMobile) {
						inputState.direction = Directions.Left;
				}

				transform.localScale = new Vector3 ((int)inputState.direction, 1f, 1f);
		}
}
