using UnityEngine;

/// <summary>
/// The die prefab's script. Instance is the newest die, set when it wakes, so after a throw it is
/// the thrown clone and not the die that rested on the board.
/// </summary>
public class Dice : MonoBehaviour {

	public static Dice Instance;
	public int diceCount;

	void Awake () {
		Instance = this;
	}

	/// <summary>
	/// Reads the face that points up. Faces 1 and 6 lie on the die's up and down sides, 2 and 5 on
	/// its forward and back sides, 3 and 4 on its right and left sides, so opposite faces add up
	/// to 7.
	/// </summary>
	public int GetDiceCount () {
		Vector3[] sides = { transform.up, transform.forward, transform.right };
		float highest = -1f;
		for (int side = 0; side < 3; side++) {
			if (sides[side].y > highest) {
				highest = sides[side].y;
				diceCount = side + 1;
			}
			if (-sides[side].y > highest) {
				highest = -sides[side].y;
				diceCount = 6 - side;
			}
		}
		return diceCount;
	}
}
