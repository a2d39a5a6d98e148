using UnityEngine;

/// <summary>
/// Touch buttons of the "MobileGUI" object. The arrows turn and walk the Player as the arrow keys
/// do; the jump button jumps and wall-jumps.
/// </summary>
public class MobileInput : MonoBehaviour {
	public bool faceRight;
	public bool faceLeft;

	GameObject Player() {
		return GameObject.Find("Player");
	}

	public void RightDown() {
		faceRight = true;
		Player().GetComponent<Walk>().mobileRight = true;
	}

	public void RightUp() {
		faceRight = false;
		Player().GetComponent<Walk>().mobileRight = false;
	}

	public void LeftDown() {
		faceLeft = true;
		Player().GetComponent<Walk>().mobileLeft = true;
	}

	public void LeftUp() {
		faceLeft = false;
		Player().GetComponent<Walk>().mobileLeft = false;
	}

	public void JumpDown() {
		Player().GetComponent<Jump>().mobileJump = true;
		Player().GetComponent<WallJump>().mobileJump = true;
		Player().GetComponent<WallJump>().doWallJump = true;
	}

	public void JumpUp() {
		Player().GetComponent<WallJump>().doWallJump = false;
	}
}
