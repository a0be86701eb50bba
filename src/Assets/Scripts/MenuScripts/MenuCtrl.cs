/*
 * Builds and runs one boxed menu. Callers run MCBorn first, because it loads the prefabs, finds
 * the canvas, the how-to Text, the sound manager and the cursor, and resets all state. Callers
 * then lay out the menu: SetPosSca draws the box, AddButton and AddHorizon append selectable
 * entries, and header, talk and image helpers add labels. Each frame, Update cycles the how-to
 * text and animates the cursor corners. It also turns held keys, sticks and mouse clicks into
 * either a cursor move through the gotobtn neighbour table or an action in act. Callers read the
 * result with GetAction and GetCursor, and Destroy tears everything down.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuCtrl : MonoBehaviour {
	GameObject			b_Pre_Button;						//ボタンプレハブ参照
	GameObject			b_Pre_Horizon;						//ホリゾンプレハブ参照
	GameObject			b_Pre_AHeader;						//Aヘッダプレハブ参照
	GameObject			b_Pre_BHeader;						//Bヘッダプレハブ参照
	GameObject			b_Pre_Talk;							//会話プレハブ参照
	GameObject			b_Pre_Image;						//イメージプレハブ参照
	GameObject			b_Pre_Face;							//フェイスプレハブ参照
	GameObject			b_Pre_BackButton;					//バックボタンプレハブ参照
	/// <summary>
	/// Set in MCBorn: 1 when this object is an MMenu_Parent clone, otherwise 0. It picks the button
	/// prefabs and, in AddButtonText, the header colour.
	/// </summary>
	int					scenenum;							//シーン番号(0：Title	1：Menu)

	/// <summary>
	/// Each entry is -1 while its direction is released and counts up one per held frame, so 0
	/// marks the first pressed frame. Update fires once at 0 and auto-repeats at later counts.
	/// </summary>
	int[]				arrowkeytime =						//[u/d/l/r]方向キー長押し時間
		new int[4];
	/// <summary>
	/// Same scheme as arrowkeytime, for the left mouse button.
	/// </summary>
	int					clicktime;							//クリック長押し時間
	/// <summary>
	/// One index shared by btnGO, btnsizeV2 and gotobtn. AddButton and AddHorizon append to all
	/// three together, so the same index addresses the same entry in each.
	/// </summary>
	int					cursor;								//カーソル位置：buttonのindex
	/// <summary>
	/// Selectable entries in the order they were added. The indices stored in gotobtn refer to
	/// positions in this list.
	/// </summary>
	List<GameObject>	btnGO =								//配置済みボタン首位
		new List<GameObject>(8);
	/// <summary>
	/// Width and height in pixels of each entry, used to place the cursor corners. Horizons are
	/// always 104 x 24.
	/// </summary>
	List<Vector2>		btnsizeV2 =
		new List<Vector2>(8);
	/// <summary>
	/// Per entry, the target indices for up, down, left and right at positions 0 to 3; -1 means no
	/// move in that direction. Update reads all four, so each array needs at least four elements.
	/// </summary>
	List<int[]>			gotobtn =
		new List<int[]>(8);
	/// <summary>
	/// Reset to None near the start of every Update and overwritten by later checks in the same
	/// frame, so GetAction sees only the current frame's result.
	/// </summary>
	Enum.MenuActions	act;								//UIアクション：カーソルの場所で押したアクション
	/// <summary>
	/// Wraps at 240 on mobile and 720 elsewhere. It starts at -1 so the first Update reaches 0 and
	/// shows a text at once.
	/// </summary>
	int					howtocnt;							//説明カウンター
	/// <summary>
	/// Cycles 0 to 15. SetCursor sets it to -1 so the animation restarts from 0 after every cursor
	/// move.
	/// </summary>
	int					cursorantime;						//カーソルアニメーションカウンター：8コマ動いて気をつけするので

	bool				howtof;								//フラグ：説明の要/不要
	bool				howtoguagef;						//フラグ：説明でゲージの上げ下げを追加
	bool				backf;								//フラグ：戻れるか
	bool				configingf;							//フラグ：設定中は処理を変える
	bool				soundtestf;							//フラグ：サウンドテスト中はテスト用ボタンを操作可能にする
	bool				cursorsef;							//フラグ：カーソル音サウンド出すかどうか
	bool				guagesef;							//フラグ：ゲージ音サウンド出すかどうか

	GameObject			cursorGO;							//インスタンス：カーソル
	/// <summary>
	/// Only assigned by SetBack(true). Update compares mouse hits against it to detect Back clicks.
	/// </summary>
	GameObject			btnbackGO;							//インスタンス：バックボタン
	GameObject			mcanvasGO;							//インスタンス：メニュー用キャンバス
	Text				howtoTX;							//説明テキスト
	SoundManager		soundM;								//サウンド初期化


	/// <summary>
	/// Runs in a fixed order: how-to text, cursor animation, hold counters, then action and move
	/// detection. Later checks overwrite act, so if Right and Left both fire in one frame the
	/// result is Left. A Decision on a sound-test horizon replaces either of them.
	/// </summary>
	void Update () {
		//howtooperation
		if (howtof)
		{
			// On Android and iPhone the text is refreshed once every 240 frames. backf and
			// howtoguagef choose among four touch-only wordings.
			if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			{
				this.howtocnt = (this.howtocnt + 1) % 240;
				if (this.howtocnt == 0)
				{
					if (this.backf)
					{
						if (this.howtoguagef)
						{
							this.howtoTX.text = "ボタンで選択・決定・昇降、曲矢印で戻る。";
						}
						else
						{
							this.howtoTX.text = "ボタンで選択・決定、曲矢印で戻る。";
						}
					}
					else
					{
						if (this.howtoguagef)
						{
							this.howtoTX.text = "ボタンで選択・決定・昇降。";
						}
						else
						{
							this.howtoTX.text = "ボタンで選択・決定。";
						}
					}
				}
			}
			else
			{
				// Elsewhere the counter spans 720 frames. It switches to the mouse, keyboard and
				// pad texts at 0, 240 and 480, so each text stays for 240 frames.
				this.howtocnt = (this.howtocnt + 1) % 720;
				if (this.backf)
				{
					if (this.howtoguagef)
					{
						if (this.howtocnt == 0)
						{
							this.howtoTX.text = "マウス:ボタンで選択・決定・昇降、曲矢印で戻る。";
						}
						else if (this.howtocnt == 240)
						{
							this.howtoTX.text = "キーボード:矢印で選択・昇降、Enterで決定、BSで戻る。";
						}
						else if (this.howtocnt == 480)
						{
							this.howtoTX.text = "パッド:左スティックで選択・昇降、０で決定、３で戻る。";
						}
					}
					else
					{
						if (this.howtocnt == 0)
						{
							this.howtoTX.text = "マウス:ボタンで選択・決定、曲矢印で戻る。";
						}
						else if (this.howtocnt == 240)
						{
							this.howtoTX.text = "キーボード:矢印で選択、Enterで決定、BSで戻る。";
						}
						else if (this.howtocnt == 480)
						{
							this.howtoTX.text = "パッド:左スティックで選択、０で決定、３で戻る。";
						}
					}
				}
				else
				{
					if (this.howtoguagef) 
					{
						if (this.howtocnt == 0)
						{
							this.howtoTX.text = "マウス:ボタンで選択・決定・昇降。";
						}
						else if (this.howtocnt == 240)
						{
							this.howtoTX.text = "キーボード:矢印で選択・昇降、Enterで決定。";
						}
						else if (this.howtocnt == 480)
						{
							this.howtoTX.text = "パッド:左スティックで選択・昇降、０で決定。";
						}
					}
					else
					{
						if (this.howtocnt == 0)
						{
							this.howtoTX.text = "マウス:ボタンで選択・決定。";
						}
						else if (this.howtocnt == 240)
						{
							this.howtoTX.text = "キーボード:矢印で選択、Enterで決定。";
						}
						else if (this.howtocnt == 480)
						{
							this.howtoTX.text = "パッド:左スティックで選択、０で決定。";
						}
					}
				}
			}
		}

		//cursoranimation
		if (!this.configingf)
		{
			// Makes the cursor breathe. For t from 0 to 7 each corner sits at the half size plus
			// t/2 pixels, at 0.005 units per half-pixel, with the sign giving the corner. From 8
			// to 15 the offset falls as 8 - t/2, from 4 back down to 0.5. For a 104 x 24 horizon
			// at t = 6, Frame_1 sits at ((104+3)*0.005, (24+3)*0.005) = (0.535, 0.135). This is
			// skipped while configing, because SetCursor parks the cursor then.
			this.cursorantime = (this.cursorantime + 1) % 16;
			if (this.cursorantime < 8)
			{
				this.cursorGO.transform.Find("Frame_0")
					.localPosition = new Vector3((this.btnsizeV2[this.cursor].x + this.cursorantime / 2f) * -0.005f, (this.btnsizeV2[this.cursor].y + this.cursorantime / 2f) * 0.005f, 0.0f);
				this.cursorGO.transform.Find("Frame_1")
					.localPosition = new Vector3((this.btnsizeV2[this.cursor].x + this.cursorantime / 2f) * 0.005f, (this.btnsizeV2[this.cursor].y + this.cursorantime / 2f) * 0.005f, 0.0f);
				this.cursorGO.transform.Find("Frame_2")
					.localPosition = new Vector3((this.btnsizeV2[this.cursor].x + this.cursorantime / 2f) * -0.005f, (this.btnsizeV2[this.cursor].y + this.cursorantime / 2f) * -0.005f, 0.0f);
				this.cursorGO.transform.Find("Frame_3")
					.localPosition = new Vector3((this.btnsizeV2[this.cursor].x + this.cursorantime / 2f) * 0.005f, (this.btnsizeV2[this.cursor].y + this.cursorantime / 2f) * -0.005f, 0.0f);
			}
			else
			{
				this.cursorGO.transform.Find("Frame_0")
					.localPosition = new Vector3((this.btnsizeV2[this.cursor].x + 8f - this.cursorantime / 2f) * -0.005f, (this.btnsizeV2[this.cursor].y + 8f - this.cursorantime / 2f) * 0.005f, 0.0f);
				this.cursorGO.transform.Find("Frame_1")
					.localPosition = new Vector3((this.btnsizeV2[this.cursor].x + 8f - this.cursorantime / 2f) * 0.005f, (this.btnsizeV2[this.cursor].y + 8f - this.cursorantime / 2f) * 0.005f, 0.0f);
				this.cursorGO.transform.Find("Frame_2")
					.localPosition = new Vector3((this.btnsizeV2[this.cursor].x + 8f - this.cursorantime / 2f) * -0.005f, (this.btnsizeV2[this.cursor].y + 8f - this.cursorantime / 2f) * -0.005f, 0.0f);
				this.cursorGO.transform.Find("Frame_3")
					.localPosition = new Vector3((this.btnsizeV2[this.cursor].x + 8f - this.cursorantime / 2f) * 0.005f, (this.btnsizeV2[this.cursor].y + 8f - this.cursorantime / 2f) * -0.005f, 0.0f);
			}
		}

		//inputkey get
		if			(Input.GetKey(KeyCode.UpArrow)    || (Input.GetAxisRaw("Y_1P") >  0.0f) || (Input.GetAxisRaw("Y_2P") >  0.0f))
		{this.arrowkeytime[0]++;}
		else
		{this.arrowkeytime[0] = -1;}
		// Up, Down, Left and Right each share one counter across the keyboard arrow and both
		// players' stick axes. Holding any of them increments the counter, and releasing all of
		// them resets it to -1.
		if			(Input.GetKey(KeyCode.DownArrow)  || (Input.GetAxisRaw("Y_1P") <  0.0f) || (Input.GetAxisRaw("Y_2P") <  0.0f))
		{this.arrowkeytime[1]++;}
		else
		{this.arrowkeytime[1] = -1;}
		if			(Input.GetKey(KeyCode.LeftArrow)  || (Input.GetAxisRaw("X_1P") <  0.0f) || (Input.GetAxisRaw("X_2P") <  0.0f))
		{this.arrowkeytime[2]++;}
		else
		{this.arrowkeytime[2] = -1;}
		if			(Input.GetKey(KeyCode.RightArrow) || (Input.GetAxisRaw("X_1P") >  0.0f) || (Input.GetAxisRaw("X_2P") >  0.0f))
		{this.arrowkeytime[3]++;}
		else
		{this.arrowkeytime[3] = -1;}

		// Counts frames the left mouse button is held, on the same -1/0 scheme.
		if (Input.GetMouseButton(0))
		{this.clicktime++;}
		else
		{
			this.clicktime = -1;
		}

		// Cleared every frame, so an action lasts exactly one frame unless it is set again.
		this.act = Enum.MenuActions.None;

		// While configing, all detection is skipped and act stays None; the hold counters above
		// still run.
		if (!this.configingf)
		{
			// Back
			if (this.backf)
			{
				// Back comes from Backspace or joystick 1 button 3, and only when SetBack(true)
				// enabled it.
				if      (Input.GetKeyDown(KeyCode.Backspace) || Input.GetKeyDown(KeyCode.Joystick1Button3)) {
					this.act = Enum.MenuActions.Back;
				}
				else if (Input.GetMouseButtonDown(0))
				{
					// Converts the mouse screen position to world space through the main camera
					// and takes the collider at that point. Back fires only if that collider is
					// the back button itself.
					var hit2d = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
					if (hit2d != null && hit2d.gameObject == this.btnbackGO)
					{
						this.act = Enum.MenuActions.Back;
					}
				}
			}

			// Horizon
			if (this.btnGO[this.cursor].tag == "Menu_Horizon")
			{
				// Right
				if (this.arrowkeytime[3] == 0 || (this.arrowkeytime[3] >= 21 && (this.arrowkeytime[3] % 2) == 0))
				{
					// On a horizon, Right fires on the first held frame and then every second
					// frame from frame 21. Held for 25 frames, it fires at 0, 22 and 24. The sound
					// plays only when guagesef is set.
					if (this.guagesef) { this.soundM.sePlay(Enum.SE.Sy_Select, 0.075f * Title_ButtonCtrl.sevol); }
					this.act = Enum.MenuActions.Right;
				}
				else if (this.clicktime == 0 || (this.clicktime >= 21 && (this.clicktime % 2) == 0))
				{
					// A held mouse repeats with the same timing, but only when the hit is the
					// Right arrow child of the current entry. Arrows of other horizons are handled
					// further down.
					var hit2d = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
					if (hit2d != null && hit2d.transform == this.btnGO[this.cursor].transform.Find("Right")) 
					{
						if (this.guagesef) { this.soundM.sePlay(Enum.SE.Sy_Select, 0.075f * Title_ButtonCtrl.sevol); }
						this.act = Enum.MenuActions.Right;
					}
				}

				// Left
				if (this.arrowkeytime[2] == 0 || (this.arrowkeytime[2] >= 21 && (this.arrowkeytime[2] % 2) == 0))
				{
					// Checked after Right, so Left wins when both fire in the same frame.
					if (this.guagesef) { this.soundM.sePlay(Enum.SE.Sy_Select, 0.075f * Title_ButtonCtrl.sevol); }
					this.act = Enum.MenuActions.Left;
				}
				else if (this.clicktime == 0 || (this.clicktime >= 21 && (this.clicktime % 2) == 0))
				{
					var hit2d = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
					if (hit2d != null && hit2d.transform == this.btnGO[this.cursor].transform.Find("Left"))
					{
						if (this.guagesef) { this.soundM.sePlay(Enum.SE.Sy_Select, 0.075f * Title_ButtonCtrl.sevol); }
						this.act = Enum.MenuActions.Left;
					}
				}
			}

			// Button
			if (this.btnGO[this.cursor].tag == "Menu_Button" || (this.soundtestf && this.btnGO[this.cursor].tag == "Menu_Horizon"))
			{
				// Decision
				if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Joystick1Button0) || Input.GetKeyDown(KeyCode.Joystick2Button0))
				{
					// Return or button 0 on either pad. This block runs for plain buttons, and for
					// horizons only during a sound test.
					this.act = Enum.MenuActions.Decision;
				}
				else if (Input.GetMouseButtonDown(0))
				{
					// Only a click on the current entry's own collider decides. A click on another
					// entry is treated below as a cursor move instead.
					var hit2d = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
					if (hit2d != null && hit2d.gameObject == this.btnGO[this.cursor]) 
					{
						this.act = Enum.MenuActions.Decision;
					}
				}
			}

			// Moves happen only when this frame produced no action. They fire on the first frame
			// and then every fourth frame from 31; held 40 frames, they fire at 0, 32, 36 and 40.
			// On a horizon, every frame that matches this left/right timing also matches the gauge
			// timing above, so left/right adjusts the gauge rather than moving. Up is checked
			// first, and each move returns, so at most one move happens per frame.
			if (this.act == Enum.MenuActions.None)
			{
				// Up
				if (this.arrowkeytime[0] == 0 || (this.arrowkeytime[0] >= 31 && (this.arrowkeytime[0] % 4) == 0))
				{
					// A -1 target means there is no neighbour in that direction, so the key is
					// ignored.
					if (this.gotobtn[this.cursor][0] != -1) {
						if (this.cursorsef) { this.soundM.sePlay(Enum.SE.Sy_Select, 0.075f * Title_ButtonCtrl.sevol); }
						this.SetCursor(this.gotobtn[this.cursor][0]);
						return;
					}
				}
				// Down
				if (this.arrowkeytime[1] == 0 || (this.arrowkeytime[1] >= 31 && (this.arrowkeytime[1] % 4) == 0))
				{
					if (this.gotobtn[this.cursor][1] != -1) {
						if (this.cursorsef) { this.soundM.sePlay(Enum.SE.Sy_Select, 0.075f * Title_ButtonCtrl.sevol); }
						this.SetCursor(this.gotobtn[this.cursor][1]);
						return;
					}
				}
				// Left
				if (this.arrowkeytime[2] == 0 || (this.arrowkeytime[2] >= 31 && (this.arrowkeytime[2] % 4) == 0))
				{
					if (this.gotobtn[this.cursor][2] != -1) {
						if (this.cursorsef) { this.soundM.sePlay(Enum.SE.Sy_Select, 0.075f * Title_ButtonCtrl.sevol); }
						this.SetCursor(this.gotobtn[this.cursor][2]);
						return;
					}
				}
				// Right
				if (this.arrowkeytime[3] == 0 || (this.arrowkeytime[3] >= 31 && (this.arrowkeytime[3] % 4) == 0))
				{
					if (this.gotobtn[this.cursor][3] != -1) {
						if (this.cursorsef) { this.soundM.sePlay(Enum.SE.Sy_Select, 0.075f * Title_ButtonCtrl.sevol); }
						this.SetCursor(this.gotobtn[this.cursor][3]);
						return;
					}
				}
				// Cursor Set(Button/Horizon/Button_left/Button_right)
				if (Input.GetMouseButtonDown(0))
				{
					// A click on a different entry moves the cursor to it without acting, by
					// searching btnGO for the hit object. The sound plays before the search, so an
					// object that is not in this menu gives a sound but no move.
					var hit2d = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
					if (hit2d != null)
					{
						if (hit2d.gameObject.tag == "Menu_Button" || hit2d.gameObject.tag == "Menu_Horizon")
						{
							if      (hit2d.gameObject != this.btnGO[this.cursor])
							{
								if (this.cursorsef) { this.soundM.sePlay(Enum.SE.Sy_Select, 0.075f * Title_ButtonCtrl.sevol); }
								for (var i = 0; i < this.btnGO.Count; ++i)
								{
									if      (hit2d.gameObject == this.btnGO[i])
									{
										this.SetCursor(i);
									}
								}
							}
						}
						else if (hit2d.gameObject.tag == "Menu_Horizon_Left")
						{
							// Clicking the Left arrow of a non-current horizon moves the cursor to
							// the horizon that owns that arrow and sets Left in the same click, so
							// its gauge steps once at once. A click on the current entry's arrow
							// was already handled above.
							if (hit2d.transform != this.btnGO[this.cursor].transform.Find("Left"))
							{
								if (this.cursorsef || this.guagesef) { this.soundM.sePlay(Enum.SE.Sy_Select, 0.075f * Title_ButtonCtrl.sevol); }
								for (var i = 0; i < this.btnGO.Count; ++i)
								{
									if      (hit2d.transform == this.btnGO[i].transform.Find("Left"))
									{
										this.SetCursor(i);
									}
								}
								this.act = Enum.MenuActions.Left;
							}
						}
						else if (hit2d.gameObject.tag == "Menu_Horizon_Right")
						{
							// Mirror of the Left case, for the Right arrow of another horizon.
							if (hit2d.transform != this.btnGO[this.cursor].transform.Find("Right"))
							{
								if (this.cursorsef || this.guagesef) { this.soundM.sePlay(Enum.SE.Sy_Select, 0.075f * Title_ButtonCtrl.sevol); }
								for (var i = 0; i < this.btnGO.Count; ++i)
								{
									if      (hit2d.transform == this.btnGO[i].transform.Find("Right"))
									{
										this.SetCursor(i);
									}
								}
								this.act = Enum.MenuActions.Right;
							}
						}
					}
				}
			}
		}
	}


	/// <summary>
	/// Looks up scene objects by name: the Menu_Canvas, the Text on MenuCtrl and the SoundManager.
	/// It resets the counters to -1 so the first frame counts as a fresh press. Defaults are how-to
	/// shown, no back, not configing, and both sounds on.
	/// </summary>
	public void MCBorn() {
		this.mcanvasGO = GameObject.Find("Menu_Canvas");
		this.howtoTX = GameObject.Find("MenuCtrl").GetComponent<Text>();
		this.soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		// Scene and button resource
		if      (this.gameObject.name == "MMenu_Parent(Clone)") {
			this.scenenum = 1;
			this.b_Pre_Button = Resources.Load("Prefabs/MMenu_Button") as GameObject;
			this.b_Pre_BackButton = Resources.Load("Prefabs/MMenu_BackButton") as GameObject;
		}
		else {
			this.scenenum = 0;
			this.b_Pre_Button = Resources.Load("Prefabs/Menu_Button") as GameObject;
			this.b_Pre_BackButton = Resources.Load("Prefabs/Menu_BackButton") as GameObject;
		}

		this.b_Pre_Horizon = Resources.Load("Prefabs/Menu_Horizon") as GameObject;
		this.b_Pre_AHeader = Resources.Load("Prefabs/Menu_AHeader") as GameObject;
		this.b_Pre_BHeader = Resources.Load("Prefabs/Menu_BHeader") as GameObject;
		this.b_Pre_Talk = Resources.Load("Prefabs/Menu_Talk") as GameObject;
		this.b_Pre_Image = Resources.Load("Prefabs/Menu_Image") as GameObject;
		this.b_Pre_Face = Resources.Load("Prefabs/Menu_Face") as GameObject;

		for (var i = 0; i < 4; ++i) {
			this.arrowkeytime[i] = -1;
		}
		this.clicktime = -1;
		this.cursor = 0;
		this.act = Enum.MenuActions.None;
		this.howtocnt = -1;
		this.cursorantime = -1;
		this.howtof = true;
		this.howtoguagef = false;
		this.backf = false;
		this.configingf = false;
		this.soundtestf = false;
		this.cursorsef = true;
		this.guagesef = true;
		// The cursor is the child named Cursor, and its Frame_0 to Frame_3 are the corners that
		// Update and SetCursor move.
		this.cursorGO = this.transform.Find("Cursor").gameObject;
	}


	/// <summary>
	/// x, y, w and h are in pixels at 0.01 units per pixel. The nine frame pieces form the box:
	/// corners at plus or minus half the size, edges stretched by w or h, and Frame_4 as the centre
	/// scaled to w x h. For w = 200 and h = 40, Frame_2 lands at (1.0, 0.2) and Frame_4 is scaled
	/// to (2.0, 0.4). The collider is 8 pixels larger than the box in each dimension.
	/// </summary>
	public GameObject AddButton(int x, int y, int w, int h, int[] _gotobtn) {
		var btnGO = Instantiate(this.b_Pre_Button) as GameObject;
		btnGO.transform.parent = this.transform;
		btnGO.transform.localPosition = new Vector3(x * 0.01f, y * 0.01f, 0.0f);
		// Background
		btnGO.transform.Find("Frame_0").localPosition = new Vector3(w * -0.005f, h *  0.005f, 0.0f);
		btnGO.transform.Find("Frame_1").localPosition = new Vector3(w * -0.005f, h *  0.005f, 0.0f);
		btnGO.transform.Find("Frame_1").localScale    = new Vector3(w *  0.010f, 0.010f,        0.0f);
		btnGO.transform.Find("Frame_2").localPosition = new Vector3(w *  0.005f, h *  0.005f, 0.0f);
		btnGO.transform.Find("Frame_3").localPosition = new Vector3(w * -0.005f, h *  0.005f, 0.0f);
		btnGO.transform.Find("Frame_3").localScale    = new Vector3(        0.010f, h *  0.010f, 0.0f);
		btnGO.transform.Find("Frame_4").localPosition = new Vector3(w * -0.005f, h *  0.005f, 0.0f);
		btnGO.transform.Find("Frame_4").localScale    = new Vector3(w *  0.010f, h *  0.010f, 0.0f);
		btnGO.transform.Find("Frame_5").localPosition = new Vector3(w *  0.005f, h *  0.005f, 0.0f);
		btnGO.transform.Find("Frame_5").localScale    = new Vector3(        0.010f, h *  0.010f, 0.0f);
		btnGO.transform.Find("Frame_6").localPosition = new Vector3(w * -0.005f, h * -0.005f, 0.0f);
		btnGO.transform.Find("Frame_7").localPosition = new Vector3(w * -0.005f, h * -0.005f, 0.0f);
		btnGO.transform.Find("Frame_7").localScale    = new Vector3(w *  0.010f, 0.010f,        0.0f);
		btnGO.transform.Find("Frame_8").localPosition = new Vector3(w *  0.005f, h * -0.005f, 0.0f);
		//Culcollider
		btnGO.GetComponent<BoxCollider2D>().size = new Vector2((w + 8) * 0.01f, (h + 8) * 0.01f);
		// All three lists grow together here, which keeps the shared cursor index valid. The
		// _gotobtn array is stored as passed.
		this.btnGO.Add(btnGO);
		this.btnsizeV2.Add(new Vector2(w, h));
		this.gotobtn.Add(_gotobtn);
		return btnGO;
	}


	/// <summary>
	/// The horizon prefab is not resized, so its cursor size is fixed at 104 x 24 pixels.
	/// </summary>
	public GameObject AddHorizon(int x, int y, int[] _gotobtn) {
		var btnGO = Instantiate(this.b_Pre_Horizon) as GameObject;
		btnGO.transform.parent = this.transform;
		btnGO.transform.localPosition = new Vector3(x * 0.01f, y * 0.01f, 0.0f);
		this.btnGO.Add(btnGO);
		this.btnsizeV2.Add(new Vector2(104, 24));
		this.gotobtn.Add(_gotobtn);
		return btnGO;
	}


	//Add AHeader
	public GameObject AddAHeader(int x, int y, string text) {
		// Parented to the canvas, not the menu. The menu's local position times 100 converts units
		// back to pixels. A-headers get 4 extra pixels upward: with the menu at (1.2, -0.5) and x
		// = 10, y = 20, the result is (130, -26).
		var aheaderGO = Instantiate(this.b_Pre_AHeader) as GameObject;
		aheaderGO.transform.parent = this.mcanvasGO.transform;
		aheaderGO.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.transform.localPosition.x * 100 + x, this.transform.localPosition.y * 100 + y + 4);
		aheaderGO.GetComponent<Text>().text = text;

		return aheaderGO;
	}
	public GameObject AddAHeaderDarkBrown(int x, int y, string text) {
		var aheaderGO = Instantiate(this.b_Pre_AHeader) as GameObject;
		aheaderGO.transform.parent = this.mcanvasGO.transform;
		aheaderGO.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.transform.localPosition.x * 100 + x, this.transform.localPosition.y * 100 + y + 4);
		aheaderGO.GetComponent<Text>().text = text;
		// The colour is given on a 0 to 255 scale and divided down to Unity's 0 to 1 range.
		aheaderGO.GetComponent<Text>().color = new Color(87f / 255f, 69f / 255f, 52f / 255f);

		return aheaderGO;
	}


	//Add BHeader
	public GameObject AddBHeader(int x, int y, string text) {
		var bheaderGO = Instantiate(this.b_Pre_BHeader) as GameObject;
		bheaderGO.transform.parent = this.mcanvasGO.transform;
		// Same canvas placement as the A-header, but without the 4-pixel lift.
		bheaderGO.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.transform.localPosition.x * 100 + x, this.transform.localPosition.y * 100 + y);
		bheaderGO.GetComponent<Text>().text = text;

		return bheaderGO;
	}
	public GameObject AddBHeaderLightBrown(int x, int y, string text) {
		var bheaderGO = Instantiate(this.b_Pre_BHeader) as GameObject;
		bheaderGO.transform.parent = this.mcanvasGO.transform;
		bheaderGO.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.transform.localPosition.x * 100 + x, this.transform.localPosition.y * 100 + y);
		bheaderGO.GetComponent<Text>().text = text;
		// Sets a light brown text colour.
		bheaderGO.GetComponent<Text>().color = new Color(1.0f, 0.8f, 0.6f);

		return bheaderGO;
	}
	public GameObject AddBHeaderDarkBrown(int x, int y, string text) {
		var bheaderGO = Instantiate(this.b_Pre_BHeader) as GameObject;
		bheaderGO.transform.parent = this.mcanvasGO.transform;
		bheaderGO.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.transform.localPosition.x * 100 + x, this.transform.localPosition.y * 100 + y);
		bheaderGO.GetComponent<Text>().text = text;
		bheaderGO.GetComponent<Text>().color = new Color(87f / 255f, 69f / 255f, 52f / 255f);

		return bheaderGO;
	}


	//Talk
	public GameObject AddTalk(int x, int y, int w, int h, string text) {
		// Shifted 10 pixels right and widened by 20 pixels around the requested box.
		var talkGO = Instantiate(this.b_Pre_Talk) as GameObject;
		talkGO.transform.parent = this.mcanvasGO.transform;
		talkGO.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.transform.localPosition.x * 100 + x + 10, this.transform.localPosition.y * 100 + y);
		talkGO.GetComponent<RectTransform>().sizeDelta = new Vector2(w + 20, h);
		talkGO.GetComponent<Text>().text = text;

		return talkGO;
	}

	public GameObject AddTalkDarkBrown(int x, int y, int w, int h, string text) {
		var talkGO = Instantiate(this.b_Pre_Talk) as GameObject;
		talkGO.transform.parent = this.mcanvasGO.transform;
		talkGO.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.transform.localPosition.x * 100 + x + 10, this.transform.localPosition.y * 100 + y);
		talkGO.GetComponent<RectTransform>().sizeDelta = new Vector2(w + 20, h);
		talkGO.GetComponent<Text>().text = text;

		return talkGO;
	}


	//Add Image
	public GameObject AddImage(int x, int y, Sprite chr, float scalex, float scaley) {
		// Parented to the menu itself. A scale of 100 on either axis gives a unit scale of 1.0.
		var imageGO = Instantiate(this.b_Pre_Image) as GameObject;
		imageGO.transform.parent = this.transform;
		imageGO.transform.localPosition = new Vector3(x * 0.01f, y * 0.01f, 0.0f);
		imageGO.transform.localScale    = new Vector3(scalex * 0.01f, scaley * 0.01f, 0.0f);
		imageGO.GetComponent<SpriteRenderer>().sprite = chr;

		return imageGO;
	}
	public GameObject AddFace(int x, int y) {
		// Places the face prefab at the pixel position, under the menu.
		var faceGO = Instantiate(this.b_Pre_Face) as GameObject;
		faceGO.transform.parent = this.transform;
		faceGO.transform.localPosition = new Vector3(x * 0.01f, y * 0.01f, 0.0f);

		return null;
	}


	//Button + Text
	public void AddButtonText(int x, int y, int w, int h, int[] _gotobtn, string text) {
		// The text is positioned exactly like the button. Scene 1 uses the light brown header and
		// scene 0 uses the default colour.
		AddButton(x, y, w, h, _gotobtn);
		if (scenenum == 1)
			AddBHeaderLightBrown(x, y, text);
		else
			AddBHeader(x, y, text);
	}


	//Button + Image
	public void AddButtonImage(int x, int y, int w, int h, int[] _gotobtn, Sprite chr, float scalex, float scaley) {
		// The image is centred at the same pixel position as its button.
		AddButton(x, y, w, h, _gotobtn);
		AddImage(x, y, chr, scalex, scaley);
	}


	//Set position and size(x=100px)
	public void SetPosSca(int x, int y, int w, int h) {
		// Positions the menu box at x, y pixels in world space and draws the same nine-piece frame
		// as AddButton. The how-to frame sits at the world origin when shown, or 0.24 units lower
		// when hidden. SetBack reads Frame_2 from here, so call this before SetBack(true).
		this.transform.position = new Vector3(x * 0.01f, y * 0.01f, 0.0f);
		if (this.howtof) {this.transform.Find("HowTo_Frame").position = new Vector3(0.0f, 0.0f, 0.0f);}
		else             {this.transform.Find("HowTo_Frame").position = new Vector3(0.0f, -0.24f, 0.0f);}
		this.transform.Find("Frame_0").localPosition = new Vector3(w * -0.005f, h *  0.005f, 0.0f);
		this.transform.Find("Frame_1").localPosition = new Vector3(w * -0.005f, h *  0.005f, 0.0f);
		this.transform.Find("Frame_1").localScale    = new Vector3(w *  0.010f, 0.010f,        0.0f);
		this.transform.Find("Frame_2").localPosition = new Vector3(w *  0.005f, h *  0.005f, 0.0f);
		this.transform.Find("Frame_3").localPosition = new Vector3(w * -0.005f, h *  0.005f, 0.0f);
		this.transform.Find("Frame_3").localScale    = new Vector3(        0.010f, h *  0.010f, 0.0f);
		this.transform.Find("Frame_4").localPosition = new Vector3(w * -0.005f, h *  0.005f, 0.0f);
		this.transform.Find("Frame_4").localScale    = new Vector3(w *  0.010f, h *  0.010f, 0.0f);
		this.transform.Find("Frame_5").localPosition = new Vector3(w *  0.005f, h *  0.005f, 0.0f);
		this.transform.Find("Frame_5").localScale    = new Vector3(        0.010f, h *  0.010f, 0.0f);
		this.transform.Find("Frame_6").localPosition = new Vector3(w * -0.005f, h * -0.005f, 0.0f);
		this.transform.Find("Frame_7").localPosition = new Vector3(w * -0.005f, h * -0.005f, 0.0f);
		this.transform.Find("Frame_7").localScale    = new Vector3(w *  0.010f, 0.010f,        0.0f);
		this.transform.Find("Frame_8").localPosition = new Vector3(w *  0.005f, h * -0.005f, 0.0f);
	}


	//Set cursor position
	public void SetCursor(int val) {
		if (this.configingf)
		{
			// While configing, the cursor parks at a fixed spot with all corners collapsed onto
			// it. The stored index is kept, so SetConfiging(false) can return to it.
			this.cursorGO.transform.localPosition = new Vector3(2.24f, 1.44f, 0.0f);
			this.cursorGO.transform.Find("Frame_0").localPosition = new Vector3(0.0f, 0.0f, 0.0f);
			this.cursorGO.transform.Find("Frame_1").localPosition = new Vector3(0.0f, 0.0f, 0.0f);			
			this.cursorGO.transform.Find("Frame_2").localPosition = new Vector3(0.0f, 0.0f, 0.0f);
			this.cursorGO.transform.Find("Frame_3").localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		}
		else
		{
			// A value at or past the entry count falls back to entry 0.
			if (this.btnGO.Count > val)
			{
				this.cursor = val;
			}
			else
			{
				this.cursor = 0;
			}
			// The cursor goes to the entry's centre, with the corners at plus or minus half its
			// pixel size.
			this.cursorGO.transform.localPosition = new Vector3(this.btnGO[this.cursor].transform.localPosition.x, this.btnGO[this.cursor].transform.localPosition.y, 0.0f);
			this.cursorGO.transform.Find("Frame_0").localPosition = new Vector3(this.btnsizeV2[this.cursor].x * -0.005f,  this.btnsizeV2[this.cursor].y *  0.005f, 0.0f);
			this.cursorGO.transform.Find("Frame_1").localPosition = new Vector3(this.btnsizeV2[this.cursor].x *  0.005f,  this.btnsizeV2[this.cursor].y *  0.005f, 0.0f);			
			this.cursorGO.transform.Find("Frame_2").localPosition = new Vector3(this.btnsizeV2[this.cursor].x * -0.005f,  this.btnsizeV2[this.cursor].y * -0.005f, 0.0f);
			this.cursorGO.transform.Find("Frame_3").localPosition = new Vector3(this.btnsizeV2[this.cursor].x *  0.005f,  this.btnsizeV2[this.cursor].y * -0.005f, 0.0f);
		}
		// Restarts the breathing animation so it grows from the new rest position.
		this.cursorantime = -1;
	}


	//Set howtof
	public void SetHowto(bool val) {
		// The how-to frame is moved here as well, so this can be called after SetPosSca.
		this.howtof = val;
		if (val) {this.transform.Find("HowTo_Frame").position = new Vector3(0.0f, 0.0f, 0.0f);}
		else     {this.transform.Find("HowTo_Frame").position = new Vector3(0.0f, -0.24f, 0.0f);}
	}
	public void SetHowtoGuage(bool val) {
		this.howtoguagef = val;
	}


	//Set back
	public void SetBack(bool val) {
		// true creates a back button 12 pixels left of and below Frame_2's world position and
		// remembers it for click tests. false only clears the flag.
		this.backf = val;
		if (val) {
			var btnGO = Instantiate(this.b_Pre_BackButton) as GameObject;
			btnGO.transform.parent = this.transform;
			btnGO.transform.position = new Vector3(this.transform.Find("Frame_2").position.x - 0.12f, this.transform.Find("Frame_2").position.y - 0.12f, 0.0f);
			this.btnbackGO = btnGO;
		}
	}


	//Set Configing
	public void SetConfiging(bool val) {
		this.configingf = val;
		// Reapplies the cursor at once, parking it or restoring it to the current entry.
		this.SetCursor(this.cursor);
	}


	//Set SoundTest
	public void SetSoundTest(bool val) {
		// While set, Decision also fires on horizon entries.
		this.soundtestf = val;
	}


	//Set Cursor and Guage SE
	public void SetCursorSE(bool val) {
		this.cursorsef = val;
	}
	public void SetGuageSE(bool val) {
		this.guagesef = val;
	}


	//Set text(ex button)
	public void SetText(GameObject bGO, string val) {
		// The object passed in needs a Text component.
		bGO.GetComponent<Text>().text = val;
	}


	//Set Guage(ex option)
	public void SetGuage(GameObject bfGO, GameObject bbGO, float val, float maxval) {
		// Both bars are scaled by 1.04 at full, so they always sum to 1.04. With val 3 and maxval
		// 10, the front becomes 0.312 and the back 0.728; each keeps its y scale.
		bfGO.transform.localScale = new Vector3(val / maxval * 1.04f,       bfGO.transform.localScale.y, 0.0f);
		bbGO.transform.localScale = new Vector3((1 - val / maxval) * 1.04f, bbGO.transform.localScale.y, 0.0f);
	}


	//Set counter(ex lv select)
	public void SetCounter(GameObject bGO, int val, int digit) {
		// Builds exactly digit characters of full-width digits, working from the lowest place
		// upward. Leading zeros become full-width spaces, but the ones place always shows a digit.
		// With digit 3, the value 7 gives two spaces then 7, 105 gives 105, and 1234 drops the
		// extra place and gives 234.
		var text = "";
		for (var i = 0; i < digit; ++i) {
			switch (Mathf.FloorToInt(val / Mathf.Pow(10.0f, i)) % 10) {
			case 0:
				if (i == 0 || Mathf.FloorToInt(val / Mathf.Pow(10.0f, i + 1)) > 0) {text = "０" + text;}
				else     {text = "　" + text;}
				break;
			case 1:
				text = "１" + text;
				break;
			case 2:
				text = "２" + text;
				break;
			case 3:
				text = "３" + text;
				break;
			case 4:
				text = "４" + text;
				break;
			case 5:
				text = "５" + text;
				break;
			case 6:
				text = "６" + text;
				break;
			case 7:
				text = "７" + text;
				break;
			case 8:
				text = "８" + text;
				break;
			case 9:
				text = "９" + text;
				break;
			default:
				break;
			}
		}
		bGO.GetComponent<Text>().text = text;
	}


	//Set size=12 counter(ex talk)
	public void SetCounter_Size12(GameObject bGO, int val, int digit) {
		// Same digit building as SetCounter, wrapped in a size 12 rich-text tag.
		var text = "";
		for (var i = 0; i < digit; ++i) {
			switch (Mathf.FloorToInt(val / Mathf.Pow(10.0f, i)) % 10) {
			case 0:
				if (i == 0 || Mathf.FloorToInt(val / Mathf.Pow(10.0f, i + 1)) > 0) {text = "０" + text;}
				else     {text = "　" + text;}
				break;
			case 1:
				text = "１" + text;
				break;
			case 2:
				text = "２" + text;
				break;
			case 3:
				text = "３" + text;
				break;
			case 4:
				text = "４" + text;
				break;
			case 5:
				text = "５" + text;
				break;
			case 6:
				text = "６" + text;
				break;
			case 7:
				text = "７" + text;
				break;
			case 8:
				text = "８" + text;
				break;
			case 9:
				text = "９" + text;
				break;
			default:
				break;
			}
		}
		bGO.GetComponent<Text>().text = "<size=12>" + text + "</size>";
	}


	//Get cursor
	public int GetCursor() {
		// This is the index into the entries in the order AddButton and AddHorizon added them.
		return this.cursor;
	}


	//Get action
	public Enum.MenuActions GetAction() {
		// Returns only the action from the latest Update.
		return this.act;
	}


	public void Destroy() {
		// Clears the how-to text and destroys every child of the menu canvas, which includes
		// headers and talk text from any source. It then destroys this menu with its entries and
		// cursor. Unity defers Destroy to the end of the frame, so the childCount loop still sees
		// every child.
		this.howtoTX.text = "";
		for (var i = 0; i < this.mcanvasGO.transform.childCount; ++i) {
			GameObject.Destroy(this.mcanvasGO.transform.GetChild(i).gameObject);
		}
		GameObject.Destroy(this.gameObject);
	}
}
