/*
 * Shows a help dialog for a scene picked with StartTalk, and holds talkflag while it is open. It
 * marks the scene as seen in endtalkflag. Once the text has finished, any key closes the dialog
 * one frame later.
 */
using System;
using UnityEngine;

public class Game_HelpTalk : MonoBehaviour
{
	public static bool[] endtalkflag = new bool[33];

	/// <summary>
	/// A value of −1 means idle, so Update does nothing.
	/// </summary>
	private int scenen;

	private int scenetp;

	private int startc;

	private bool talkf;

	private CharaTalk storydCT;

	private SoundManager soundM;

	private void Start()
	{
		storydCT = GameObject.Find("Talk_Parent").GetComponent<CharaTalk>();
		storydCT.SetActive(false);
		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		scenen = -1;
		scenetp = 400;
	}

	private void Update()
	{
		if (scenen >= 0)
		{
			if (startc > 0)
			{
				startc--;
				if (startc <= 0)
				{
					Game_WarpJudge.talkflag = true;
					storydCT.ResetCT();
					storydCT.SetActive(true);
				}
			}
			else if (startc < 0)
			{
				startc--;
				if (startc <= -2)
				{
					Game_WarpJudge.talkflag = false;
					scenen = -1;
					storydCT.SetActive(false);
				}
			}
			else
			{
				// Lines are sent once, on the first frame after StartTalk. Scene 999 uses the
				// caller's tripos, and every other scene uses 400.
				if (!talkf)
				{
					if (scenen == 999)
					{
						StartChara("１２３４５６７８９０１２３４５６７８９０１２３４５６", Enum.TalkVoices.Mona, scenetp);
					}
					else
					{
						StartChara("残念。　セリフが割り当てられてない。", Enum.TalkVoices.Mona, 400);
					}
					// Scenes from 33 upward are shown but not recorded.
					if (scenen < endtalkflag.Length)
					{
						endtalkflag[scenen] = true;
					}
					talkf = true;
				}
				else if (!storydCT.talkf && Input.anyKeyDown)
				{
					// A value of −1 takes one more frame to reach −2. Then the dialog closes and
					// talkflag is cleared.
					startc = -1;
				}
			}
		}
	}

	public void StartTalk(int scene, int tripos)
	{
		scenen = scene;
		scenetp = tripos;
		talkf = false;
		startc = 0;
		Game_WarpJudge.talkflag = true;
		storydCT.ResetCT();
		storydCT.SetActive(true);
	}

	private void StartChara(string lines, Enum.TalkVoices pit, int tripos)
	{
		storydCT.StartCT(lines, true, pit, tripos);
	}
}
