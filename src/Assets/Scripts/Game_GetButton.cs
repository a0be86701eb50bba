/*
 * Collects input for two players into btn every frame. Touch devices test touches against layer
 * masks, and other platforms read the configured keys and pad buttons. For each of 11 buttons it
 * stores held, pressed-this-frame and released-this-frame, by comparing against the previous
 * frame.
 */
using UnityEngine;

public class Game_GetButton : MonoBehaviour
{
	/// <summary>
	/// Indexed as [player, state, button], where state 0 is held, 1 is newly pressed and 2 is just
	/// released. Buttons 0–3 are up, down, left and right.
	/// </summary>
	public static bool[,,] btn = new bool[2, 3, 11];

	/// <summary>
	/// itsbtnf is this frame's raw state. itsbtno is the previous frame's state, used to find
	/// edges.
	/// </summary>
	private bool[,] itsbtnf = new bool[2, 11];

	private bool[,] itsbtno = new bool[2, 11];

	private bool itsf;

	private int itc;

	private float itx;

	private float ity;

	public LayerMask[] ckLM;

	private Vector2 tp;

	private Collider2D col;

	private void Start()
	{
		itsf = (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android);
	}

	private void Update()
	{
		int i;
		int j;
		if (itsf)
		{
			for (i = 0; i < 2; i++)
			{
				for (j = 0; j < 11; j++)
				{
					itsbtnf[i, j] = false;
				}
			}
			itc = Input.touchCount;
			for (i = 0; i < itc; i++)
			{
				itx = Input.touches[i].position.x;
				ity = Input.touches[i].position.y;
				tp = (Vector2)Camera.main.ScreenToWorldPoint(new Vector3(itx, ity, 0f));
				// Button j is held when a touch point overlaps any collider on layer mask ckLM[j].
				// Touch input only fills player 0, so player 1 stays released.
				col = Physics2D.OverlapPoint(tp, ckLM[0]);
				if (col != null)
				{
					itsbtnf[0, 0] = true;
				}
				col = Physics2D.OverlapPoint(tp, ckLM[1]);
				if (col != null)
				{
					itsbtnf[0, 1] = true;
				}
				col = Physics2D.OverlapPoint(tp, ckLM[2]);
				if (col != null)
				{
					itsbtnf[0, 2] = true;
				}
				col = Physics2D.OverlapPoint(tp, ckLM[3]);
				if (col != null)
				{
					itsbtnf[0, 3] = true;
				}
				col = Physics2D.OverlapPoint(tp, ckLM[4]);
				if (col != null)
				{
					itsbtnf[0, 4] = true;
				}
				col = Physics2D.OverlapPoint(tp, ckLM[5]);
				if (col != null)
				{
					itsbtnf[0, 5] = true;
				}
				col = Physics2D.OverlapPoint(tp, ckLM[6]);
				if (col != null)
				{
					itsbtnf[0, 6] = true;
				}
				col = Physics2D.OverlapPoint(tp, ckLM[7]);
				if (col != null)
				{
					itsbtnf[0, 7] = true;
				}
				col = Physics2D.OverlapPoint(tp, ckLM[8]);
				if (col != null)
				{
					itsbtnf[0, 8] = true;
				}
				col = Physics2D.OverlapPoint(tp, ckLM[9]);
				if (col != null)
				{
					itsbtnf[0, 9] = true;
				}
				col = Physics2D.OverlapPoint(tp, ckLM[10]);
				if (col != null)
				{
					itsbtnf[0, 10] = true;
				}
			}
		}
		else
		{
			for (i = 0; i < 2; i++)
			{
				// The axis name comes from the first pad button's KeyCode, with 20 codes per
				// joystick. For example, 350 gives "Y_1P" and 370 gives "Y_2P". A key or an axis
				// sign sets each direction.
				itsbtnf[i, 0] = (Input.GetKey(Title_ButtonCtrl.keyconf[i, 0]) || Input.GetAxisRaw("Y_" + (((int)Title_ButtonCtrl.padconf[i, 0] - 350) / 20 + 1) + "P") > 0f);
				itsbtnf[i, 1] = (Input.GetKey(Title_ButtonCtrl.keyconf[i, 1]) || Input.GetAxisRaw("Y_" + (((int)Title_ButtonCtrl.padconf[i, 0] - 350) / 20 + 1) + "P") < 0f);
				itsbtnf[i, 2] = (Input.GetKey(Title_ButtonCtrl.keyconf[i, 2]) || Input.GetAxisRaw("X_" + (((int)Title_ButtonCtrl.padconf[i, 0] - 350) / 20 + 1) + "P") < 0f);
				itsbtnf[i, 3] = (Input.GetKey(Title_ButtonCtrl.keyconf[i, 3]) || Input.GetAxisRaw("X_" + (((int)Title_ButtonCtrl.padconf[i, 0] - 350) / 20 + 1) + "P") > 0f);
				for (j = 0; j < 7; j++)
				{
					// Buttons 4–10 use keyconf entries 4–10 and pad entries 0–6.
					itsbtnf[i, j + 4] = (Input.GetKey(Title_ButtonCtrl.keyconf[i, j + 4]) || Input.GetKey(Title_ButtonCtrl.padconf[i, j]));
				}
			}
		}
		for (i = 0; i < 2; i++)
		{
			for (j = 0; j < 11; j++)
			{
				if (itsbtnf[i, j])
				{
					btn[i, 0, j] = true;
					// A press is true only on the first held frame. A release is true only on the
					// first frame after letting go.
					btn[i, 1, j] = !itsbtno[i, j];
					btn[i, 2, j] = false;
					itsbtno[i, j] = true;
				}
				else
				{
					btn[i, 0, j] = false;
					btn[i, 1, j] = false;
					btn[i, 2, j] = itsbtno[i, j];
					itsbtno[i, j] = false;
				}
			}
		}
	}
}
