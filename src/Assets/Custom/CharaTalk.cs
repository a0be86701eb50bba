/*
 * Displays a line of dialogue one character at a time in a UI Text, plays a sound for each visible
 * character, and shows a tap prompt at the end if asked to. StartCT sets up a line, and Update
 * advances it each frame while talkf is set. During a tapped line, a key press reveals the rest at
 * once. Awake finds the UI objects by name and loads face sprites into faceChr and facerevqChr.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharaTalk : MonoBehaviour
{
	Sprite[,] faceChr = new Sprite[13, 19];
	Sprite[] facerevqChr = new Sprite[13];
	//0->Talk_Parent
	//1->Talk_Canvas
	GameObject[] frameOB = new GameObject[2];
	private string tlines;
	private bool tapf;
	private Enum.TalkVoices pitch;
	public bool talkf;
	private int talkc;
	private int talkm;
	private bool skipf;
	private Text tlinesTX;
	private Text ttapTX;
	private Transform triSR;
	private SoundManager soundM;

	void Awake()
	{
		frameOB[0] = GameObject.Find("Talk_Parent");
		frameOB[1] = GameObject.Find("Talk_Canvas");
		tlinesTX = GameObject.Find("Talk_Lines").GetComponent<Text>();
		ttapTX = GameObject.Find("Talk_Tap").GetComponent<Text>();
		triSR = GameObject.Find("Talk_Tri").transform;
		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		Sprite[] Chr_dum = Resources.LoadAll<Sprite>("Images/other/");
		for (int i = 0; i < 13; i++)
		{
			for (int j = 0; j < 19; j++)
			{
				faceChr[i, j] = System.Array.Find(Chr_dum, sprite => sprite.name.Equals("talkface_" + i + "_" + j));
			}
			facerevqChr[i] = System.Array.Find(Chr_dum, sprite => sprite.name.Equals("talkface_revq_" + i));
		}
		talkc = 0;
		talkm = 0;
		skipf = false;
	}

	void Update()
	{
		if (talkf)
		{
			if (skipf)
			{
				tlinesTX.text = tlines;
				talkc = tlines.Length;
			}
			else
			{
				// talkm starts at 0, so the first character appears on the fourth frame, and each
				// later visible character four frames after the previous one.
				talkm++;
				if (4 <= talkm)
				{
					tlinesTX.text = tlinesTX.text + tlines.Substring(talkc, 1);
					// Spaces, full-width spaces and newlines leave talkm at 4 or more, so the next
					// character follows on the next frame without a sound.
					if (tlines.Substring(talkc, 1) != " " && tlines.Substring(talkc, 1) != "　" && tlines.Substring(talkc, 1) != "\n")
					{
						talkm = 0;
						if (!skipf && pitch != Enum.TalkVoices.Mute)
						{
							soundM.sePlay((Enum.SE)pitch, 0.075f * Title_ButtonCtrl.sevol);
						}
					}
					talkc++;
				}
			}
			if (tapf && Input.anyKeyDown)
			{
				// Takes effect on the next frame, when the whole line is shown.
				skipf = true;
			}
			if (tlines.Length == talkc)
			{
				if (tapf)
				{
					ttapTX.enabled = true;
				}
				talkf = false;
				skipf = false;
			}
		}
		else
		{
			if (tapf && Input.anyKeyDown)
			{
				ttapTX.enabled = false;
			}
		}
	}

	public void StartCT(string lines, bool tapflag, Enum.TalkVoices pit,int tripos)
	{
		tlines = lines;
		tapf = tapflag;
		pitch = pit;
		talkc = 0;
		talkm = 0;
		talkf = true;
		skipf = false;
		tlinesTX.text = "";
		ttapTX.enabled = false;
		// Inside -208 to 208, the value is clamped to -160..160 and divided by 100: 200 gives x =
		// 1.6, and -50 gives -0.5.
		if (-208 <= tripos && tripos <= 208)
		{
			triSR.position = new Vector3(Mathf.Min(Mathf.Max(-160, tripos), 160) / 100f, triSR.position.y, triSR.position.z);
		}
		else
		{
			triSR.position = new Vector3(2.5f, triSR.position.y, triSR.position.z);
		}
	}

	public void ResetCT()
	{
		tlinesTX.text = "";
		ttapTX.enabled = false;
		triSR.position = new Vector3(2.5f, triSR.position.y, triSR.position.z);
	}

	public void SetActive(bool ena)
	{
		if (!ena)
		{
			// Clears the text and prompt before hiding, so the frame comes back empty when
			// reactivated.
			ResetCT();
		}
		frameOB[0].SetActive(ena);
		frameOB[1].SetActive(ena);
	}

}
